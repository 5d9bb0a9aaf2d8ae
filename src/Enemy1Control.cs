/*
 * Gives a melee enemy its behaviour on top of enemyControl. When a hit or an attack ends, it turns
 * to face the player and picks its next action at random. Its attack check casts a ray forward and
 * damages the player on contact. Taking damage cancels any pending run or attack invokes, so a
 * stunned or dead enemy does not resume them.
 */
using UnityEngine;

public class Enemy1Control : enemyControl
{
    protected override void OutHit()
    {
        base.OutHit();
        if (transform.position.x < PlayerControl.Instance.transform.position.x)
        {
            transform.eulerAngles = Vector2.zero;
        }
        else
        {
            transform.eulerAngles = new Vector2(0, 180);
        }
        // With int arguments Random.Range excludes the upper bound, so this is a one-in-three
        // chance of pausing for 0.5 to 1 second before running.
        if (Random.Range(0, 3) == 0)
        {
            Idle();
            Invoke("run", Random.Range(0.5f, 1f));
        }
        else
        {
            run();
        }
    }

    protected override void OutAttack()
    {
        base.OutAttack();
        // This reverses the hit case: one time in three it attacks again at once, and otherwise it
        // pauses and then runs.
        if (Random.Range(0, 3) == 0)
        {
            attack();
        }
        else
        {
            Idle();
            Invoke("run", Random.Range(0.5f, 1f));
        }
    }

    void CheckAtaack()
    {
        AudioControl.Instance.OpenSound(nameSoundAttack);
        // The ray's length is the distance from _center to _posAttack, so the strike reaches
        // exactly to the attack point in the facing direction.
        if (Physics2D.Raycast(_center.position, transform.right, Vector3.Distance(_posAttack.position, _center.position), 256).collider != null)
        {
            PlayerControl.Instance.hit(dame);
        }
    }

    public override void hit(float _dame)
    {
        base.hit(_dame);
        _ani.Play("hit", 0, 0);
        CancelInvoke("run");
        CancelInvoke("attack");
        if (hp <= 0)
        {
            enemyState = EnemyState.die;
            _ani.Play("die", 0, 0);
            AudioControl.Instance.OpenSound("EDie");
            gameObject.layer = LayerMask.NameToLayer("nothing");
        }
        else
        {
            AudioControl.Instance.OpenSound("Ehit");
        }
    }
}
