/*
 * On its first contact with an object tagged MC, activates a PoolBom object at each child's
 * position, then ignores contacts until ReNew clears the flag 20 seconds later.
 */
using UnityEngine;

public class BombCluster : MonoBehaviour {
	int _number;
	bool _First;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter2D(Collider2D other) {
		if(!_First && other.transform.tag.CompareTo("MC")==0){
			_First=true;
			foreach (Transform child in transform) {
				GameObject _new=PoolBom.current.GetPoolObject();
				_new.transform.position=child.position;
				_new.SetActive(true);
			}
			Invoke("ReNew",20);
		}
	}
	public void ReNew(){
		_First=false;
	}
}
