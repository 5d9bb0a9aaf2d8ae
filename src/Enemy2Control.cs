/*
 * Gives a ranged enemy its behaviour on top of enemyControl: it throws a copy of the dao prefab
 * instead of striking. It starts attacking when it becomes visible, and its attack check always
 * allows an attack. After a hit it faces the player and then runs or pauses. After an attack it
 * attacks again at once or after a random wait of 0.8 to 2 seconds. At zero hp it switches to the
 * die state.
 */
using UnityEngine;

public class Enemy2Control : enemyControl
{

    public GameObject dao;
    public Transform PossCallAtttack;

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
        if (Random.Range(0, 3) == 0)
        {
            Idle();
            Invoke("run", Random.Range(0.8f, 2f));
        }
        else
        {
            run();
        }
    }

    protected override void OutAttack()
    {
        base.OutAttack();
        if (Random.Range(0, 3) == 0)
        {
            attack();
        }
        else
        {
            Idle();
            Invoke("attack", Random.Range(0.8f, 2f));
        }
    }

    void OnBecameVisible()
    {

        // A dead enemy stays still if it comes back into view. Otherwise it turns toward the
        // player, marks itself active and schedules an attack 0.5 to 1.5 seconds later.
        if (enemyState != EnemyState.die)
        {

            if (transform.position.x < PlayerControl.Instance.transform.position.x)
            {
                transform.eulerAngles = Vector2.zero;
            }
            else
            {
                transform.eulerAngles = new Vector2(0, 180);
            }
            this.isActive = true;

            Idle();
            Invoke("attack", Random.Range(0.5f, 1.5f));
        }
    }

    protected override bool CheckActionAttack()
    {
        // Always returns true, so whatever enemyControl gates on this check is never blocked for
        // this enemy.
        return true;
    }

    void CheckAtaack()
    {
        AudioControl.Instance.OpenSound(nameSoundAttack);

        GameObject thrownDao = Instantiate(dao, PossCallAtttack.position, Quaternion.identity);
        thrownDao.transform.right = transform.right;
        // The thrown copy takes the thrower's facing and moves at 3 units per second along it. The
        // prefab needs a Rigidbody2D, or this line throws.
        thrownDao.GetComponent<Rigidbody2D>().velocity = Vector3.Normalize(thrownDao.transform.right) * 3;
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
            gameObject.layer = LayerMask.NameToLayer("nothing");
            AudioControl.Instance.OpenSound("EDie");
        }
        else
        {
            AudioControl.Instance.OpenSound("Ehit");
        }
    }
}
