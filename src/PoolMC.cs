/*
 * Builds the player's hero column for one game and keeps its members spaced out while they run.
 * Start sizes the pool from the saved start count and the double-heroes flag, reports the count to
 * MainGame, then clears both bought upgrades so they last only one game. Update sets each hero's
 * horizontal speed from its gap to the hero ahead, in PoolClassMC order.
 */
using UnityEngine;
using System.Collections.Generic;
public class PoolMC : MonoBehaviour
{
    public static PoolMC current;
    public GameObject Pool;
    public List<GameObject> PoolGameObject;
    public List<MC> PoolClassMC;
    private int PoolCount = 2;
    private bool Willgrow = true;
    public int _indexGetPool = -1;
    /// <summary>
    /// Coin bonus for this game: 10 when double coins was bought, otherwise 0.
    /// </summary>
    public int X2Coint = 0;
    void Awake()
    {
        current = this;
    }
    void Start()
    {
        X2Coint = AllGame.current._X2CoinAvalable.Get() * 10;
        PoolGameObject = new List<GameObject>();
        PoolClassMC = new List<MC>();
        // The flag is 0 or 1, so a start count of 3 gives 3 heroes, or 6 with the upgrade.
        for (int i = 0; i < AllGame.current._CountStartZombie.Get() + AllGame.current._CountStartZombie.Get() * AllGame.current._X2ZBAvalable.Get(); i++)
        {
            GameObject instance = (GameObject)Instantiate(Pool);
            instance.transform.position = new Vector3(-100, 0, 0);
            instance.SetActive(false);
            PoolGameObject.Add(instance);
            PoolClassMC.Add(instance.GetComponent<MC>());
        }
        MainGame.current._numberCurrentHeroes.text = "" + PoolClassMC.Count;
        AllGame.current._X2ZBAvalable.Set(0);
        AllGame.current._X2CoinAvalable.Set(0);
    }
    public int GetCountMC()
    {
        int count = 0;
        for (int i = 0; i < PoolGameObject.Count; i++)
        {
            if (PoolGameObject[i].activeInHierarchy) count++;
        }
        return count;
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
        // Grown copies join PoolGameObject only, so GetCountMC and CheckEmpty see them but the
        // spacing in Update does not.
        if (Willgrow)
        {
            GameObject instance = (GameObject)Instantiate(Pool);
            PoolGameObject.Add(instance);
            return instance;
        }
        return null;
    }
    public bool CheckEmpty()
    {
        for (int i = 0; i < PoolGameObject.Count; i++)
        {
            if (PoolGameObject[i].activeInHierarchy)
            {
                return false;
            }
        }
        return true;
    }
    void Update()
    {
        if (AllGame.current.Pausegame) return;
        // Starts at 1 because the first hero sets the pace. With the hero ahead at x 5, a wide gap
        // of 2 and a narrow gap of 1, a hero at 2.5 speeds up to 1.4, one at 4.5 slows to 0.75 and
        // one at 3.5 runs at 1.0. Jumping heroes always get 1.0.
        for (int a = 1; a < current.PoolClassMC.Count; a++)
        {
            if (current.PoolClassMC[a]._isJump == false)
            {
                if (current.PoolClassMC[a].transform.position.x <= current.PoolClassMC[a - 1].transform.position.x - MainGame.current._SpaceMinMax2Heroes)
                {
                    current.PoolClassMC[a]._speedX = 1.4f;
                    continue;
                }
            }
            if (current.PoolClassMC[a]._isJump == false)
            {
                if (current.PoolClassMC[a].transform.position.x >= current.PoolClassMC[a - 1].transform.position.x - MainGame.current._SPACEMIN2HEROES)
                {
                    current.PoolClassMC[a]._speedX = 0.75f;
                    continue;
                }
            }
            current.PoolClassMC[a]._speedX = 1.0f;
        }
    }
}
