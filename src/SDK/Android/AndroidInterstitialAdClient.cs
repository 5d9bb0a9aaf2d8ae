/*
 * Acts as the Android back end for interstitial ads. Each call is a static call on the ads Java
 * class that passes a param string, such as game_over, together with the current activity.
 * setAdListener registers an AdListener proxy wrapping the constructor's listener, so load, error
 * and dismiss events reach C#. addDeviceTest calls a separate ad-settings class instead.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Android
{
	class AndroidInterstitialAdClient  :  IntertitialAdClient
	{
		AndroidJavaObject activity;
		AndroidJavaClass ads;
		AndroidJavaClass adSetting;
		IAdListener listener;

		public AndroidInterstitialAdClient(IAdListener listener)
		{
			this.listener = listener;
			AndroidJavaClass jc = new AndroidJavaClass(Utils.UnityActivityClassName);
			this.activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			this.ads = new AndroidJavaClass(Utils.AdsClassName);
			this.adSetting = new AndroidJavaClass(Utils.AdSettingClassName);
		}

		public void setAdListener()
		{
			this.ads.CallStatic("setAdListener", new object[]{new AdListener(this.listener)});
		}

		public void loadAds(string param)
		{
			this.ads.CallStatic("loadAds", new object[]{param, this.activity});
		}

		public void loadAndShowAds(string param)
		{
			this.ads.CallStatic("loadAndShowAds", new object[]{param, this.activity});
		}

		public void showAds(string param)
		{
			this.ads.CallStatic("showAds", new object[]{param, this.activity});
		}

		public void showTest(string str){
			// Here the activity comes first and the string second, the reverse of the order used
			// by the load and show calls.
			this.ads.CallStatic("showTest", new object[]{this.activity, str});
		}

		public void addDeviceTest(string str)
		{
			this.adSetting.CallStatic("addTestDevice", new object[]{str});
		}
	}
}
