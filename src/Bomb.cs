/*
 * Bomb that picks state 0 or 1 at random on each enable, passes it to its Animator and deactivates
 * itself 20 seconds later; in state 1 it turns 5 degrees per frame about the z axis.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {
	private Animator _ani;
	private int state;
public Transform _transform;
GameObject _gameObject;
	private float angle;
	void Awake() {
		 _ani = this.gameObject.GetComponent<Animator>();
	}
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		if(AllGame.current.Pausegame==true){
			// Each paused frame cancels and reschedules the deactivation, so the 20-second
			// countdown restarts every frame until the pause ends.
			CancelInvoke();
			Invoke("Destroy",20);
			return;
		}
			if(state==1){
			angle+=5;
			transform.rotation=Quaternion.AngleAxis(angle,Vector3.forward);
		}
	}
	public Transform transform{
		get {
			if (!_transform)
				_transform = base.transform;
			return _transform;
		}
	}
	public GameObject gameObject{
		get {
			if (!_gameObject)
				_gameObject = base.gameObject;
			return _gameObject;
		}
	}
	void Destroy(){
		this.gameObject.SetActive(false);
	}
	private void OnEnable() {
		state=Random.Range(0,2);
		_ani.SetInteger("state",state);
		angle=0;
		Invoke("Destroy",20);
	}
	private void OnDisable() {
		CancelInvoke();
	}
}
