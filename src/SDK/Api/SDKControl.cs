using System;
using SDK.Common;

namespace SDK.Api
{
	/// <summary>
	/// SDK start, exit ad and default ad settings. A finished start is raised as onFinish; nothing in
	/// the game listens for a failed start, so onError hands nothing on.
	/// </summary>
	public class SDKControl : ISDKListener
	{
		SDKClient client;

		public event EventHandler<EventArgs> onFinish;

		public SDKControl()
		{
			this.client = SDKClientFactory.GetISDKClient(this);
		}

		public void startSDK()
		{
			this.client.startSDK();
		}

		public void loadExitAds()
		{
			this.client.loadExitAds();
		}

		public void showExitAds()
		{
			this.client.showExitAds();
		}

		public bool isExitAdsLoad()
		{
			return this.client.isExitAdLoaded();
		}

		public void showTest(string str)
		{
			this.client.showTest(str);
		}

		public void setDefaultAds(string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color)
		{
			this.client.setDefaultAds(param, type, idads, first, next, freAds, freBottomAds, back, color);
		}

		public void setDefaultAdsAllParam(string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color)
		{
			this.client.setDefaultAdsAllParam(type, idads, first, next, freAds, freBottomAds, back, color);
		}

		void ISDKListener.onFinish(int intfinish, string str)
		{
			onFinish?.Invoke(this, EventArgs.Empty);
		}

		void ISDKListener.onError(string str)
		{
		}
	}
}
