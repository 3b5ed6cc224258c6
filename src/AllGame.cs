/*
 * Holds the game-wide state as a scene-surviving singleton: the pause flag, the screen state,
 * gold, scores and x2 counts. The counters are GuardedInt components attached to its own
 * GameObject. Awake creates defaults, then on first launch saves them, or otherwise loads the
 * stored values. Each counter is stored in PlayerPrefs under its key, beside a companion key with
 * the suffix "Ex". Loaddata checks that pair before it accepts a value. When _State is 0, Start
 * waits, shows an interstitial ad and then loads the Menu scene.
 */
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



	public GuardedInt _CurrentGold;

	public GuardedInt _MaxZombieCurrentGame;
	public GuardedInt _Allgold;
	public GuardedInt _HighScoreZombie;
	public GuardedInt _CountStartZombie;
	public int _countRun;
	public GuardedInt _MoneyZombieAdd;
	public GuardedInt _MoneyX2Coin;
	public GuardedInt _MoneyX2Zombie;
	public GuardedInt _X2CoinAvalable;
	public GuardedInt _X2ZBAvalable;
	public  RuntimeAnimatorController[] _enemyAnimation;
	
	private string dbAllGold = "A1";
	private string dbHighScoreZombie = "B1";
	private string dbMaxZombieCurrentGame = "C1";
	private string dbCurrentGold = "D1";
	private string dbCountStartZombie = "E1";
	private string dbCountStartX2CoinAvailable = "F1";
	private string dbStartX2ZombieAvailable = "G1";
	private string dbCountRun = "T1";


	void Awake(){
		
		current = this;

		DontDestroyOnLoad (transform.gameObject);
		

		_MaxZombieCurrentGame = gameObject.AddComponent<GuardedInt>();
		_MaxZombieCurrentGame.Setup (0);
		_Allgold = gameObject.AddComponent<GuardedInt>();
		_Allgold.Setup (0);
		_HighScoreZombie = gameObject.AddComponent<GuardedInt>();
		_HighScoreZombie.Setup (0);
		_CountStartZombie = gameObject.AddComponent<GuardedInt>();
		_CountStartZombie.Setup (1);
		_MoneyZombieAdd = gameObject.AddComponent<GuardedInt>();
		_MoneyZombieAdd.Setup (1000);
		_MoneyX2Coin = gameObject.AddComponent<GuardedInt>();
		_MoneyX2Coin.Setup (500);
		_MoneyX2Zombie = gameObject.AddComponent<GuardedInt>();
		_MoneyX2Zombie.Setup (350);
		_X2CoinAvalable = gameObject.AddComponent<GuardedInt>();
		_X2CoinAvalable.Setup (0);
		_X2ZBAvalable = gameObject.AddComponent<GuardedInt>();
		_X2ZBAvalable.Setup (0);


		// PlayerPrefs.GetInt returns 0 for a missing key, so a launch with no stored run count
		// raises it to 1 and writes the defaults.
		if (PlayerPrefs.GetInt (dbCountRun) == 0) {
			_countRun ++;
			SaveAll();
		} else {
			
			LoadAll ();
		}



		// Clears the current-game counter after loading, so a stored last-game count can only
		// raise the high score inside LoadAll and never carries into a new game.
		_MaxZombieCurrentGame.Setup (0);

		
	}
	
	IEnumerator Start () {

		if (_State == 0) {

			// The waits put 1 second before the ad request and 6 more before showing it, then the
			// menu loads.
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
		_countRun = PlayerPrefs.GetInt (dbCountRun);
		_Allgold = Loaddata (dbAllGold);
		_HighScoreZombie = Loaddata (dbHighScoreZombie);
		_MaxZombieCurrentGame = Loaddata (dbMaxZombieCurrentGame);
		_CountStartZombie = Loaddata ( dbCountStartZombie);
		// A stored start count of zero is raised to 1 and saved straight away.
		if (_CountStartZombie.Get () == 0) {
			_CountStartZombie.Set( 1 );
			Savedata(_CountStartZombie,dbCountStartZombie);
		}
		
		// When the stored last-game count beats the stored high score, it becomes the high score
		// and everything is saved again.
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
		// IconNewScore ends true only when this call raises the high score.
		if (_MaxZombieCurrentGame.Get () > _HighScoreZombie.Get ()) {
			_HighScoreZombie.Set ( _MaxZombieCurrentGame.Get () );
			IconNewScore = true;
		}
		
		Savedata (_HighScoreZombie , dbHighScoreZombie);

		
		Savedata (_MaxZombieCurrentGame , dbMaxZombieCurrentGame);
	
		Savedata (_CountStartZombie , dbCountStartZombie);
		
		Savedata (_X2CoinAvalable , dbCountStartX2CoinAvailable);

		Savedata(_X2ZBAvalable, dbStartX2ZombieAvailable);

		// The run count is stored as a plain value, without an "Ex" companion, and on its own key.
		PlayerPrefs.SetInt (dbCountRun , _countRun);
	}

	public void Savedata(GuardedInt data , string name){

		PlayerPrefs.SetInt (name , data.Get ());

		// The companion holds GetNativeEx, which Loaddata later compares with the value plus
		// GuardedInt.GuardOffset.
		PlayerPrefs.SetInt (name + "Ex" , data.GetNativeEx ());
	}


	public GuardedInt Loaddata(string name){


		int value = PlayerPrefs.GetInt (name);
		
		int valueEx = PlayerPrefs.GetInt(name + "Ex");
		
		// Each load adds a fresh GuardedInt component to this GameObject; the caller replaces its
		// field with it.
		GuardedInt data = gameObject.AddComponent<GuardedInt> ();
		data.Set (0);
		
		// A value is accepted only when it equals its companion minus GuardedInt.GuardOffset, or on a first run;
		// otherwise it loads as -1 and GuardedInt.Hack is set.
		if (value == valueEx - GuardedInt.GuardOffset || _countRun == 0) {
			data.Set(value);
		} else {
			data.Set(-1);
			GuardedInt.Hack = true;
		}
		return data;
	}





	/// <summary>
	/// Asks Android's PackageManager for a launch intent for the package. It returns true only when
	/// one exists; a thrown exception is logged and gives false. It uses AndroidJavaClass, so it
	/// works only on Android.
	/// </summary>
	public bool IsAppInstalled(string bundleID)
	{

		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
		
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
