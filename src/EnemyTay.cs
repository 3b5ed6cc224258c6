/*
 * Controls an enemy that reacts once to its first trigger contact with an object tagged "MC" by
 * switching to one of three random animator states. On enabling it picks a random idle state from
 * 0 to 3 and schedules deactivation after 10 seconds. While paused, each frame cancels invokes and
 * reschedules Destroy 20 s out. Only an object named exactly "EnemyBoxer" walks left after
 * reacting.
 */
using UnityEngine;

public class EnemyTay : MonoBehaviour
{

	Animator _ani;
	public int _state = 0;
	public bool _FirtCheck = false;
	float _speed = 1.0f;
	
	bool run;
	int _style = 0;
	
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
    
	
	// Use this for initialization
	void Awake()
	{        
        _ani = gameObject.GetComponent<Animator>();            
	}
	
	// Use this for initialization
	void Start ()
	{
		_style = 0;
		if(name.CompareTo("EnemyBoxer") == 0)
		   _style = 1;	   
	}
	
	// Update is called once per frame
	void Update ()
	{
	
       if(AllGame.current.Pausegame == true)
       { 
       	   CancelInvoke();
       		Invoke("Destroy", 20);
       	   return;       
       }     
		
		// Moves left at 2 units per second only for style 1 in state 1; either way z tracks y.
		if(_style == 1 && _state == 1)
			transform.position = new Vector3(transform.position.x -2*_speed*Time.deltaTime,
				                                  transform.position.y, 
				                                  transform.position.y);
		else transform.position = new Vector3(transform.position.x,
			                                       transform.position.y, 
			                                       transform.position.y);
	}
	

		void OnTriggerEnter2D(Collider2D other)
		{
			// _FirtCheck limits the reaction to the first MC contact until OnEnable clears it.
			if(!_FirtCheck)
			if(other.transform.tag.CompareTo("MC") == 0)
			{
				_FirtCheck = true;
				int num = Random.Range(0, 100);
				// Over 0 to 99, remainders 0, 1 and 2 occur 34, 33 and 33 times; only state 12
				// sets _state to 1.
				if(num % 3 == 0)
				{
					_ani.SetInteger("state", 10);
				}
				else if(num % 3 == 1)
				{
					_ani.SetInteger("state", 11);
				}
				else 
				{
					_ani.SetInteger("state", 12);
					_state = 1;
				}
			}
		} 

	void EnemyDie()
	{
         gameObject.SetActive(false);      
		 MC.TaoThemMC ++;
	}
	
	void Destroy()
	{
        gameObject.SetActive(false);      
	}
	
	void OnEnable()
	{   
	    _state = 0;
		_FirtCheck = false;
		gameObject.GetComponent<Collider2D>().enabled = true;
		_ani.SetInteger("state", Random.Range(0, 4));
		Invoke("Destroy", 10);	           
	}
	
	void OnDisable()
	{
		CancelInvoke();
	}
}
