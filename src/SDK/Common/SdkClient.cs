/*
 * Internal contract for the SDK client: start it, exit the app, load, check and show an exit ad,
 * show a test, and set default ad settings, either with a leading string parameter or without it.
 */
using UnityEngine;

namespace SDK.Common
{
    internal interface SDKClient
    {
        void startSDK();

        void exitApp();

        void showTest(string str);

        void showExitAds();

        void loadExitAds();

        bool isExitAdLoaded();

        void setDefaultAds(string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color);

        void setDefaultAdsAllParam(string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color);
    }
}
