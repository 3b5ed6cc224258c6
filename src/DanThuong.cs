/*
 * Drives an object that, once struck by objects tagged "MC" enough times, spins away, releases
 * pooled MC objects and then deactivates itself. SetHealthy sets the hit count needed, and
 * OnCollisionEnter2D counts hits and starts DanThuongDieArray, which calls DanThuongDie once per
 * burst and then Destroy. Update spins and drifts the object only while state is 1, and OnEnable
 * resets everything for pooled reuse.
 */
using UnityEngine;
using System.Collections;

public class DanThuong : MonoBehaviour
{


    Animator _ani;
    /// <summary>
    /// 0 while idle, 1 once the object is dying.
    /// </summary>
    int state = 0;
    BoxCollider2D box2d;
    public BoxCollider2D groundHead;
    public int _Maxhealthy = 1, Currenthealthy;
    public tk2dTextMesh _textHealthy;
    public GameObject  _Dialog;
    private float _speedRota = 1.5f;
    /// <summary>
    /// Accumulated rotation in degrees, lowered by 20 every frame while dying, so spin speed
    /// depends on frame rate.
    /// </summary>
    private float angle = 0;
    int temp1;
    
    #region // Attribute - Identifies a cache of commonly used components.
public Transform _transform;
public new Transform transform
      {
          get
          {
              // The `!` test uses Unity's object null check, so base.transform is fetched on first
              // access and then reused.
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
        box2d = gameObject.GetComponent<BoxCollider2D>();           
        _ani = gameObject.GetComponent<Animator>();
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {    
    
       // While paused, each frame cancels pending invokes and schedules Destroy 20 s out, so
       // deactivation keeps being pushed back; after resume the last scheduled call still fires.
       if(AllGame.current.Pausegame == true)
       { 
       	   CancelInvoke();
       		Invoke("Destroy", 20);   		 
       	   return;       
       }     
    	
        
       if(state == 1) 
       {
          angle -= 20;
          transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);          
          transform.position = new Vector3(transform.position.x + _speedRota * Time.deltaTime, 
                                                     transform.position.y + _speedRota * Time.deltaTime, 
                                                     0);
       }
    }

    /// <summary>
    /// Resets the hit counter to 0; with healthy == 1 one hit kills, so the label and groundHead
    /// are hidden, otherwise the label starts at, for example, "0/4".
    /// </summary>
    public void SetHealthy(int healthy)
    {        
        _Maxhealthy = healthy;        
        Currenthealthy = 0;
        if(healthy == 1)
        {
           _Dialog.SetActive(false);
           groundHead.enabled = false;
        }
        else
        {
         	_Dialog.SetActive(true);	
         	_textHealthy.text = string.Empty + Currenthealthy + "/" + _Maxhealthy;
             groundHead.enabled = true;
        }
    }

    /// <summary>
    /// Sent when a collider on another object makes contact with this object's collider (2D physics only).
    /// </summary>
    /// <param name="other">The Collision2D data associated with this collision.</param>
    void OnCollisionEnter2D(Collision2D collision)
    {        
        // Only contacts tagged "MC" count; each one spawns pool object 0 here and plays sound 1.
        if(collision.transform.tag.CompareTo("MC") == 0)
        {            
             GameObject obj = PoolPlayer.current.GetPoolObject(0);
             obj.transform.position = transform.position;
             obj.SetActive(true);
             
             Sound.Instance.PlaySoundFXLoop(1);
             

             if(_Maxhealthy > 1)
             {
                 Currenthealthy ++;
                 _textHealthy.text = string.Empty + Currenthealthy + "/" + _Maxhealthy;
                 
                 // Narrows the hero spacing to its on-hit value; the coroutine restores the max
                 // value 0.5 s later.
                 MainGame.current._SpaceMinMax2Heroes = MainGame.current._SPACEMINHeroesWhenHitEnemy;
                 StartCoroutine(ReSet_SpaceMinMax2Heroes());                         
             
                 // Example with _Maxhealthy 4: the fourth hit shows "4/4" and starts dying;
                 // disabling box2d stops further hits.
                 if(Currenthealthy == _Maxhealthy)
                 {                  
                       _Dialog.SetActive(false);
                       groundHead.enabled = false;               
                     
                       state = 1;              
                       box2d.enabled = false;            
                       StartCoroutine(DanThuongDieArray());
                 }
             }
             else
             {
                  state = 1;              
                  box2d.enabled = false;            
                  StartCoroutine(DanThuongDieArray());                 
             }                              
        }       
    }          
    
    IEnumerator ReSet_SpaceMinMax2Heroes()
    {
    	 yield return new WaitForSeconds(0.5f);
    	 MainGame.current._SpaceMinMax2Heroes = MainGame.current._SPACEMAX2HEROES;  	   	    
    }
    
    
    
    IEnumerator DanThuongDieArray()
    {
        yield return new WaitForSeconds(0.5f);
               
        // Maps the hit count to bursts: 1→1, 4→2, 8→3, 12→4, 16→5; any other value falls back to
        // 1.
        int soLanNo = 1;
        if(_Maxhealthy == 1)
            soLanNo = 1;
        else if(_Maxhealthy == 4)
             soLanNo = 2;
        else if(_Maxhealthy == 8)
             soLanNo = 3;
        else if(_Maxhealthy == 12)
             soLanNo = 4;
        else if(_Maxhealthy == 16)
             soLanNo = 5;        
        
           // Example with 8: three bursts 0.3 s apart after the 0.5 s wait, so Destroy runs about
           // 1.4 s after the last hit, unless a scheduled Destroy deactivates the object first.
           for(int i = 0; i < soLanNo; i ++)
              {
               yield return new WaitForSeconds(0.3f);
               DanThuongDie();
              }
              Destroy();                       
    }
    
    /// <summary>
    /// Spawns pool object 1 and a pooled MC here, registers the MC component in PoolClassMC, adds 1
    /// to _MaxZombieCurrentGame and shows PoolClassMC's size as the hero count.
    /// </summary>
    void DanThuongDie()
    {
    	 GameObject obj = PoolPlayer.current.GetPoolObject(1);
         obj.transform.position = transform.position;
         obj.SetActive(true);
                  
         GameObject objMC = PoolMC.current.GetPoolObject();
         objMC.transform.position = transform.position;
         objMC.SetActive(true);

         PoolMC.current.PoolClassMC.Add(objMC.GetComponent<MC>());
         
         AllGame.current._MaxZombieCurrentGame.Add(1);
         MainGame.current.UpdateMaxHeroes();       	
         MainGame.current._numberCurrentHeroes.text = string.Empty + PoolMC.current.PoolClassMC.Count; 
    }
    
    
    void Destroy()
    {    
         gameObject.SetActive(false);
    }
    void OnEnable()
    {
    	state = 0;
        angle = 0;
        box2d.enabled = true;
        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        if(_ani)
           _ani.SetInteger("state", Random.Range(0, 8));  
           
        Invoke("Destroy", 10);                   
        transform.position = new Vector3(transform.position.x,
                                          transform.position.y,
                                          transform.position.y);          
    }
    void OnDisable()
    {
    	CancelInvoke();
    }
}
