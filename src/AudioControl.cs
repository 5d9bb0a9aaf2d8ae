using DarkTonic.MasterAudio;
using UnityEngine;

public class AudioControl : MonoBehaviour
{
    public static AudioControl Instance;

    void Start()
    {
        // The object survives scene loads. A later copy that starts is destroyed, so the first
        // keeps playing.
        if (Instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(this.gameObject);
        OpenSound("menu");
    }

    public void OpenSound(string name)
    {
        MasterAudio.PlaySound(name);
    }
}
