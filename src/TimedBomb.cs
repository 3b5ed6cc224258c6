/*
 * Object that deactivates itself 6 seconds after each enable; disabling it earlier cancels the
 * pending call, and Huy deactivates it at once.
 */
using UnityEngine;

public class TimedBomb : MonoBehaviour {
	public Transform _transform;
	GameObject _gameObject;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Huy(){
		Destroy();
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
		Invoke("Destroy",6);
	}
	private void OnDisable() {
		CancelInvoke();
	}
}
