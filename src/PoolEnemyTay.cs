/*
 * Holds two separate pools, one of copies of Pool and one of PoolDanThuong, with five copies of
 * each made inactive and parked off screen at start. Each getter returns the first inactive copy
 * in its own list, or adds a new copy when all of them are active, so the two kinds never share
 * objects. A copy stays inactive until its caller activates it, and until then repeated requests
 * return the same copy.
 */
using UnityEngine;
using System.Collections.Generic;
public class PoolEnemyTay : MonoBehaviour
{
    public static PoolEnemyTay current;
    public GameObject Pool;
    public GameObject PoolDanThuong;
    public List<GameObject> PoolGameObject;
    public List<GameObject> PoolGameObjectDanThuong;
    private int PoolCount = 5;
    private bool Willgrow = true;
    void Awake()
    {
        current = this;
    }
    void Start()
    {
        PoolGameObject = new List<GameObject>();
        //Dan thuc tay
        for (int i = 0; i < PoolCount; i++)
        {
            GameObject instance = (GameObject)Instantiate(Pool);
            instance.transform.position = new Vector3(-100, 0, 0);
            // Removing the clone suffix gives each copy the prefab's own name.
            instance.name = instance.name.Replace("(Clone)", string.Empty);
            instance.SetActive(false);
            PoolGameObject.Add(instance);
        }
        //Dan thuong
        PoolGameObjectDanThuong = new List<GameObject>();
        for (int i = 0; i < PoolCount; i++)
        {
            GameObject instance = (GameObject)Instantiate(PoolDanThuong);
            instance.transform.position = new Vector3(-100, 0, 0);
            instance.name = instance.name.Replace("(Clone)", string.Empty);
            instance.SetActive(false);
            PoolGameObjectDanThuong.Add(instance);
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
        // Grown copies keep the prefab's active state and position, unlike the copies made in
        // Start; the same holds for the second list.
        if (Willgrow)
        {
            GameObject instance = (GameObject)Instantiate(Pool);
            instance.name = instance.name.Replace("(Clone)", string.Empty);
            PoolGameObject.Add(instance);
            return instance;
        }
        return null;
    }
    public GameObject GetPoolObjectDanThuong()
    {
        for (int i = 0; i < PoolGameObjectDanThuong.Count; i++)
        {
            if (!PoolGameObjectDanThuong[i].activeInHierarchy)
            {
                return PoolGameObjectDanThuong[i];
            }
        }
        if (Willgrow)
        {
            GameObject instance = (GameObject)Instantiate(PoolDanThuong);
            instance.name = instance.name.Replace("(Clone)", string.Empty);
            PoolGameObjectDanThuong.Add(instance);
            return instance;
        }
        return null;
    }
    void Update()
    {

    }
}
