/*
 * Drives one projectile through three phases and deactivates it on a timer. In phase 0 it sinks
 * slowly while drifting with the game speed, collider off, and records the leading hero's height.
 * Phase 1, entered through ChangeState, moves it right at triple speed while two seconds build up.
 * Phase 2 turns it around at the recorded height with its collider on. OnEnable resets every
 * field, so a reused copy starts again in phase 0.
 */
using UnityEngine;

public class TenLua : MonoBehaviour
{

    public float _speedY = 2.0f;
    public int state = 0;
    private Animator _ani;
    public float _timeAtt = 0.0f;
    private SpriteRenderer sprite;
    public float AttackY;
    private bool _soundPlayed;
    void Awake()
    {
        _ani = gameObject.GetComponent<Animator>();
        name = "TenLua";
        sprite = GetComponent<SpriteRenderer>();
    }
    void Start()
    {
    }

    void Update()
    {
        if (AllGame.current.Pausegame)
        {
            // While the game is paused, every frame replaces the pending deactivation with a new
            // 20-second one, so the last one set before play resumes is the one that stands.
            CancelInvoke();
            Invoke("Destroy", 20);
            return;
        }
        if (state == 0)
        {
            if (!_soundPlayed)
            {
                Sound.Instance.PlaySoundFX(4);
                _soundPlayed = true;
            }
            GetComponent<Collider2D>().enabled = false;
            transform.position = new Vector3(transform.position.x + MainGame.current._SpeedGame * Time.deltaTime, transform.position.y - 0.03f, transform.position.z);
            // Target height follows the leader, while there is one, until state 1, which freezes it.
            if (PoolMC.current.PoolClassMC.Count > 0)
                AttackY = PoolMC.current.PoolClassMC[0].transform.position.y;
        }
        if (state == 1)
        {
            transform.position = new Vector3(transform.position.x + 3 * MainGame.current._SpeedGame * Time.deltaTime, transform.position.y , transform.position.z);
            _timeAtt += Time.deltaTime;
        }
        // Once two seconds have built up, the timer stops growing, so this block runs on every
        // later frame. The copy flips to face left at double size and moves left at triple speed
        // each frame, held at the recorded height.
        if (_timeAtt >= 2.0f)
        {
            state = 2;
            sprite.sortingOrder = 5;
            GetComponent<Collider2D>().enabled = true;
            transform.position = new Vector3(transform.position.x - 3 * MainGame.current._SpeedGame * Time.deltaTime, AttackY, transform.position.z);
            transform.localScale = new Vector3(-2, 2, 1);
        }
    }
    void ChangeState()
    {
        state = 1;
        _ani.SetInteger("state", 1);
    }

    public new Transform transform
    {
        get
        {
            if (!_transform)
                _transform = base.transform;
            return _transform;
        }
    }

    public new GameObject gameObject
    {
        get
        {
            if (!_gameObject)
                _gameObject = base.gameObject;
            return _gameObject;
        }
    }

    /// <summary>
    /// Deactivates rather than destroys, which puts the copy back among the pool's inactive ones.
    /// </summary>
    void Destroy()
    {
        gameObject.SetActive(false);
    }
    public Transform _transform;
    private GameObject _gameObject;
    void OnEnable()
    {
        _ani.SetInteger("state", 0);
        _timeAtt = 0.0f;
        state = 0;
        _soundPlayed = false;
        GetComponent<Collider2D>().enabled = false;
        transform.localScale = new Vector3(1, 1, 1);
        Invoke("Destroy", 10);
        if(sprite)
            sprite.sortingOrder = -2;
    }
    void OnDisable()
    {
        CancelInvoke();
    }
}
