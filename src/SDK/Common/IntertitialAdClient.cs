/*
 * Internal contract for interstitial ads: set a listener, load, show, or load and show by a string
 * parameter, plus test and test-device helpers.
 */
using UnityEngine;

namespace SDK.Common
{
    internal interface IntertitialAdClient
    {
        void setAdListener();
        void loadAds(string param);

        void loadAndShowAds(string param);

        void showAds(string param);

        void showTest(string str);

        void addDeviceTest(string str);
    }
}
