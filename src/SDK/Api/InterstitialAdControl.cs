using System;
using SDK.Common;

namespace SDK.Api
{
	/// <summary>
	/// Full-screen ads by placement; the native callbacks come back as events carrying the placement.
	/// </summary>
	public class InterstitialAdControl : IAdListener
	{
		IntertitialAdClient client;

		public event EventHandler<AdListenerEventAgr> AdLoaded;
		public event EventHandler<AdListenerEventAgr> AdError;
		public event EventHandler<AdListenerEventAgr> AdDismissed;

		public InterstitialAdControl()
		{
			// Passes itself as the IAdListener; the on* methods below turn its callbacks into
			// events carrying the placement.
			this.client = SDKClientFactory.GetIAdClient(this);
		}

		public void setAdListener()
		{
			this.client.setAdListener();
		}

		public void loadAds(string param)
		{
			this.client.loadAds(param);
		}

		public void loadAndShowAds(string param)
		{
			this.client.loadAndShowAds(param);
		}

		public void showAds(string param)
		{
			this.client.showAds(param);
		}

		public void showTest(string str)
		{
			this.client.showTest(str);
		}

		public void onLoaded(string param)
		{
			// With no subscriber the callback is dropped.
			AdLoaded?.Invoke(this, new AdListenerEventAgr { param = param });
		}

		public void onError(string param, string error)
		{
			AdError?.Invoke(this, new AdListenerEventAgr { param = param, error = error });
		}

		public void onDismissed(string param)
		{
			AdDismissed?.Invoke(this, new AdListenerEventAgr { param = param });
		}
	}
}
