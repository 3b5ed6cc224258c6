/*
 * Deactivates its object 6 seconds after each enabling; OnDisable cancels the pending call, so a
 * reused object starts a fresh timer.
 */
using UnityEngine;

public class Glass : MonoBehaviour {
#region // Attribute - Identifies a cache of commonly used components.
public Transform _transform;
public new Transform transform
      {
          get
          {
              // Caches base.transform on first access through Unity's null check and reuses it.
              if(!_transform) { _transform = base.transform; }
              return _transform;
          }
     }
     
     
     private GameObject _gameObject;
     public new GameObject gameObject
      {
          get
          {
              if(!_gameObject) { _gameObject = base.gameObject; }
              return _gameObject;
          }
     }
    #endregion
	void Start () {
	
	}
	
	void Update () {
	
    }

	void Destroy()
	{
        gameObject.SetActive(false);	
	}
		
	
	void OnEnable()
	{	
		Invoke("Destroy", 6);				
	}
		
	void OnDisable()
	{
		CancelInvoke();	
	}
}
