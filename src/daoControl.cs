/*
 * A projectile that destroys itself when it touches the player, dealing 1 damage, or when it
 * touches ground, spawning the optional effHit prefab at its position in both cases. It is also
 * destroyed once no camera renders it. Destroy takes effect at the end of the frame, so
 * transform.position is still valid for Instantiate after the call.
 */
using UnityEngine;

public class daoControl : MonoBehaviour
{
    public Rigidbody2D _rig;
    public GameObject effhit;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            PlayerControl.Instance.hit(1);
            Destroy(gameObject);
            if (effhit != null)
            {
                Instantiate(effhit, transform.position, Quaternion.identity);
            }
        }
        else if (col.gameObject.tag == "ground")
        {
            Destroy(gameObject);
            if (effhit != null)
            {
                Instantiate(effhit, transform.position, Quaternion.identity);
            }
        }
    }


    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
