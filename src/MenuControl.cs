/*
 * Runs the main menu. Play hides the first buttons and shows the slnv panel, and the banner is
 * hidden while that panel is open. Escape steps back from the panel, or quits the app if the panel
 * is closed. Showvideo plays a rewarded Unity Ads video when one is ready. A finished view unlocks
 * the stored selection and loads scene a.
 */
using SDK.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class MenuControl : MonoBehaviour
{
    BannerAdControl bannerAdControl;
    public GameObject pl;
    public GameObject more;
    public GameObject slnv;

    void Start()
    {
        Time.timeScale = 1;

        bannerAdControl = new BannerAdControl();
        bannerAdControl.showBanner(2);
    }

    public void Play()
    {
        pl.SetActive(false);
        more.SetActive(false);
        slnv.SetActive(true);
        bannerAdControl.hideBanner();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (slnv.activeInHierarchy)
            {
                pl.SetActive(true);
                more.SetActive(true);
                slnv.SetActive(false);
                bannerAdControl.showBanner(2);

            }
            else
            {
                Application.Quit();
            }
        }
    }


    public void Rate()
    {
        // Opens a fixed store page URL with the system's default handler.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.gardatec.turlesninja.shadowrevenge");
    }


    static System.Action<ShowResult> gw;
    public void Showvideo()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", new ShowOptions
            {
                resultCallback = res =>
                {
                    // The result is compared by its name, so a skipped or failed view unlocks
                    // nothing. If no video is ready, the tap does nothing.
                    if (res.ToString() == "Finished")
                    {
                        // The key is unlocknv followed by the stored slnv value, so with slnv set
                        // to 2 this writes unlocknv2 = 1.
                        PlayerPrefs.SetInt("unlocknv" + PlayerPrefs.GetInt("slnv"), 1);
                        Application.LoadLevel("a");
                    }
                }
            });
        }
    }
}
