/*
 * Implements BannerAdClient on Android by calling static showBanner and hideBanner methods on the
 * ads Java class. Both pass the Unity activity that the constructor fetches once. The position
 * integer is passed through unchanged.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Android
{
	class AndroidBannerAdClient : BannerAdClient
	{
		AndroidJavaObject activity;
		AndroidJavaClass ads;

		public AndroidBannerAdClient()
		{
			AndroidJavaClass jc = new AndroidJavaClass(Utils.UnityActivityClassName);
			this.activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			this.ads = new AndroidJavaClass(Utils.AdsClassName);
		}

		void BannerAdClient.showBanner(int position)
		{
			this.ads.CallStatic("showBanner", new object[]{this.activity, position});	
		}
		void BannerAdClient.hideBanner()
		{
			this.ads.CallStatic("hideBanner", new object[]{this.activity});
		}
	}
}
