using UnityEngine;

public class Maybay : MonoBehaviour {

	// tat sau 20s
	public bool _shoot;
	public float _timeBan;
	public int _countShoot;

	private float  _speed = 8f;

	// Use this for initialization
	void Start () {
		_timeBan = 0f;
		_shoot = false;
	}
	
	// Update is called once per frame
	void Update() {
		// While paused the despawn timer keeps being restarted at 20 s, so the plane never expires
		// during a pause.
		if (AllGame.current.Pausegame) {
			CancelInvoke();
			Invoke("Destroy", 20);
			return;
		}

		transform.position = new Vector3 (transform.position.x + _speed * Time.deltaTime, transform.position.y, transform.position.z);

		// Once within 3 units of the camera's x, the plane matches game speed and starts its shot
		// timer.
		if (transform.position.x >= MainCamera.current.transform.position.x - 3f) {
			_speed = MainGame.current._SpeedGame;
			_shoot = true;
		}

		if (_countShoot >= 3)
			_speed = MainGame.current._SpeedGame / 5f;

		if (_shoot)
			_timeBan += Time.deltaTime;

		// Fires one missile every 5 s; since the count check uses <=, up to four can be fired
		// before the count passes 3.
		if (_timeBan >= 5f && _countShoot <= 3) {
			_timeBan = 0;
			_countShoot ++;
			GameObject obj = PoolTenLua.current.GetPoolObject();
			obj.transform.position = this.transform.position;
			obj.SetActive(true);
		}
	}

	//-------------------------------------------------------------------------
	public Transform _transform;
	private GameObject _gameObject;

	public Transform transform
	{
		get {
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

	void Destroy(){
		gameObject.SetActive (false);
	}


	void OnEnable() {

		_speed = 8;
		Sound.Instance.PlaySoundFX (6);
		Invoke("Destroy", 20);
	}

	/// <summary>
	/// Reset here so a reused pooled plane starts with no shots, its shot timer stopped until it
	/// reaches the camera again, and no pending despawn.
	/// </summary>
	void OnDisable() {
		_shoot = false;
		_countShoot = 0;
		_timeBan = 0f;
		CancelInvoke();
	}
	
}
