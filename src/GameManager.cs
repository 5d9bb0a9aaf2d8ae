/*
 * Runs a single level. It counts down the remaining enemies to open the exit and forwards
 * on-screen button events to the player. It also shows the pause, win, game-over and second-chance
 * panels, freezing time behind them. On start it preloads two interstitials, back_to_menu and
 * game_over, and the ad callbacks record which one has loaded. Win, Lose and closeHs show the
 * game_over ad only after it has loaded. The dismiss callback for back_to_menu also loads the
 * menu.
 */
using SDK.Api;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public float CountEnemy;
    /// <summary>
    /// Lose goes straight to game over only when this is exactly 1. Any other value, including the
    /// starting 0, shows hspanel instead.
    /// </summary>
    int countHs = 0;
    public GameObject GO;
    public GameObject WIN;
    public GameObject hspanel;
    public InterstitialAdControl interAdControl;
    public bool isLoadedBackMEnu = false;
    public bool isLoadedBackOver = false;
    public BannerAdControl bannerAdControl;
    public GameObject PausePanel;

    void Awake()
    {
        Instance = this;
        Time.timeScale = 1;
        countHs = 0;
    }

    void Start()
    {
        isLoadedBackMEnu = false;
        interAdControl = new InterstitialAdControl();
        interAdControl.setAdListener();
        interAdControl.AdLoaded += HandleAdLoaded;
        interAdControl.AdError += HandleAdError;
        interAdControl.AdDismissed += HandleAdDismissed;

        bannerAdControl = new BannerAdControl();
        bannerAdControl.showBanner(2);

        interAdControl.loadAds("back_to_menu");
        interAdControl.loadAds("game_over");

    }

    void Update()
    {
        // Escape does nothing while the win, game-over or second-chance panel is up. The first
        // press pauses the game by freezing time, and a second press while paused leaves for the
        // menu.
        if (Input.GetKeyDown(KeyCode.Escape) && !WIN.activeInHierarchy && !GO.activeInHierarchy && !hspanel.activeInHierarchy)
        {
            if (PausePanel.activeInHierarchy)
            {
                bannerAdControl.hideBanner();
                interAdControl.showAds("back_to_menu");
                Application.LoadLevel("menu");
                AudioControl.Instance.OpenSound("bt");
            }
            else
            {
                PausePanel.SetActive(true);
                Time.timeScale = 0;
            }
        }
    }

    public void OnMoveLeft()
    {
        PlayerControl.Instance.OnMoveLeft();
    }

    public void OnMoveRight()
    {
        PlayerControl.Instance.OnMoveRight();
    }

    public void OutMoveLeft()
    {
        PlayerControl.Instance.OutMoveLeft();
    }

    public void OutMoveRight()
    {
        PlayerControl.Instance.OutMoveRight();
    }

    public void Attack()
    {
        PlayerControl.Instance.Attack();
    }

    public void Jump()
    {
        PlayerControl.Instance.Jump();
    }


    /// <summary>
    /// For example, with CountEnemy at 3 and three calls with value 1, the third call opens the
    /// exit. Any later call runs ChangeNext again.
    /// </summary>
    public void CheckEnemy(float value)
    {
        CountEnemy -= value;
        if (CountEnemy <= 0)
        {
            CheckNextControl.Instance.ChangeNext();
        }
    }


    public void Lose()
    {
        Time.timeScale = 0;
        if (countHs == 1)
        {
            if (isLoadedBackOver)
            {
                interAdControl.showAds("game_over");

            }
            GO.SetActive(true);
        }
        else
        {
            hspanel.SetActive(true);
        }
    }

    public void Win()
    {
        if (isLoadedBackOver)
        {
            interAdControl.showAds("game_over");
            
        }
        Time.timeScale = 0;
        
        WIN.SetActive(true);
    }

    /// <summary>
    /// Resumes play after a second chance and records it, so the next Lose goes directly to game
    /// over.
    /// </summary>
    public void hs()
    {
        Time.timeScale = 1;
        countHs += 1;
        hspanel.SetActive(false);
    }

    public void closeHs()
    {
        hspanel.SetActive(false);
        if (isLoadedBackOver)
        {
            interAdControl.showAds("game_over");
            
        }
        GO.SetActive(true);
    }

    public void HandleAdLoaded(object sender, AdListenerEventAgr args)
    {
        // Any param other than back_to_menu sets isLoadedBackOver, which is the flag Win, Lose and
        // closeHs check.
        if (args.param == "back_to_menu")
        {
            isLoadedBackMEnu = true;
        }
        else
        {
            isLoadedBackOver = true;
        }
        interAdControl.showTest("HandleAdLoaded event received with param = " + args.param);
    }
    public void HandleAdError(object sender, AdListenerEventAgr args)
    {
        // Falls back to loading the menu only if the back_to_menu ad had loaded before this error
        // arrived.
        if (args.param == "back_to_menu" && isLoadedBackMEnu)
        {
            Application.LoadLevel("menu");
        }
        interAdControl.showTest("HandleAdFailed event received with param = " + args.param + " - " + args.error);
    }

    public void HandleAdDismissed(object sender, AdListenerEventAgr args)
    {
        if (args.param == "back_to_menu")
        {
            Application.LoadLevel("menu");
        }
        interAdControl.showTest("HandleAdDismissed event received with param = " + args.param);
    }
}
