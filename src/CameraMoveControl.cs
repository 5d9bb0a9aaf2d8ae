/*
 * Each frame eases the camera toward a point beside the player, offset sideways by directioonMove
 * times 1.5 and up by 0.5, then clamps x to 0..MaxX and y to 0..MaxY.
 */
using UnityEngine;

public class CameraMoveControl : MonoBehaviour
{
    Vector3 m_MoveVelocity;

    public float MaxX;
    public float MaxY;
    void Start()
    {
        Time.timeScale = 1;
    }

    void Update()
    {
        if (PlayerControl.Instance != null)
        {
            transform.position = Vector3.SmoothDamp(transform.position, PlayerControl.Instance.transform.position + new Vector3(PlayerControl.Instance.directioonMove * 1.5f, 0.5f, - 10), ref m_MoveVelocity, 0.7f);
        }

        transform.position = new Vector3(Mathf.Clamp(transform.position.x, 0, MaxX), Mathf.Clamp(transform.position.y, 0, MaxY), - 10);
    }
}
