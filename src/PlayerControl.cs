/*
 * Drives the 2D player character: Update reads the arrow keys and Space and turns presses and
 * releases into calls that move a small state machine (idle, run, attack, hit, die) and play named
 * animator states. Horizontal velocity is applied only in the run state and only while isMove
 * allows it. The collision callbacks clear isMove when a "ground" contact looks like a wall in the
 * facing direction, and OnMoveLeft/OnMoveRight or OnCollisionExit2D set it again. isJump is set by
 * Jump and cleared when a landing contact is detected. Once hit drives hp to zero, the die state
 * makes nearly every method do nothing until hs revives the player.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it always refers to the most recently awakened player; enemies,
    /// projectiles and UI reach the player through it.
    /// </summary>
    public static PlayerControl Instance;
    public Animator _ani;
    public Rigidbody2D _rig;
    public Transform _origin;
    public Transform _target;
    public float speedMove;
    /// <summary>
    /// Set to -1 by OnMoveLeft and 1 by OnMoveRight; nothing in this class reads it.
    /// </summary>
    public float directioonMove;
    /// <summary>
    /// hs resets this to 10, and hit passes hp / 10 to the health bar, so 10 is a full bar.
    /// </summary>
    public float hp;
    /// <summary>
    /// The held-direction flags outlive the run state, so OutAttack, OutHit and landing can resume
    /// running in the still-held direction.
    /// </summary>
    private bool isMoveLeft;
    private bool isMoveRight;
    private bool isJump;
    /// <summary>
    /// When false, the player is pressed against a ground wall it faces, and Update skips setting
    /// velocity.
    /// </summary>
    private bool isMove;
    private bool isAttack;
    /// <summary>
    /// Combo step appended to the attack animation name; only Idle, OutAttack, OutHit and hs reset
    /// it to 0.
    /// </summary>
    private int countAttack;
    /// <summary>
    /// The ground object that last blocked movement; OnCollisionExit2D unblocks only when this
    /// object (or none) is left.
    /// </summary>
    private GameObject stayGround;
    /// <summary>
    /// X of the blocking contact; OnMoveLeft/OnMoveRight compare it with the player's x to allow
    /// walking away from the wall.
    /// </summary>
    private float PosGround;
    public enum PlayerState
    {
        idle,
        run,
        attack,
        hit,
        die
    }
    public PlayerState playerState;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        playerState = PlayerState.idle;
        Idle();
        isMove = true;
        isJump = false;
        // Character index saved under "slnv" by the selection screen, passed to the animator as a
        // float; it is 0 if nothing was saved.
        _ani.SetFloat("player", PlayerPrefs.GetInt("slnv"));
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            OnMoveLeft();
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            OnMoveRight();
        }
        if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            OutMoveLeft();
        }
        if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            OutMoveRight();
        }
        // The direction comes from the sign of transform.right.x, which flips with the 180° y
        // rotation set by OnMoveLeft; facing left with speedMove 3 gives x velocity -3, and the y
        // velocity is kept so gravity and jumps are unaffected.
        if (playerState == PlayerState.run && isMove)
        {
            _rig.velocity = new Vector2(Mathf.Sign(transform.right.x) * speedMove, _rig.velocity.y);
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Attack();
        }
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (playerState == PlayerState.run || playerState == PlayerState.idle)
            {
                Jump();
            }
        }
        // Keeps the player within 3.1 units of the main camera's x; with the camera at 10, x is
        // clamped to 6.9..13.1.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, Camera.main.transform.position.x - 3.1f, Camera.main.transform.position.x + 3.1f), transform.position.y, transform.position.z);
    }

    /// <summary>
    /// Revive: state is set to idle before calling Idle so that Idle's die guard lets it run, and
    /// the layer changed to "nothing" on death is restored to "player".
    /// </summary>
    public void hs()
    {
        playerState = PlayerState.idle;
        Idle();
        isAttack = false;
        isJump = false;
        isMoveLeft = false;
        isMoveRight = false;
        countAttack = 0;
        hp = 10;
        gameObject.layer = LayerMask.NameToLayer("player");
        hpControl.Instance.ChangeBar(1);
    }

    /// <summary>
    /// Stops horizontal motion and resets the combo. Because the state is set to idle first, the
    /// inner run/idle check always passes: in the air, the jump-down clip plays only while falling
    /// (y velocity below 0), and while rising the current clip is left alone.
    /// </summary>
    void Idle()
    {
        if (playerState != PlayerState.die)
        {
            playerState = PlayerState.idle;
            _rig.velocity = new Vector2(0, _rig.velocity.y);
            countAttack = 0;
            isAttack = false;
            if (!isJump)
            {
                _ani.Play("player_idle", 0, 0);
            }
            else
            {
                if (_rig.velocity.y < 0)
                {
                    if (playerState == PlayerState.run || playerState == PlayerState.idle)
                    {
                        _ani.Play("player_jump_down", 0, 0);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Allowed only from run or idle and only when not already airborne; sets the vertical speed to
    /// exactly 6 and keeps the horizontal speed.
    /// </summary>
    public void Jump()
    {
        if (playerState == PlayerState.run || playerState == PlayerState.idle)
        {
            if (!isJump)
            {
                isJump = true;
                AudioControl.Instance.OpenSound("jump");
                _rig.velocity = new Vector2(_rig.velocity.x, 6);
                _ani.Play("player_jump_up", 0, 0);
            }
        }
    }

    void ChangeIsAttack()
    {
        isAttack = false;
    }

    /// <summary>
    /// Each accepted press advances the combo, so the first press plays "player_attack1" and the
    /// next plays "player_attack2". isAttack blocks further presses until ChangeIsAttack or
    /// OutAttack clears it, and chaining from the attack state is allowed.
    /// </summary>
    public void Attack()
    {
        if (!isAttack)
        {
            if (playerState == PlayerState.idle || playerState == PlayerState.run || playerState == PlayerState.attack)
            {
                isAttack = true;
                _rig.velocity = new Vector2(0, _rig.velocity.y);
                countAttack++;
                playerState = PlayerState.attack;
                _ani.Play("player_attack" + countAttack, 0, 0);
            }
        }
    }

    /// <summary>
    /// Casts a ray from _origin toward _target, only as far as the distance between them, and only
    /// against layer 9 (mask 512). Every collider hit gets hit(1) on its enemyControl.
    /// </summary>
    void CheckAttack()
    {
        AudioControl.Instance.OpenSound("attack1");
        RaycastHit2D[] _rayAll = Physics2D.RaycastAll(_origin.position, _target.position - _origin.position, Vector3.Distance(_target.position, _origin.position), 512);
        if (_rayAll.Length > 0)
        {
            for (int i = 0; i < _rayAll.Length; i++)
            {
                _rayAll[i].collider.gameObject.GetComponent<enemyControl>().hit(1);
            }
        }
    }

    /// <summary>
    /// In the air, ends the attack in run if a direction is held, otherwise in idle, and plays
    /// jump-down. On the ground, the state is set to idle first so OnMoveLeft/OnMoveRight can
    /// switch it to run.
    /// </summary>
    void OutAttack()
    {
        if (playerState == PlayerState.attack)
        {
            isAttack = false;
            countAttack = 0;
            if (isJump)
            {
                if (isMoveLeft)
                {
                    playerState = PlayerState.run;
                    _ani.Play("player_jump_down", 0, 0);
                }
                else if (isMoveRight)
                {
                    playerState = PlayerState.run;
                    _ani.Play("player_jump_down", 0, 0);
                }
                else
                {
                    playerState = PlayerState.idle;
                    _ani.Play("player_jump_down", 0, 0);
                }
            }
            else
            {
                playerState = PlayerState.idle;
                if (isMoveLeft)
                {
                    OnMoveLeft();
                }
                else if (isMoveRight)
                {
                    OnMoveRight();
                }
                else
                {
                    Idle();
                }
            }
        }
    }

    /// <summary>
    /// Ignored once dead. For example, hp 10 minus 1 gives 9 and the bar shows 0.9. At zero or
    /// below, the state becomes die and the layer becomes "nothing". In both cases horizontal
    /// motion stops.
    /// </summary>
    public void hit(float _dame)
    {
        if (playerState != PlayerState.die)
        {
            hp -= _dame;
            if (hp > 0)
            {
                playerState = PlayerState.hit;
                _ani.Play("player_hit", 0, 0);
                AudioControl.Instance.OpenSound("player_attacked1");
            }
            else
            {
                playerState = PlayerState.die;
                _ani.Play("player_die", 0, 0);
                gameObject.layer = LayerMask.NameToLayer("nothing");
                AudioControl.Instance.OpenSound("28_TurtleDie_TurtleDie");
            }
            hpControl.Instance.ChangeBar(hp / 10);
            _rig.velocity = new Vector2(0, _rig.velocity.y);
        }
    }

    void godie()
    {
        GameManager.Instance.Lose();
    }

    /// <summary>
    /// Returns to idle and resumes any held direction. If still airborne, jump-down then replaces
    /// whatever clip that started.
    /// </summary>
    void OutHit()
    {
        if (playerState != PlayerState.die)
        {
            playerState = PlayerState.idle;
            isAttack = false;
            countAttack = 0;
            if (isMoveLeft)
            {
                OnMoveLeft();
            }
            else if (isMoveRight)
            {
                OnMoveRight();
            }
            else
            {
                Idle();
            }
            if (isJump)
            {
                _ani.Play("player_jump_down", 0, 0);
            }
        }
    }

    /// <summary>
    /// If movement was blocked and the wall's x is greater than the player's x, the wall is on the
    /// right, so walking left moves away from it and movement is re-enabled. The player turns left
    /// only when in the run state, so facing does not change during an attack or a hit.
    /// </summary>
    public void OnMoveLeft()
    {
        if (playerState != PlayerState.die)
        {
            isMoveLeft = true;
            if (!isMove)
            {
                if (PosGround > transform.position.x)
                {
                    isMove = true;
                }
            }
            if (playerState == PlayerState.idle)
            {
                playerState = PlayerState.run;
                if (!isJump)
                {
                    _ani.Play("player_move", 0, 0);
                }
            }
            if (playerState == PlayerState.run)
            {
                transform.eulerAngles = new Vector2(0, 180);
                directioonMove = -1;
            }
        }
    }

    /// <summary>
    /// Mirror of OnMoveLeft: a block is lifted when the wall's x is less than the player's x, and y
    /// rotation 0 faces right.
    /// </summary>
    public void OnMoveRight()
    {
        if (playerState != PlayerState.die)
        {
            isMoveRight = true;
            if (!isMove)
            {
                if (PosGround < transform.position.x)
                {
                    isMove = true;
                }
            }
            if (playerState == PlayerState.idle)
            {
                playerState = PlayerState.run;
                if (!isJump)
                {
                    _ani.Play("player_move", 0, 0);
                }
            }
            if (playerState == PlayerState.run)
            {
                transform.eulerAngles = new Vector2(0, 0);
                directioonMove = 1;
            }
        }
    }

    /// <summary>
    /// In the run state, switches to the other held direction or idles. In other states only the
    /// flag changes, and it is read later when those states end.
    /// </summary>
    public void OutMoveLeft()
    {
        if (playerState != PlayerState.die)
        {
            isMoveLeft = false;
            if (playerState == PlayerState.run)
            {
                if (isMoveRight)
                {
                    OnMoveRight();
                }
                else
                {
                    Idle();
                }
            }
        }
    }

    /// <summary>
    /// Mirror of OutMoveLeft for the right arrow.
    /// </summary>
    public void OutMoveRight()
    {
        if (playerState != PlayerState.die)
        {
            isMoveRight = false;
            if (playerState == PlayerState.run)
            {
                if (isMoveLeft)
                {
                    OnMoveLeft();
                }
                else
                {
                    Idle();
                }
            }
        }
    }
    /// <summary>
    /// Reaching a trigger tagged "next" calls Win and releases both directions, so a running player
    /// stops.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (playerState != PlayerState.die)
        {
            if (col.gameObject.tag == "next")
            {
                GameManager.Instance.Win();
                OutMoveLeft();
                OutMoveRight();
            }
        }
    }
    /// <summary>
    /// A "ground" contact is a landing if it has one point, or two points at the same y below the
    /// player's y + 0.3. Two points at the same x are treated as a wall, which blocks movement and
    /// records its x. A landing does not change the hit or attack state, so those clips finish.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        if (playerState != PlayerState.die)
        {
            if (col.gameObject.tag == "ground")
            {
                if (col.contacts.Length < 2)
                {
                    isJump = false;
                    if (playerState != PlayerState.hit && playerState != PlayerState.attack)
                    {
                        playerState = PlayerState.idle;
                        if (isMoveLeft)
                        {
                            OnMoveLeft();
                        }
                        else if (isMoveRight)
                        {
                            OnMoveRight();
                        }
                        else
                        {
                            Idle();
                        }
                    }
                }
                else if (col.contacts[0].point.y == col.contacts[1].point.y)
                {
                    if (col.contacts[0].point.y < transform.position.y + 0.3f)
                    {
                        isJump = false;
                        if (playerState != PlayerState.hit && playerState != PlayerState.attack)
                        {
                            playerState = PlayerState.idle;
                            if (isMoveLeft)
                            {
                                OnMoveLeft();
                            }
                            else if (isMoveRight)
                            {
                                OnMoveRight();
                            }
                            else
                            {
                                Idle();
                            }
                        }
                    }
                }
                else if (col.contacts[0].point.x == col.contacts[1].point.x)
                {
                    isMove = false;
                    stayGround = col.gameObject;
                    PosGround = col.contacts[0].point.x;
                }
            }
        }
    }
    /// <summary>
    /// Unblocks only when leaving the recorded wall or when none is recorded, so leaving the floor
    /// while pressed against a different wall keeps the block.
    /// </summary>
    void OnCollisionExit2D(Collision2D col)
    {
        if (playerState != PlayerState.die)
        {
            if (col.gameObject.tag == "ground")
            {
                if (stayGround == null || stayGround == col.gameObject)
                {
                    isMove = true;
                    stayGround = null;
                }
            }
        }
    }

    /// <summary>
    /// Has no tag check, so any collider counts. For one contact, or two at the same x, it records
    /// the contact's x and blocks movement when the player faces it. For example, contact x 4,
    /// player x 5 and facing left (y 180) gives a block. A contact at or right of the player blocks
    /// only when facing right (y 0).
    /// </summary>
    void OnCollisionStay2D(Collision2D col)
    {
        if (playerState != PlayerState.die)
        {
            if (col.contacts.Length < 2)
            {
                PosGround = col.contacts[0].point.x;
                if (PosGround < transform.position.x)
                {
                    if (transform.eulerAngles.y == 180)
                    {
                        isMove = false;
                        stayGround = col.gameObject;
                    }
                }
                else
                {
                    if (transform.eulerAngles.y == 0)
                    {
                        isMove = false;
                        stayGround = col.gameObject;
                    }
                }
            }
            else if (col.contacts[0].point.x == col.contacts[1].point.x)
            {
                PosGround = col.contacts[0].point.x;
                if (PosGround < transform.position.x)
                {
                    if (transform.eulerAngles.y == 180)
                    {
                        isMove = false;
                        stayGround = col.gameObject;
                    }
                }
                else
                {
                    if (transform.eulerAngles.y == 0)
                    {
                        isMove = false;
                        stayGround = col.gameObject;
                    }
                }
            }
        }
    }
}
