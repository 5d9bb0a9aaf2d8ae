/*
 * Button handlers for replay, next level, home and revive. Each handler hides the GameManager
 * banner when it changes scenes, and all but the revive handler play the "bt" sound first. Next
 * locks build indices 3 and 4 behind a rewarded video until the "unlocklv" key for that level is
 * set. The revive handler restores the player and GameManager only after a finished rewarded
 * video.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UIControl : MonoBehaviour
{
    public void replay()
    {
        GameManager.Instance.bannerAdControl.hideBanner();
        AudioControl.Instance.OpenSound("bt");
        // Reloads the current scene by its build index.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void Next()
    {
        AudioControl.Instance.OpenSound("bt");
        // Indices below 5 advance, and 5 or higher reloads the current scene. For example, at
        // index 3 with "unlocklv3" equal to 0 and an ad ready, a finished video stores unlocklv3 =
        // 1 and loads index 4. Indices 0–2 advance without an ad.
        if (Application.loadedLevel < 5)
        {
            if (Application.loadedLevel >= 3)
            {
                if (PlayerPrefs.GetInt("unlocklv" + Application.loadedLevel) == 0)
                {
                    if (Advertisement.IsReady("rewardedVideo"))
                    {
                        Advertisement.Show("rewardedVideo", new ShowOptions
                        {
                            resultCallback = res =>
                            {
                                // The result is compared as the string "Finished"; any other
                                // result ends the level through Lose.
                                if (res.ToString() == "Finished")
                                {
                                    PlayerPrefs.SetInt("unlocklv" + Application.loadedLevel, 1);
                                    Application.LoadLevel(Application.loadedLevel + 1);
                                    GameManager.Instance.bannerAdControl.hideBanner();
                                }
                                else
                                {
                                    GameManager.Instance.Lose();
                                }
                            }
                        });
                    }
                    else
                    {
                        // With no ad ready, the player advances but the level is not marked
                        // unlocked, so the video is offered again next time.
                        Application.LoadLevel(Application.loadedLevel + 1);
                        GameManager.Instance.bannerAdControl.hideBanner();
                    }
                }
                else
                {
                    Application.LoadLevel(Application.loadedLevel + 1);
                    GameManager.Instance.bannerAdControl.hideBanner();
                }
            }
            else
            {
                GameManager.Instance.bannerAdControl.hideBanner();
                Application.LoadLevel(Application.loadedLevel + 1);
            }
        }
        else
        {
            GameManager.Instance.bannerAdControl.hideBanner();
            Application.LoadLevel(Application.loadedLevel);
        }
    }

    public void Home()
    {
        GameManager.Instance.bannerAdControl.hideBanner();
        AudioControl.Instance.OpenSound("bt");
        // When GameManager reports the back-to-menu interstitial as loaded, the ad is shown with
        // placement "back_to_menu" and this method does not load the menu itself.
        if (GameManager.Instance.isLoadedBackMEnu)
        {
            GameManager.Instance.interAdControl.showAds("back_to_menu");
        }
        else
        {
            Application.LoadLevel("menu");
        }
    }

    /// <summary>
    /// Does nothing unless a rewarded video is ready. A finished video revives the player, and any
    /// other result calls Lose.
    /// </summary>
    public void hs()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", new ShowOptions
            {
                resultCallback = res =>
                {
                    if (res.ToString() == "Finished")
                    {
                        AudioControl.Instance.OpenSound("bt");
                        PlayerControl.Instance.hs();
                        GameManager.Instance.hs();
                    }
                    else
                    {
                        GameManager.Instance.Lose();
                    }
                }
            });
        }
    }
}
