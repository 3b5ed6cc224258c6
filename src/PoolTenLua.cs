/*
 * Pools copies of one prefab, two made inactive and parked off screen at start, returning the
 * first inactive copy or adding a new one when all are active.
 */
using UnityEngine;
using System.Collections.Generic;
public class PoolTenLua : MonoBehaviour
{
    public static PoolTenLua current;
    public GameObject Pool;
    public List<GameObject> PoolGameObject;
    private int PoolCount = 2;
    private bool Willgrow = true;
    void Awake()
    {
        current = this;
    }
    void Start()
    {
        PoolGameObject = new List<GameObject>();
        for (int i = 0; i < PoolCount; i++)
        {
            GameObject instance = (GameObject)Instantiate(Pool);
            instance.transform.position = new Vector3(-100, 0, 0);
            instance.SetActive(false);
            PoolGameObject.Add(instance);
        }
    }
    /// <summary>
    /// The caller must activate the copy it gets, otherwise the same one is returned again.
    /// </summary>
    public GameObject GetPoolObject()
    {
        for (int i = 0; i < PoolGameObject.Count; i++)
        {
            if (!PoolGameObject[i].activeInHierarchy)
            {
                return PoolGameObject[i];
            }
        }
        // Grown copies skip the deactivation and off-screen placement done in Start.
        if (Willgrow)
        {
            GameObject instance = (GameObject)Instantiate(Pool);
            PoolGameObject.Add(instance);
            return instance;
        }
        return null;
    }
    void Update()
    {

    }
}
