/*
 * Acts as the Android back end for SDK control. startSDK passes the activity, an integer and an
 * SDKListener proxy to the SDK Java class. Every other method calls a static method on the ads
 * Java class, covering exit-ad loading, checking and showing, as well as the default ad settings.
 * splControl calls those settings methods before startSDK.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Android
{
	class AndroidSDKClient  :  SDKClient
	{
		AndroidJavaObject activity;
		AndroidJavaClass sdk;
		AndroidJavaClass ads;
		ISDKListener listener;

		public AndroidSDKClient(ISDKListener listener)
		{
			this.listener = listener;
			AndroidJavaClass jc = new AndroidJavaClass(Utils.UnityActivityClassName);
			this.activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			this.sdk = new AndroidJavaClass(Utils.SDKClassName);
			this.ads = new AndroidJavaClass(Utils.AdsClassName);
		}

		public void startSDK()
		{
			this.sdk.CallStatic("a", new object[]{this.activity, 3, new SDKListener(this.listener)});
		}

		public void exitApp()
		{
			this.ads.CallStatic("onBackPress", new object[]{this.activity});
		}

		public void showTest(string str){
			this.ads.CallStatic("showTest", new object[]{this.activity, str});
		}

		public void showExitAds()
		{
			this.ads.CallStatic("showExitAds", new object[]{this.activity});
		}

		public void loadExitAds()
		{
			this.ads.CallStatic("loadExitAds", new object[]{this.activity});
		}

		public bool isExitAdLoaded(){
			// Returns the Java method's boolean result directly. Unlike the other calls, this one
			// passes no activity.
			return this.ads.CallStatic<bool>("isExitAdLoaded");
		}

		public void setDefaultAds(string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color){
			this.ads.CallStatic("setDefaultAds", new object[]{this.activity, param, type, idads, first, next, freAds, freBottomAds, back, color});
		}

		public void setDefaultAdsAllParam(string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color)
		{
			// Both wrappers call the Java method setDefaultAds and differ only in argument count:
			// nine here and ten in setDefaultAds. Java resolves the overload by its signature.
			this.ads.CallStatic("setDefaultAds", new object[]{this.activity, type, idads, first, next, freAds, freBottomAds, back, color});	
		}
	}
}
