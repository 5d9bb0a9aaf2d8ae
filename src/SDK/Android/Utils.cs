/*
 * Lists the fully qualified Java class names that the Android clients and proxies look up. If a
 * Java class is renamed, the matching constant here has to change.
 */
namespace SDK.Android
{
	class Utils
	{
		public const string SDKClassName = "a.a.B";
		public const string AdsClassName = "a.a.AdConfig";
		public const string AdsListenerClassName = "a.a.AdsListener";
		public const string SDKListenerClassName = "a.a.RequestListener";
		public const string AdSettingClassName = "com.facebook.ads.AdSettings";
		public const string UnityActivityClassName = "com.unity3d.player.UnityPlayer";
	}
}
