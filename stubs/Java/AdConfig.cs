// Stand-in for the ad SDK's Java class a.a.AdConfig that the Android bridge reaches: an ad network
// that always fills. Answers reach the listener on the next frame, as from the SDK's own thread.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace a.a
{
    public static class AdConfig
    {
        static AndroidJavaProxy listener;
        static readonly HashSet<string> loaded = new HashSet<string>();
        static bool exitLoaded;

        public static void setAdListener(AndroidJavaProxy adListener)
        {
            listener = adListener;
        }

        public static void loadAds(string param, AndroidJavaObject activity)
        {
            loaded.Add(param);
            Answer("onLoaded", param);
        }

        /// <summary>
        /// Shows and closes a loaded placement; one that is not loaded answers an error.
        /// </summary>
        public static void showAds(string param, AndroidJavaObject activity)
        {
            if (loaded.Contains(param))
            {
                Console.WriteLine("interstitial " + param + " shown");
                Answer("onDismissed", param);
            }
            else
            {
                Answer("onError", param, "not loaded");
            }
        }

        public static void loadAndShowAds(string param, AndroidJavaObject activity)
        {
            loadAds(param, activity);
            showAds(param, activity);
        }

        public static void loadExitAds(AndroidJavaObject activity)
        {
            exitLoaded = true;
        }

        public static bool isExitAdLoaded()
        {
            return exitLoaded;
        }

        public static void showExitAds(AndroidJavaObject activity)
        {
            Console.WriteLine("exit ad shown");
        }

        public static void onBackPress(AndroidJavaObject activity)
        {
            Console.WriteLine("back pressed");
        }

        public static void showTest(AndroidJavaObject activity, string str)
        {
            Console.WriteLine("test message: " + str);
        }

        public static void showBanner(AndroidJavaObject activity, int position)
        {
            Console.WriteLine("banner shown at " + position);
        }

        public static void hideBanner(AndroidJavaObject activity)
        {
            Console.WriteLine("banner hidden");
        }

        public static void setDefaultAds(AndroidJavaObject activity, string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color)
        {
            Console.WriteLine("default ads for " + param + ": " + string.Join(", ", type, idads, first, next, freAds, freBottomAds, back, color));
        }

        public static void setDefaultAds(AndroidJavaObject activity, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color)
        {
            Console.WriteLine("default ads: " + string.Join(", ", type, idads, first, next, freAds, freBottomAds, back, color));
        }

        static void Answer(string method, params object[] args)
        {
            Engine.NextFrame(() => listener?.Invoke(method, args));
        }
    }
}
