/*
 * Coin that, when an object tagged MC enters its trigger, plays sound effect 0, adds gold to
 * AllGame and deactivates itself.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
	public Transform _transform;
	GameObject _gameObject;

	void OnTriggerEnter2D(Collider2D other) {
		if(other.transform.tag.CompareTo("MC")==0){
			Sound.Instance.PlaySoundFXLoop(0);
			// Integer division: X2Coint 0–9 adds 1 gold, 10–19 adds 2, 20–29 adds 3.
			AllGame.current._Allgold.Add(1+PoolMC.current.X2Coint/10);
			Destroy();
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
	}
	private void OnDisable() {
		CancelInvoke();
	}
	

}
