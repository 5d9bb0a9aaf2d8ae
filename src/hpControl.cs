/*
 * Health bar reached through the static Instance, which is set in Start; ChangeBar writes the fill
 * directly, so 1 is full.
 */
using UnityEngine;

public class hpControl : MonoBehaviour
{
    public static hpControl Instance;
    public UISprite bar;

    void Start()
    {
        Instance = this;
        bar.fillAmount = 1;
    }

    public void ChangeBar(float value)
    {
        bar.fillAmount = value;
    }
}
