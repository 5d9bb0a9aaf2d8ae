// Stand-in for the ad SDK's Java start-up class a.a.B that the Android bridge reaches.
using UnityEngine;

namespace a.a
{
    public static class B
    {
        /// <summary>
        /// Starts the SDK; its listener hears onFinish on the next frame, as from the SDK's own
        /// thread.
        /// </summary>
        public static void a(AndroidJavaObject activity, int mode, AndroidJavaProxy listener)
        {
            System.Console.WriteLine("ad SDK started in mode " + mode);
            Engine.NextFrame(() => listener.Invoke("onFinish", new object[] { mode, "started" }));
        }
    }
}
