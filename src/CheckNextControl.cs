/*
 * Controls the level exit: at start killAll is shown and the _boz collider is off, and ChangeNext
 * swaps both when GameManager counts the enemies down to zero.
 */
using UnityEngine;

public class CheckNextControl : MonoBehaviour
{
    public static CheckNextControl Instance;

    public GameObject killAll;
    public BoxCollider2D _boz;
    void Start()
    {
        Instance = this;
        killAll.SetActive(true);
        _boz.enabled = false;
    }

    public void ChangeNext()
    {
        killAll.SetActive(false);
        _boz.enabled = true;
    }
}
