/*
 * Keeps two pools of reusable instances, one built from Pool and one from PoolBom, reachable
 * through the static current set in Awake. Start prebuilds them, and the two getters hand out
 * inactive members.
 */
using UnityEngine;
using System.Collections.Generic;

public class Effect : MonoBehaviour {

	public static Effect current;
	public GameObject Pool;
    
    
    public GameObject PoolBom;	
	public List<GameObject> PoolGameObject;    
	public List<GameObject> PoolBomNo;
    
	private int PoolCount = 2;
	private bool Willgrow = true;

	void Awake()
	{
		current = this;
	}
	void Start () {
	    PoolGameObject = new List<GameObject>();
	    PoolBomNo = new List<GameObject>();
        // Each pool starts with two inactive copies parked at x = -100.
        for(int i = 0; i < PoolCount; i ++)
        {
        	GameObject obj = (GameObject)Instantiate(Pool);
        	obj.transform.position = new Vector3(-100, 0, 0);
        	obj.SetActive(false);
        	PoolGameObject.Add(obj);
        }
        
        for(int i = 0; i < PoolCount; i ++)
        {
        	GameObject objc = (GameObject)Instantiate(PoolBom);
        	objc.transform.position = new Vector3(-100, 0, 0);
        	objc.SetActive(false);
        	PoolBomNo.Add(objc);
        }
	}
	
	void Update () {
	
	}
	
	public GameObject GetPoolObject()
	{
		// Returns the first inactive member; when all are in use a new unpositioned instance is
		// added and returned, so null comes back only if Willgrow is false.
		for(int i = 0; i < PoolGameObject.Count; i ++)
		{
			if(!PoolGameObject[i].activeInHierarchy)
				return PoolGameObject[i];
		}
		if(Willgrow)
		{
			GameObject obj = (GameObject)Instantiate(Pool);
			PoolGameObject.Add(obj);
			return obj;
		}
		return null;
	}
	
	
	public GameObject GetPoolObjectBomNo()
	{
		for(int i = 0; i < PoolBomNo.Count; i ++)
		{
			if(!PoolBomNo[i].activeInHierarchy)
				return PoolBomNo[i];
		}
		if(Willgrow)
		{
			GameObject objc = (GameObject)Instantiate(PoolBom);
			PoolBomNo.Add(objc);
			return objc;
		}
		return null;
	}
}
