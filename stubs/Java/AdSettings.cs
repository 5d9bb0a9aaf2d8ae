// Stand-in for the Java class com.facebook.ads.AdSettings that the Android bridge reaches.
namespace com.facebook.ads
{
    public static class AdSettings
    {
        public static void addTestDevice(string deviceHash)
        {
            System.Console.WriteLine("test device " + deviceHash);
        }
    }
}
