/*
 * Internal contract for a banner ad: show it at an integer position, or hide it.
 */
using UnityEngine;

namespace SDK.Common
{
    internal interface BannerAdClient
    {
        void showBanner(int position);
        void hideBanner();
    }
}
