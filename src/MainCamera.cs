/*
 * Moves the camera right at MainGame's _SpeedGame each physics step during a game (state 1),
 * unless the game is paused. This matches the runners' base speed, so their _speedX near 1 sets
 * their drift relative to the view.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour {
	
	public static MainCamera current;

	public Vector3 offset;

	public Transform _transform;
	private GameObject _gameObject;
	
	public float smoothSpeed = 0.125f;
	
	void Awake()
	{	
        current = this;
	}

	void Start () {
	
	}
	
	private void FixedUpdate()
	{

		if (AllGame.current.Pausegame)
			return;

		if (AllGame.current._State == 1) {

			// Inside FixedUpdate, Time.deltaTime returns the fixed step, so the camera and the
			// runners cover the same distance per second.
			transform.position = new Vector3
				(transform.position.x 
				+ MainGame.current._SpeedGame * Time.deltaTime,
					transform.position.y,
					transform.position.z);

		}
	}
	
	// Update is called once per frame
	void Update () {

	}
	//-------------------------------------------------------------------------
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

}
