using UnityEngine;

public class MainCoin : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame	
	void Update () {
	
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{

		// Touching a runner re-enables every child of this object, revealing the coins placed
		// under it.
		if (other.transform.tag.CompareTo ("MC")  == 0) {
			foreach (Transform  j in transform)
			{
				j.gameObject.SetActive(true);
			}
		}

	}
}
