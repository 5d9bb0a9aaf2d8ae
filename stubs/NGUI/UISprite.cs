// Stand-in for NGUI's UISprite: there is no art, so a sprite is its name and its fill.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public float fillAmount;
}
