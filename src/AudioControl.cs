using DarkTonic.MasterAudio;
using UnityEngine;

public class AudioControl : MonoBehaviour
{
    public static AudioControl Instance;

    void Start()
    {
        // The object survives scene loads. Any later copy that starts replaces Instance and plays
        // "menu" again.
        Instance = this;
        DontDestroyOnLoad(this.gameObject);
        OpenSound("menu");
    }

    public void OpenSound(string name)
    {
        MasterAudio.PlaySound(name);
    }
}
