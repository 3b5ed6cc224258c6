using UnityEngine;
using System.Collections;

public class AllGame : MonoBehaviour {
	public static AllGame current;

	public bool Pausegame;
	public bool IconNewScore;
	public bool _IsAppInstalled;

	//State  0 la menu 
	// 1 là màng hình inGame
	public int _State;



	public _Int _CurrentGold;

	public _Int _MaxZombieCurrentGame;
	public _Int _Allgold;
	public _Int _HighScoreZombie;
	public _Int _CountStartZombie;
	public int _countRun;
	public _Int _MoneyZombieAdd;
	public _Int _MoneyX2Coin;
	public _Int _MoneyX2Zombie;
	public _Int _X2CoinAvalable;
	public _Int _X2ZBAvalable;
	public  RuntimeAnimatorController[] _enemyAnimation;
	
	private string dbAllGold = "A1";
	private string dbHighScoreZombie = "B1";
	private string dbMaxZombieCurrentGame = "C1";
	private string dbCurrentGold = "D1";
	private string dbCountStartZombie = "E1";
	private string dbCountStartX2CoinAvailable = "F1";
	private string dbStartX2ZombieAvailable = "G1";
	private string dbCoutRun = "T1";


	/// <summary>
	/// Persists across scenes; every counter defaults first, and the stored values replace them
	/// only after the first run.
	/// </summary>
	void Awake(){
		
		current = this;

		DontDestroyOnLoad (transform.gameObject);
		

		_MaxZombieCurrentGame = gameObject.AddComponent<_Int>();
		_MaxZombieCurrentGame.Setup (0);
		_Allgold = gameObject.AddComponent<_Int>();
		_Allgold.Setup (0);
		_HighScoreZombie = gameObject.AddComponent<_Int>();
		_HighScoreZombie.Setup (0);
		_CountStartZombie = gameObject.AddComponent<_Int>();
		_CountStartZombie.Setup (1);
		_MoneyZombieAdd = gameObject.AddComponent<_Int>();
		_MoneyZombieAdd.Setup (1000);
		_MoneyX2Coin = gameObject.AddComponent<_Int>();
		_MoneyX2Coin.Setup (500);
		_MoneyX2Zombie = gameObject.AddComponent<_Int>();
		_MoneyX2Zombie.Setup (350);
		_X2CoinAvalable = gameObject.AddComponent<_Int>();
		_X2CoinAvalable.Setup (0);
		_X2ZBAvalable = gameObject.AddComponent<_Int>();
		_X2ZBAvalable.Setup (0);


		// A zero stored run count marks a first launch, so defaults are written instead of loaded.
		if (PlayerPrefs.GetInt (dbCoutRun) == 0) {
			_countRun ++;
			SaveAll();
		} else {
			
			LoadAll ();
		}



		// The per-run count is reset after loading so each game begins at zero.
		_MaxZombieCurrentGame.Setup (0);

		
	}
	
	IEnumerator Start () {

		// On boot (state 0), an interstitial is requested, shown 7 s later, and then the menu
		// scene is loaded.
		if (_State == 0) {

			yield return new WaitForSeconds(1f);
			AdsAll.Instance.RequestInterstitial ();

			yield return new WaitForSeconds(6f);
			AdsAll.Instance.ShowInterstitial();

			Application.LoadLevel ("Menu");
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void LoadAll(){
		_countRun = PlayerPrefs.GetInt (dbCoutRun);
		_Allgold = Loaddata (dbAllGold);
		_HighScoreZombie = Loaddata (dbHighScoreZombie);
		_MaxZombieCurrentGame = Loaddata (dbMaxZombieCurrentGame);
		_CountStartZombie = Loaddata ( dbCountStartZombie);
		if (_CountStartZombie.Get () == 0) {
			_CountStartZombie.Set( 1 );
			Savedata(_CountStartZombie,dbCountStartZombie);
		}
		
		if (_MaxZombieCurrentGame.Get () > _HighScoreZombie.Get ()) {
			_HighScoreZombie.Set ( _MaxZombieCurrentGame.Get () );
			SaveAll();
		}

		_X2CoinAvalable = Loaddata (dbCountStartX2CoinAvailable);
		_X2ZBAvalable = Loaddata (dbStartX2ZombieAvailable);
	}

	public void SaveAll(){
		Savedata (_Allgold , dbAllGold);
		
		IconNewScore = false;
		// The high score is raised before saving, and IconNewScore flags that a record was set.
		if (_MaxZombieCurrentGame.Get () > _HighScoreZombie.Get ()) {
			_HighScoreZombie.Set ( _MaxZombieCurrentGame.Get () );
			IconNewScore = true;
		}
		
		Savedata (_HighScoreZombie , dbHighScoreZombie);

		
		Savedata (_MaxZombieCurrentGame , dbMaxZombieCurrentGame);
	
		Savedata (_CountStartZombie , dbCountStartZombie);
		
		Savedata (_X2CoinAvalable , dbCountStartX2CoinAvailable);

		Savedata(_X2ZBAvalable, dbStartX2ZombieAvailable);

		PlayerPrefs.SetInt (dbCoutRun , _countRun);
	}

	/// <summary>
	/// Each value is stored beside a companion key ending in "Ex" that holds the value returned by
	/// GetNativeEx.
	/// </summary>
	public void Savedata(_Int data , string name){

		PlayerPrefs.SetInt (name , data.Get ());

		string tempname = name + "Ex";
		PlayerPrefs.SetInt (tempname , data.GetNativeEx ());
	}


	public _Int Loaddata(string name){


		int x = PlayerPrefs.GetInt (name);
		
		string tempname = name + "Ex";

		int xx = PlayerPrefs.GetInt(tempname);
		
		_Int temp = gameObject.AddComponent<_Int> ();
		temp.Set (0);
		
		// A value is accepted only when it equals its companion minus _Int.rad, or on a first run;
		// otherwise it loads as -1 and _Int.Hack is set.
		if (x == xx - _Int.rad || _countRun == 0) {
			temp.Set(x);
		} else {
			temp.Set(-1);
			_Int.Hack = true;
		}
		return temp;
	}





	public bool IsAppInstalled(string bundleID)
	{

		// Uses Android's package manager; a launch intent means the package is installed, and any
		// exception counts as not installed.
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
		
		Debug.Log(" ********LaunchOtherApp "); 
		AndroidJavaObject launchIntent = null;
		try
		{
			launchIntent = packageManager.Call<AndroidJavaObject> ("getLaunchIntentForPackage", bundleID);
		}catch (System.Exception e)
		{   
			
			Debug.Log("exception" + e.Message);
		}
		if (launchIntent == null)
			return false;
		
		return true;
		
	}

}
