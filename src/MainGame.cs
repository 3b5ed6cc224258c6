/*
 * Runs a game as a scene singleton. Start requests an ad, clears the current-game counter and
 * spawns the runners 0.05 s apart. It then enables the behind-camera check and randomly turns rain
 * on or off. Each Update sorts runners by x from front to back, so index 0 leads. It steers the
 * leader's _speedX, removes a leader that falls far behind, and turns a tap into a jump queued on
 * every runner. Every 60 s it also changes the background music and sends the plane.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainGame : MonoBehaviour {

	public static MainGame current;

	public float _SpeedGame = 4f;

	public bool _IsPress;
	private float _timePress;
	private float _MaxtimePress = 1.5f;


	public float _timeSoundBG;
	private float _timeMaxSoundBG = 60f;

	public GameObject Rain;
	public GameObject PauseInGame;

	public bool IsRain;

	public float _SpaceMinMax2Heroes = 0.4f;

	public GameObject maybay;

	public float _SPACEMAX2HEROES = 0.5f;
	public float _SPACEMIN2HEROES = 0.3f;
	public float _SPACEMINHeroesWhenHitEnemy = 0.1f;

	void Awake(){
		
		_SPACEMAX2HEROES = 0.5f;
		_SPACEMIN2HEROES = 0.3f;
		
		current = this;
	}
	
	// Use this for initialization
	IEnumerator Start () {
		AdsAll.Instance.RequestInterstitial ();
		_SpeedGame = 3.5f;
		UpdateCoin ();

		_BATDAUKIEMTRAHEROESDIEAFTECAMERA = false;
		current._SpaceMinMax2Heroes = _SPACEMAX2HEROES;
		AllGame.current._countRun++;

		Sound.Instance.PlaySoundBG (0);

		_timePress = 0;
		_IsPress = false;

		AllGame.current._MaxZombieCurrentGame.Set (0);

		// Each spawn adds one to the current-game counter and refreshes the label.
		for (int i = 0; i < PoolMC.current.PoolClassMC.Count; i++) {
			yield return new WaitForSeconds(0.05f); 
			GameObject obj = PoolMC.current.GetPoolObject();
			obj.transform.position = new Vector3(transform.position.x , transform.position.y,transform.position.z);
			obj.SetActive(true);
			AllGame.current._MaxZombieCurrentGame.Add(1);
			current.UpdateMaxHeroes();

		}

		// Enabled only after spawning, so runners are not culled while the crowd is still forming.
		_BATDAUKIEMTRAHEROESDIEAFTECAMERA = true;

		Rain = GameObject.Find ("Rain");

		// Half of the values 0 to 99 are even, so rain has a 50% chance.
		if(Random.Range(0,100) % 2 == 0)
		{
			Rain.SetActive(true);
			IsRain = true;
		}
		else
		{
			Rain.SetActive(false);
			IsRain = false;
		}

		PauseInGame.SetActive (false);
	}

	// Update is called once per frame
	void Update () {

		if (AllGame.current.Pausegame)
			return;
		

		_timeSoundBG += Time.deltaTime;
		if (_timeSoundBG >= _timeMaxSoundBG) {
			_timeSoundBG =0;
			Sound.Instance.PlaySoundBG (Random.Range(0,2));

			// The plane starts 8 units left of the camera and flies in from behind.
			maybay.transform.position = new Vector3(MainCamera.current.transform.position.x -8f, maybay.transform.position.y, maybay.transform.position.z );
			maybay.SetActive(true);

		}

		// Descending by x, so index 0 is the runner furthest right.
		PoolMC.current.PoolClassMC.Sort(delegate(MC c1, MC c2) { return c2.transform.position.x.CompareTo(c1.transform.position.x); });

		// No leader while the last runner, already out of the list, waits to be removed.
		if (PoolMC.current.PoolClassMC.Count == 0)
			return;

		// With the camera at x 10, a grounded leader at 7.9 gets 1.2, one at 8.1 gets 0.85, and a
		// leader in the air gets 1.
		if (!PoolMC.current.PoolClassMC [0]._isJump
		    && PoolMC.current.PoolClassMC[0].transform.position.x <= MainCamera.current.transform.position.x -2f ) {
			PoolMC.current.PoolClassMC [0]._speedX = 1.2f;
		}
		else if(!PoolMC.current.PoolClassMC [0]._isJump
		        && PoolMC.current.PoolClassMC[0].transform.position.x >= MainCamera.current.transform.position.x -2f -0.3f )
		{
			PoolMC.current.PoolClassMC [0]._speedX = 0.85f;
		}
		else
		{
			PoolMC.current.PoolClassMC [0]._speedX = 1f;
		}



		// Removes at most one runner per frame, once it falls 11 units behind the camera.
		if (PoolMC.current.PoolClassMC [0].transform.position.x < MainCamera.current.transform.position.x - 11f && _BATDAUKIEMTRAHEROESDIEAFTECAMERA) {

			PoolMC.current.PoolClassMC[0].Destroy();

		}

		// Each follower records the x of the runner just ahead of it.
		for (int i = 1; i < PoolMC.current.PoolClassMC.Count; i++) {

			PoolMC.current.PoolClassMC[i]._MC_X = PoolMC.current.PoolClassMC[i-1].transform.position.x;
		}




		// A tap counts only when the leader is grounded and not jumping. Every runner queues the
		// leader's x with a hold time of 0 for now.
		if (Input.GetMouseButtonDown (0)  
		    && !PoolMC.current.PoolClassMC [0]._isJump &&
		    PoolMC.current.PoolClassMC [0].IsGrounded()) {
			_IsPress = true;

			float jumpX = PoolMC.current.PoolClassMC [0].transform.position.x;
			Sound.Instance.PlaySoundFX (Random.Range (0, 2));
			for (int i = 0; i < PoolMC.current.PoolClassMC.Count; i++) {
				PoolMC.current.PoolClassMC [i]._ListJump.Add (jumpX);
				PoolMC.current.PoolClassMC [i]._ListTimePress.Add (0f);
			}
		}


		if (Input.GetMouseButtonUp (0) ) {
			_IsPress = false;
			_timePress += Time.deltaTime;
		}



		// While held, each runner's newest hold time becomes elapsed time plus 0.01. The hold ends
		// at 1.5 s even if the button is still down.
		if (_IsPress) {
			_timePress += Time.deltaTime; 
			for (int i = 0; i < PoolMC.current.PoolClassMC.Count; i++) {
				int count = PoolMC.current.PoolClassMC [i]._ListTimePress.Count;
				if (count >= 1) {
					PoolMC.current.PoolClassMC [i]._ListTimePress [count - 1] =_timePress + 0.01f;
				} 
			}


			if (_timePress >= _MaxtimePress) {
				
				_IsPress = false;
				
			}
		} else {
			_timePress = 0f;
		}


	}
	
	
	
	public tk2dTextMesh _numberCurrentHeroes;
	public tk2dTextMesh _Coin;
	
	public tk2dTextMesh _MaxHeroes;

	public bool _BATDAUKIEMTRAHEROESDIEAFTECAMERA;
	
	public void UpdateCoin() {
		_Coin.text = " " + AllGame.current._Allgold.Get ();
	}
	
	public void UpdateMaxHeroes() {
		_MaxHeroes.text = " " + AllGame.current._MaxZombieCurrentGame.Get ();
	}
}
