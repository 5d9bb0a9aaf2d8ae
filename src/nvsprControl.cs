/*
 * Character-select button. Start shows name1 when "unlocknv"+index is 1, otherwise name2; index 0
 * keeps its current sprite. clickMe always saves index under "slnv", which PlayerControl reads for
 * the animator. A locked character opens the showvideo panel, and an unlocked one, or index 0,
 * loads scene "a".
 */
using UnityEngine;

public class nvsprControl : MonoBehaviour
{
    public UISprite _spr;
    public GameObject showvideo;
    public string name1;
    public string name2;
    public int index;

    void Start()
    {
        if (index != 0)
        {
            if (PlayerPrefs.GetInt("unlocknv" + index) == 1)
            {
                _spr.spriteName = name1;
            }
            else
            {
                _spr.spriteName = name2;
            }
        }
    }

    public void clickMe()
    {
        if (index != 0)
        {
            if (PlayerPrefs.GetInt("unlocknv" + index) == 0)
            {
                PlayerPrefs.SetInt("slnv", index);
                showvideo.SetActive(true);
            }
            else
            {
                PlayerPrefs.SetInt("slnv", index);
                Application.LoadLevel("a");
            }
        }
        else
        {
            PlayerPrefs.SetInt("slnv", index);
            Application.LoadLevel("a");
        }
    }
}
