/*
 * A runner in the pooled crowd that moves right each frame by transform, its speed multiplied by
 * _speedX. MainGame queues jump x positions in _ListJump and hold times in _ListTimePress.
 * FixedUpdate starts a jump once the runner reaches the next queued x on the ground. Update shapes
 * the arc from the hold time. Triggers and collisions handle missiles, bombs, coins, ground and
 * enemies. Removal takes the runner out of PoolMC's list, and the removal that empties it ends the
 * game.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class MC : MonoBehaviour {
	/// <summary>
	/// Shared by all runners: InvokeCreateMC adds one, CreateMCBonus spawns that many and clears
	/// it, and the game's end clears it too.
	/// </summary>
	public static int TaoThemMC =0;

	private float _speed = 3.5f;

	public float _speedX = 1f;

	public float _JumpX = -1f;


	public float _MC_X = -1;
	

	public float RunY = -100f;

	public bool isJump;

	public bool isOnGround;

	private Animator _ani;

	/// <summary>
	/// The two queues are filled in step by MainGame. The jump entry is removed at takeoff, while
	/// its hold time stays until landing, so a runner in the air has one extra time entry.
	/// </summary>
	public List<float> _ListJump;

	public List<float> _ListTimePress;

	public bool _isJump;

	public float _timePressMC;

	public Vector3 vv;

	public SpriteRenderer _spr;

	public float _timePlaySound = 20f;

	public float _timeSound;
	
	
	private Rigidbody2D _rigid2d;
	
	private bool Press = false;
	public LayerMask groundLayer;
	
	public Transform _transform;

	private GameObject _gameObject;

	
	//Jump
	bool jumping;
	// Use this for initialization
	void Start () {


		_rigid2d = GetComponent<Rigidbody2D>();
		_ani = gameObject.GetComponent<Animator> ();
		// Each runner gets a random animator controller from AllGame's shared array.
		_ani. runtimeAnimatorController = AllGame.current._enemyAnimation [UnityEngine.Random.RandomRange (0, AllGame.current._enemyAnimation.Length)]; 

		_spr = gameObject.GetComponent<SpriteRenderer> ();
		_ListJump = new List<float> ();
		_ListTimePress = new List<float> ();
		
	}
	
	// Update is called once per frame
	void Update() {
		

		if (AllGame.current.Pausegame)
			return;



		if (AllGame.current._State == 1 && MainGame.current != null) {
			_speed = MainGame.current._SpeedGame;
		} else {
			// Outside a game, the first listed runner sets the pace: runners move at 4 while it is
			// at least 2 units behind the camera, and otherwise stand still.
			if(PoolMC.current.PoolClassMC [0].transform.position.x <= MainCamera.current.transform.position.x -2f )	
			_speed = 4f;
			else
			_speed = 0f;
		}
			


		_timeSound += Time.deltaTime;
		// The interval is randomised between 10.1 and 30.2 seconds on each enable.
		if (_timeSound >= _timePlaySound) {
			_timeSound =0;
			Sound.Instance.PlaySoundMC(UnityEngine.Random.Range(0, 5));

		}


		// A runner that falls below y = -5 is removed as if it had died.
		if (transform.position.y <= -5) {
			Destroy();
		}

		if (_isJump) {

			_timePressMC += Time.deltaTime;

			// Branch order matters. Within the hold time, a runner that is no longer rising keeps
			// zero vertical speed and hovers. After that, a falling runner gets normal gravity,
			// and one still rising gets 2.2 to cut the climb short. For example, with a hold of
			// 0.51 s, the hover lasts until _timePressMC passes 0.51.
			if(_rigid2d.velocity.y <= 0 && _timePressMC <= _ListTimePress[0])
			{
				Vector2 velocity = _rigid2d.velocity;
				velocity.y = 0;
				_rigid2d.velocity = velocity;
			}
			else if(_rigid2d.velocity.y < 0)
			{
				_rigid2d.gravityScale = 1;
			}
			else if(_timePressMC > _ListTimePress[0])
			{
				_rigid2d.gravityScale = 2.2f;
			}

		} else {
			// Landing resets the press timer and gravity for the next jump.
			_timePressMC =0;
			_rigid2d.gravityScale = 1;
			// Drops the hold time of the jump just finished, restoring the one-to-one pairing of
			// the queues.
			if(_ListJump.Count < _ListTimePress.Count)
			{
				_ListTimePress.RemoveAt(0);
			}
			
		}

		// Horizontal motion bypasses the rigidbody; for example, speed 3.5 with _speedX 1.2 moves
		// 4.2 units per second.
		transform.position = new Vector3(transform.position.x + _speed * Time.deltaTime * _speedX, transform.position.y,  transform.position.z);


		
		
	}
	
	void FixedUpdate () {
		
		//jump

		if (AllGame.current.Pausegame)
			return;

		if (_ListJump.Count >= 1) {
			// Followers jump once their x reaches the leader's recorded x, so the whole crowd
			// takes off at the same spot. Setting velocity to (0,8) clears horizontal velocity
			// because transform drives x.
			if (_ListJump [0] <= transform.position.x && !_isJump && IsGrounded()) {
				
				_rigid2d.velocity = new Vector3 (0, 8, 0);
				_isJump = true;
				_ListJump.RemoveAt (0);
			}
		}
		

	}

	void OnTriggerEnter2D(Collider2D other){


		// Hits are matched by the exact object name, not its tag.
		if (other.transform.name.CompareTo ("TenLua") == 0) {
			Sound.Instance.PlaySoundFX (5);
			other.gameObject.SetActive(false);
			GameObject ob = Effect.current.GetPoolObjectBomNo ();
			ob.transform.position = this.transform.position;
			ob.SetActive(true);
			Destroy();
		}

		// A bomb explodes and sets animator state 1, but the runner stays in the game.
		if (other.transform.name.CompareTo ("Bom") == 0) {
			Sound.Instance.PlaySoundFX (5);
			other.gameObject.SetActive(false);
			GameObject ob = Effect.current.GetPoolObjectBomNo ();
			ob.transform.position = this.transform.position;
			ob.SetActive(true);
			_ani.SetInteger("state",1);
		}

		if (other.transform.name.CompareTo ("Coin") == 0) {
			Sound.Instance.PlaySoundFXLoop (0);
			// Integer division: X2Coint 25 gives 1 + 2 = 3 gold per coin.
			AllGame.current._Allgold.Add( 1 + PoolMC.current.X2Coint / 10) ;
			other.gameObject.SetActive(false);
			MainGame.current.UpdateCoin ();
		}


	}
	
	void  OnCollisionEnter2D(Collision2D other){

		if (other.transform.tag.CompareTo ("Ground")  == 0) {
			
			_isJump = false;
		}


		// On an enemy hit, the runner is knocked back and leaves the list at once, but stays
		// visible for 0.9 s.
		if (other.transform.tag.CompareTo ("Enemy")  == 0) {
			
			_rigid2d.velocity = new Vector3 (-12, 8,0);
			_ani.SetInteger("state",3);

			StartCoroutine(Destroy(0.9f));

			other.gameObject.SetActive(false);
		}


	}


	public void Destroy()
	{
		// Leaving the list before the emptiness check lets removal of the last runner end the
		// game.
		PoolMC.current.PoolClassMC.Remove(this);
		gameObject.SetActive (false);
		CheckEmptyHeroesToMenu ();
	}

	public IEnumerator  Destroy(float time)
	{
		// Removed from the list before the wait, so MainGame stops leading, sorting and
		// jump-queuing with it while it flies off.
		PoolMC.current.PoolClassMC.Remove(this);

		yield return new WaitForSeconds(time);
		gameObject.SetActive (false);
		CheckEmptyHeroesToMenu ();


	}

	/// <summary>
	/// When the last runner is gone, shows an ad, returns to the menu, saves progress and then
	/// posts the high score that the save has raised.
	/// </summary>
	public void CheckEmptyHeroesToMenu(){
		MainGame.current._numberCurrentHeroes.text = "" + PoolMC.current.PoolClassMC.Count;
		if (PoolMC.current.CheckEmpty () ) {



			AdsAll.Instance.ShowInterstitial();
			Application.LoadLevel ("Menu");
			AllGame.current._State = 0;
			TaoThemMC = 0;

			AllGame.current.SaveAll ();
			GooglePlay.PostScore(AllGame.current._HighScoreZombie.Get ());

		}
	}

	public bool IsGrounded()
	{

		Debug.DrawRay(transform.position, Vector2.down, Color.green);
		// Grounded means a 0.5-unit downward ray from the runner's position hits groundLayer.
		if (Physics2D.Raycast(transform.position, Vector2.down, 0.5f, groundLayer).collider != null) {
			return true;
		}
		return false; 
	}

	/// <summary>
	/// After 0.9 s, it spawns TaoThemMC runners at the first listed runner's position. Each one
	/// adds to the game counter and the label.
	/// </summary>
	IEnumerator CreateMCBonus() {
		
		yield return new WaitForSeconds(0.9f);
		for (int i = 0; i < TaoThemMC; i++) {
			GameObject obj = PoolMC.current.GetPoolObject();
			obj.transform.position = PoolMC.current.PoolClassMC[0].transform.position;
			obj.SetActive(true);
			obj.GetComponent<MC>()._ani.runtimeAnimatorController = AllGame.current._enemyAnimation [UnityEngine.Random.RandomRange (0, AllGame.current._enemyAnimation.Length)]; 
			AllGame.current._MaxZombieCurrentGame.Add(1);
			MainGame.current.UpdateMaxHeroes();
		}
		
		TaoThemMC = 0;
	}

	void MCdie()
	{
		GameObject ob = Effect.current.GetPoolObject();
		ob.transform.position = this.transform.position;
		ob.SetActive(true);
		Sound.Instance.PlaySoundFX (3);
	}


	/// <summary>
	/// Hides the given object and queues one more bonus runner for CreateMCBonus.
	/// </summary>
	void InvokeCreateMC(GameObject obj){
		
		obj.SetActive (false);
		TaoThemMC ++;
	}



	void OnEnable() {
		_ListJump.Clear ();
		_ListTimePress.Clear ();
		// Pooled runners start each life with empty jump queues and a new sound interval.
		_ListJump = new List<float> ();
		_ListTimePress = new List<float> ();
		_timePlaySound = UnityEngine.Random.Range (10.1f, 30.2f);
		transform.localScale = new Vector3(1f,1f,1f);


		int i = UnityEngine.Random.Range(0, 5);
		if (Sound.Instance != null) {
			Sound.Instance.PlaySoundMC(i);
		}
	}

	void OnDisable() {
		_isJump = false;
		_timePressMC = 0;
		_ListJump.Clear ();
		_ListTimePress.Clear ();
		transform.localScale = new Vector3(1f,1f,1f);
		// Cancels pending Invoke calls on this component when it is pooled away.
		CancelInvoke();
	}
	//-------------------------------------------------------------------------
	public Transform transform
	{
		get {
			// Caches Unity's transform on first use; the implicit bool test also fetches it again
			// if the cached one was destroyed.
			if(!_transform) { _transform = base.transform; }
			return _transform;
		}
	}
	
	public GameObject gameObject
	{
		get
		{
			if (!_gameObject) { _gameObject = base.gameObject; }
			return _gameObject;
		}
	}

}
