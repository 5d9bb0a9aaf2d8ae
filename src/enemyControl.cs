/*
 * Base enemy with virtual hooks for subclasses. Becoming visible activates the enemy and starts a
 * run toward the player, and becoming invisible deactivates and idles it. While running, the enemy
 * moves along its facing and casts a ray ahead: a hit on layer 8 starts an attack, otherwise a hit
 * on layer 10 turns it around. hit reduces hp and reports to GameManager at zero, but sets the hit
 * state, not die.
 */
using UnityEngine;

public class enemyControl : MonoBehaviour
{
    public enum EnemyState
    {
        idle,
        run,
        attack,
        hit,
        die
    }

    public Transform _center;
    public Transform _posAttack;
    public Animator _ani;
    public Rigidbody2D _rig;
    public GameObject effHit;
    public float hp;
    public float speed;
    public float dame;
    /// <summary>
    /// True only between OnBecameVisible and OnBecameInvisible; it gates movement, attack and run.
    /// </summary>
    protected bool isActive;
    public string nameSoundAttack;
    public EnemyState enemyState;
    void Start()
    {
        DoStart();
    }

    void Update()
    {
        DoUpdate();
    }
    protected virtual void DoStart()
    {

    }
    protected virtual void DoUpdate()
    {
        if (isActive && enemyState == EnemyState.run)
        {
            // Translate works in local space, so with y rotation 180 "right" moves the enemy left.
            // Speed is scaled by smoothDeltaTime.
            transform.Translate(Vector3.right * Time.smoothDeltaTime * speed);
            // Ray length is the distance from _center to _posAttack. Mask 256 selects layer 8 and
            // mask 1024 selects layer 10.
            if (Physics2D.Raycast(_center.position, transform.right, Vector3.Distance(_posAttack.position, _center.position), 256).collider != null)
            {
                attack();
            }
            else if (Physics2D.Raycast(_center.position, transform.right, Vector3.Distance(_posAttack.position, _center.position), 1024).collider != null)
            {
                if (transform.eulerAngles.y == 0)
                {
                    transform.eulerAngles = new Vector2(0, 180);
                }
                else
                {
                    transform.eulerAngles = Vector2.zero;
                }
            }
        }
    }

    protected virtual void Idle()
    {
        if (enemyState == EnemyState.die)
        {
            return;
        }
        _ani.Play("idle", 0, 0);
        enemyState = EnemyState.idle;
    }

    protected virtual void attack()
    {
        if (isActive)
        {
            // Cancels any pending Invoke of attack so a scheduled call cannot fire again after
            // this one.
            CancelInvoke("attack");
            if (enemyState == EnemyState.die)
            {
                return;
            }
            // Turns toward the player before attacking. If the attack ray finds nothing, it falls
            // back to running.
            if (CheckActionAttack())
            {
                if (transform.position.x < PlayerControl.Instance.transform.position.x)
                {
                    transform.eulerAngles = Vector2.zero;
                }
                else
                {
                    transform.eulerAngles = new Vector2(0, 180);
                }

                _ani.Play("attack", 0, 0);
                enemyState = EnemyState.attack;
            }
            else
            {
                run();
            }
        }
    }

    protected virtual void OutAttack()
    {
    }

    /// <summary>
    /// Faces the player, cancels any pending Invoke of run, and plays the run clip.
    /// </summary>
    protected virtual void run()
    {
        if (isActive)
        {
            if (enemyState == EnemyState.die)
            {
                return;
            }
            if (transform.position.x < PlayerControl.Instance.transform.position.x)
            {
                transform.eulerAngles = Vector2.zero;
            }
            else
            {
                transform.eulerAngles = new Vector2(0, 180);
            }
            CancelInvoke("run");
            _ani.Play("run", 0, 0);
            enemyState = EnemyState.run;
        }
    }

    /// <summary>
    /// Already-dead enemies are ignored. Pending run and attack calls are cancelled, and the hit
    /// effect spawns at _center.
    /// </summary>
    public virtual void hit(float _dame)
    {
        if (enemyState == EnemyState.die)
        {
            return;
        }
        hp -= _dame;
        if (hp <= 0)
        {
            GameManager.Instance.CheckEnemy(1);
        }
        enemyState = EnemyState.hit;

        CancelInvoke("run");
        CancelInvoke("attack");
        if (effHit != null)
        {
            Instantiate(effHit, _center.position, Quaternion.identity);
        }
    }

    void destroythis()
    {
        Destroy(gameObject);
    }

    protected virtual void OutHit()
    {

    }

    /// <summary>
    /// Uses the same ray and layer 8 mask as the check in DoUpdate.
    /// </summary>
    protected virtual bool CheckActionAttack()
    {
        if (Physics2D.Raycast(_center.position, transform.right, Vector3.Distance(_posAttack.position, _center.position), 256).collider != null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The die state is left untouched, so dead enemies are not revived by visibility changes.
    /// </summary>
    void OnBecameInvisible()
    {
        if (enemyState != EnemyState.die)
        {
            isActive = false;
            Idle();
        }
    }

    void OnBecameVisible()
    {
        if (enemyState != EnemyState.die)
        {
            isActive = true;
            run();
        }
    }
}
