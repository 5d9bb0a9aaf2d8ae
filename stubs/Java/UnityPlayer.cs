// Stand-in for the Java class com.unity3d.player.UnityPlayer that the Android bridge reaches.
using UnityEngine;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        /// <summary>
        /// Stands for the game's Android activity.
        /// </summary>
        public static AndroidJavaObject currentActivity = new AndroidJavaObject();
    }
}
