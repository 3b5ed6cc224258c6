/*
 * Keeps one pool per prefab in Pool, each starting with five inactive copies parked off screen and
 * indexed the same as the prefab array. GetPoolObject(index) returns the first inactive copy of
 * that prefab, or adds a new inactive one when all are in use; an index outside the array throws.
 */
using UnityEngine;
using System.Collections.Generic;
public class PoolPlayer : MonoBehaviour
{
    public static PoolPlayer current;
    public GameObject[] Pool;
    public List<GameObject>[] _poolPlayer;
    private int PoolCount = 5;
    private bool Willgrow = true;
    void Awake()
    {
        current = this;
    }
    void Start()
    {
        _poolPlayer = new List<GameObject>[Pool.Length];
        for (int i = 0; i < Pool.Length; i++)
        {
            _poolPlayer[i] = new List<GameObject>();
            for (int j = 0; j < PoolCount; j++)
            {
                GameObject instance = (GameObject)Instantiate(Pool[i]);
                instance.transform.position = new Vector3(-100, 0, 0);
                instance.name = instance.name.Replace("(Clone)", string.Empty);
                instance.SetActive(false);
                _poolPlayer[i].Add(instance);
            }
        }
    }
    /// <summary>
    /// The caller must activate the copy it gets back, or the same one is returned on the next
    /// call.
    /// </summary>
    public GameObject GetPoolObject(int index)
    {
        for (int i = 0; i < _poolPlayer[index].Count; i++)
        {
            if (!_poolPlayer[index][i].activeInHierarchy)
            {
                return _poolPlayer[index][i];
            }
        }
        if (Willgrow)
        {
            GameObject instance = (GameObject)Instantiate(Pool[index]);
            instance.name = instance.name.Replace("(Clone)", string.Empty);
            _poolPlayer[index].Add(instance);
            instance.SetActive(false);
            return instance;
        }
        return null;
    }

    void Update()
    {

    }
}
