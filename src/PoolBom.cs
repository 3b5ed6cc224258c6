/*
 * Keeps reusable copies of one prefab, four of them made inactive and off screen at start, and
 * hands out the first inactive copy. The caller must activate the copy it gets, or the next
 * request returns the same one.
 */
using UnityEngine;
using System.Collections.Generic;
public class PoolBom : MonoBehaviour {
    public static PoolBom current;
    public GameObject Pool;
    public List<GameObject> PoolGameObject;
    private int PoolCount = 4;
    private bool Willgrow = true;
   void Awake()
   {
       current = this;
   }
    	void Start () {
        PoolGameObject = new List<GameObject>();
        for (int i = 0; i < PoolCount; i++)
        {
            GameObject instance = (GameObject)Instantiate(Pool);
            instance.transform.position = new Vector3(-100, 0, 0);
            instance.name = instance.name.Replace("(Clone)", string.Empty);
            instance.SetActive(false);
            PoolGameObject.Add(instance);
        }
	}
    public GameObject GetPoolObject()
    {
        for (int i = 0; i < PoolGameObject.Count; i++)
        {
            if (!PoolGameObject[i].activeInHierarchy)
            {
                return PoolGameObject[i];
            }
        }
        // When every copy is active the pool grows. The new copy is neither deactivated nor moved
        // off screen as the first four are.
        if (Willgrow)
        {
            GameObject instance = (GameObject)Instantiate(Pool);
            instance.name = instance.name.Replace("(Clone)", string.Empty);
            PoolGameObject.Add(instance);
            return instance;
        }
        return null;
    }
	void Update () {
	
	}
}
