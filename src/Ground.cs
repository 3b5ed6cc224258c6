/*
 * Recycles a chain of ground segments as the camera advances, following the camera's x with a
 * fixed random offset picked in Start. Whenever that point passes the second segment, the first
 * segment is moved to the end of the chain and the game speed rises.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ground : MonoBehaviour {

	public Transform Player;
	public List<Transform> Grounds;
	float XX = - 4;
	public Transform temp;
	int groundCount;
	
	Animator _ani;
	int state = 0;
	float RanPosition;
	#region // Attribute - Identifies a cache of commonly used components.
public Transform _transform;
public new Transform transform
      {
          get
          {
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
	void Awake()
	{		
	}
	
	// Use this for initialization
	void Start () {
		_ani = gameObject.GetComponent<Animator>();
	    // Only the first two segments start visible; the third is shown at the first swap.
	    for(int i = 2; i < Grounds.Count; i ++)
		    Grounds[i].gameObject.SetActive(false);
	
	    groundCount = Grounds.Count;
	    RanPosition = Random.Range(-1.4f, 0.8f);
	}
	
	// Update is called once per frame
	void Update () {
	
	   if(AllGame.current.Pausegame == true) return;
	   
	   float X = MainCamera.current.transform.position.x - RanPosition;
	   
       transform.position = new Vector3(X, transform.position.y, transform.position.z);
	   
		// Needs at least three segments. Example: with segments at 0, 106 and 212, the front one
		// moves to 318, is hidden and goes to the list's end; speed grows by 0.5 per swap, capped
		// at 7.
		if( X >= Grounds[1].position.x)
		{			
		   MainGame.current._SpeedGame += 0.5f;
		   if(MainGame.current._SpeedGame >= 7)
		        MainGame.current._SpeedGame = 7;
		   
			Grounds[2].gameObject.SetActive(true);
			temp = Grounds[0];
			temp.position = new Vector3(Grounds[groundCount - 1].position.x + 106,
			Grounds[groundCount - 1].position.y,
			Grounds[groundCount - 1].position.z);
			Grounds.RemoveAt(0);
			temp.gameObject.SetActive(false);
			Grounds.Add(temp);
		}
	    
    }
}
