// Stand-in for the MasterAudio add-on: a sound is printed by name, as there is no audio.
namespace DarkTonic.MasterAudio
{
    public static class MasterAudio
    {
        public static void PlaySound(string sType)
        {
            System.Console.WriteLine("sound " + sType);
        }
    }

    /// <summary>
    /// Named by ICustomEventReceiver; holds nothing.
    /// </summary>
    public class AudioEventGroup
    {
    }
}
