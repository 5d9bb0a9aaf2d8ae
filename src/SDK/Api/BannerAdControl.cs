using SDK.Common;

namespace SDK.Api
{
	public class BannerAdControl
	{
		BannerAdClient client;

		public BannerAdControl()
		{
			// Every call goes straight to this one client.
			this.client = SDKClientFactory.GetIAdBannerClient();
		}

		public void showBanner(int position)
		{
			this.client.showBanner(position);
		}

		public void hideBanner()
		{
			this.client.hideBanner();
		}
	}
}
