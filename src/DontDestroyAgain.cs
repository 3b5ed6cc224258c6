/*
 * Keeps a single instance across scene loads; any later duplicate destroys its GameObject.
 */
using UnityEngine;

public class DontDestroyAgain : MonoBehaviour {

	public DontDestroyAgain() {
		
	}

	public void Awake(){
		DontDestroyOnLoad (this);
		if (FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
		}
	}

}
