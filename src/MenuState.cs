/*
 * Fills two labels, once at scene start, with the saved gold total and the current game's hero
 * count.
 */
using UnityEngine;
public class MenuState : MonoBehaviour {
    public tk2dTextMesh _Coin;
    public tk2dTextMesh _MaxHeroes;

	void Start () {
        Setup();
	}
	
	void Update () {
	
	}
    void Setup()
    {
        _Coin.text = " " + AllGame.current._Allgold.Get();
        _MaxHeroes.text = " " + AllGame.current._MaxZombieCurrentGame.Get();
    }
}
