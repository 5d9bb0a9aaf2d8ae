/*
 * Each method returns the Android implementation of its interface, so every SDK, interstitial and
 * banner client built here calls into Java through AndroidJavaClass.
 */
using SDK.Android;
using SDK.Common;

namespace SDK
{
	internal class SDKClientFactory
	{
		internal static SDKClient GetISDKClient(ISDKListener listener){
			return new AndroidSDKClient(listener);
		}

		internal static IntertitialAdClient GetIAdClient(IAdListener listener){
			return new AndroidInterstitialAdClient(listener);
		}

        internal static BannerAdClient  GetIAdBannerClient() {
            return new AndroidBannerAdClient();
        }
	}
}
