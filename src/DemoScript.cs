/*
 * On start, creates a banner controller and an interstitial controller. Pressing Escape shows an
 * exit ad when the shared SDK reports one loaded. The public methods either load and show the
 * game_over interstitial or show the banner. The Escape path reads ConstantSdk.sdkControl, so
 * splControl must have assigned it before this object updates.
 */
using SDK.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DemoScript : MonoBehaviour
{
	private static int countPlay = 0;
	private InterstitialAdControl interAdControl; 
    private BannerAdControl bannerAd;
	private bool isLoadedPlayGame = false;
	private static SDKControl sdkControl = null;
	private int countbanner = 0;

	void Start()
	{
	    bannerAd = new BannerAdControl();
        interAdControl= new InterstitialAdControl();
	    interAdControl.setAdListener();
	    interAdControl.AdLoaded += HandleAdLoaded;
    }

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (ConstantSdk.sdkControl.isExitAdsLoad())
			{
				ConstantSdk.sdkControl.showExitAds();
			}
			else
			{
				ConstantSdk.sdkControl.showTest("Khong load dc exit ads");
			}
		}
	}

   public void gamePlayOnclick()
	{
		interAdControl.loadAndShowAds("game_over");
	}

	public void ShowBanner()
	{
	    // The value passed to showBanner rises by one on each call: 1 on the first call and 2 on
	    // the second.
	    countbanner++;
	    bannerAd.showBanner(countbanner);
	}

	public void HandleAdLoaded(object sender , AdListenerEventAgr args)
	{
	}

	public void HandleAdError(object sender, AdListenerEventAgr args)
	{
	}

	public void HandleAdDismissed(object sender, AdListenerEventAgr args)
	{
	}
}
