/*
 * Runs the main menu scene: it switches between the welcome, item shop, coin shop, ad and exit
 * panels, turns clicks into menu actions and sells three pre-game upgrades for gold. Update
 * resolves each click to the one collider under the pointer, and checkGameObject acts on that
 * object's name. A panel change sets the static SubstateMM and then calls UpdateState. A purchase
 * changes the AllGame counters, saves them and refreshes the labels through UpdateAllText, so
 * prices and colours match the new gold total.
 */
using UnityEngine;
using System;
public class MainMennu : MonoBehaviour {

    public GameObject Welcome;
    public GameObject IAP;
    public GameObject IAPCash;
    public GameObject ConfirmExit;
    //Them ads
    public GameObject MyAds;
    public GameObject NewScore;

    /// <summary>
    /// Panel code read by UpdateState: 0 welcome, 1 item shop, 2 coin shop, 3 ads, 9 exit
    /// confirmation; any other value leaves the panels as they are. Other scripts can set it, but
    /// the new panel only shows once UpdateState runs.
    /// </summary>
    public static int SubstateMM;
    public static MainMennu current = null;
    public tk2dTextMesh _textCoin;
    public tk2dTextMesh _textStartZombie;
    public tk2dTextMesh _textBestZombie;
    public tk2dTextMesh _textCurrentZombie;
    public tk2dTextMesh _textItem1;
    public tk2dTextMesh _textItem2;
    public tk2dTextMesh _textItem3;
    public Sprite[] _sound;

    void Awake() {
        current = this;
    }
    void Start() {
        SubstateMM = 0;
        NewScore.SetActive(false);
        if (AllGame.current.IconNewScore) {
            NewScore.SetActive(true);
        }
        // Every fifth run by the saved run total may show the ads panel, so a total of 10
        // qualifies while 0 and 12 do not. The total is raised only when the panel is chosen, so
        // 10 becomes 11 and the panel does not show again on the next start.
        if (AllGame.current._countRun % 5 == 0 && AllGame.current._countRun != 0) {
            if (!AllGame.current.IsAppInstalled("com.TS.EmpireDefence")) {
                SubstateMM = 3;
                AllGame.current._countRun++;
            }
        }
        if (Social.localUser.authenticated) {
        }
        _textBestZombie.text = "Best Heroes : " + AllGame.current._HighScoreZombie.Get();
        _textCurrentZombie.text = "Heroes           : " + AllGame.current._MaxZombieCurrentGame.Get();
        UpdateState();
        UpdateAllText();	//Update Text , sound
        // The button sprite is matched to the stored sound setting, and with sound off the
        // background tracks are stopped as well.
        if (Sound.SoundSfx) {
            GameObject.Find("ButtonSound").GetComponent<SpriteRenderer>().sprite = _sound[0];
            Sound.Instance.PlaySoundFX(0);
        } else {
            GameObject.Find("ButtonSound").GetComponent<SpriteRenderer>().sprite = _sound[1];
            Sound.Instance.SoundStop();
        }
    }

    void Update() {
        CheckTouchDown();
    }
    /// <summary>
    /// One-slot buffer reused on every click, so the overlap test allocates nothing and reports at
    /// most one collider.
    /// </summary>
    private Collider2D[] hit = new Collider2D[1];
    GameObject selected;
    public void CheckTouchDown() {
        if (Input.GetMouseButtonDown(0)) {
            Vector2 point2d = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // With no collider under the point, the old value is kept, and that value is null
            // because it is cleared after each click, so nothing is acted on.
            selected = (Physics2D.OverlapPointNonAlloc(point2d, hit) < 1) ? selected : hit[0].gameObject;
            checkGameObject(selected);
            if (selected) {
                selected = null;
            }
        }
    }
    /// <summary>
    /// Matches the exact object name, and at most one branch can match a given name. Shop and
    /// ButtonItem both open the item shop, and ButtonCoin and BGCoin both open the coin shop.
    /// </summary>
    public void checkGameObject(GameObject selected) {
        if (!selected) return;
        if (selected.transform.name.CompareTo("Shop") == 0) {
            SubstateMM = 1;
            UpdateState();
        }
        if (selected.transform.name.CompareTo("Play") == 0) {
            // Sets game state 1, and UI_IN_GAME ignores coin-panel clicks unless the state is 0.
            Application.LoadLevel("Main");
            GooglePlay.LoginGooglePlay();
            AllGame.current._State = 1;
        }
        if (selected.transform.name.CompareTo("ExitIap") == 0) {
            SubstateMM = 0;
            UpdateState();
        }
        if (selected.transform.name.CompareTo("ButtonItem") == 0) {
            SubstateMM = 1;
            UpdateState();
        }
        if (selected.transform.name.CompareTo("ButtonCoin") == 0) {
            SubstateMM = 2;
            UpdateState();
        }
        if (selected.transform.name.CompareTo("BGCoin") == 0) {
            SubstateMM = 2;
            UpdateState();
        }
        if (selected.transform.name.CompareTo("Rating") == 0) {
            Application.OpenURL(DataGame.linkGame);
        }
        if (selected.transform.name.CompareTo("Google") == 0) {
            GooglePlay.ShowLeaderboard();
        }
        if (selected.transform.name.CompareTo("ButtonSound") == 0) {
            Sound.SoundSfx = !Sound.SoundSfx;
            if (Sound.SoundSfx) {
                GameObject.Find("ButtonSound").GetComponent<SpriteRenderer>().sprite = _sound[0];
                Sound.Instance.PlaySoundFX(0);
            } else {
                GameObject.Find("ButtonSound").GetComponent<SpriteRenderer>().sprite = _sound[1];
                Sound.Instance.SoundStop();
            }
        }
        //Buy item
        if (selected.transform.name.CompareTo("Item1") == 0) {
            //Hero add
            if (AllGame.current._Allgold.Get() >= AllGame.current._MoneyZombieAdd.Get() * AllGame.current._CountStartZombie.Get()) {
                // The hero price grows with the start count. With a unit price of 50 and 3 heroes
                // it costs 150, and once the count rises to 4 the next one costs 200. Without
                // enough gold the coin shop opens instead.
                AllGame.current._Allgold.Add(-(AllGame.current._MoneyZombieAdd.Get() * AllGame.current._CountStartZombie.Get()));
                AllGame.current._CountStartZombie.Add(1);
                AllGame.current.SaveAll();
                UpdateAllText();
            } else {
                SubstateMM = 2;
                UpdateState();
            }
        }
        if (selected.transform.name.CompareTo("Item2") == 0) {
            // Costs the start count times its unit price and can be held only once; the flag stays
            // 1 until the next game's hero pool uses it up. If it is already owned the click does
            // nothing, otherwise a shortfall opens the coin shop.
            if (AllGame.current._Allgold.Get() >= AllGame.current._CountStartZombie.Get() * AllGame.current._MoneyX2Zombie.Get() && AllGame.current._X2ZBAvalable.Get() == 0) {
                AllGame.current._X2ZBAvalable.Set(1);
                AllGame.current._Allgold.Add(-AllGame.current._CountStartZombie.Get() * AllGame.current._MoneyX2Zombie.Get());
                AllGame.current.SaveAll();
                UpdateAllText();
            } else if (AllGame.current._X2ZBAvalable.Get() != 1) {
                SubstateMM = 2;
                UpdateState();
            }
        }
        if (selected.transform.name.CompareTo("Item3") == 0) {
            // Flat price, with the same one-time rule as Item2.
            if (AllGame.current._Allgold.Get() >= AllGame.current._MoneyX2Coin.Get() && AllGame.current._X2CoinAvalable.Get() == 0) {
                AllGame.current._X2CoinAvalable.Set(1);
                AllGame.current._Allgold.Add(-AllGame.current._MoneyX2Coin.Get());
                AllGame.current.SaveAll();
                UpdateAllText();
            } else if (AllGame.current._X2CoinAvalable.Get() != 1) {
                SubstateMM = 2;
                UpdateState();
            }
        }
    }
    public void CloseAllState() {
        Welcome.SetActive(false);
        IAP.SetActive(false);
        IAPCash.SetActive(false);
        ConfirmExit.SetActive(false);
        MyAds.SetActive(false);
    }
    /// <summary>
    /// Each code first hides every panel and then shows and places its own; only codes 0 to 2 get
    /// the zoom effect.
    /// </summary>
    public void UpdateState() {
        if (SubstateMM == 0) {
            CloseAllState();
            Welcome.SetActive(true);
            EffectObject.Instance.EffectZoom(Welcome);
            Welcome.transform.position = new Vector3(-2, 2, 1);
        }
        if (SubstateMM == 1) {
            CloseAllState();
            IAP.SetActive(true);
            EffectObject.Instance.EffectZoom(IAP);
            IAP.transform.position = new Vector3(0, -1, 1);
        }
        if (SubstateMM == 2) {
            CloseAllState();
            IAPCash.SetActive(true);
            EffectObject.Instance.EffectZoom(IAPCash);
            IAPCash.transform.position = new Vector3(0, -1, 1);
        }
        if (SubstateMM == 3) {
            CloseAllState();
            MyAds.SetActive(true);
            MyAds.transform.position = new Vector3(0, 0, 1);
        }
        if (SubstateMM == 9) {
            CloseAllState();
            ConfirmExit.SetActive(true);
            ConfirmExit.transform.position = new Vector3(0, 0, 1);
        }
    }
    /// <summary>
    /// Prices use the same formulas as checkGameObject, so label and charge agree. A price turns
    /// red when it exceeds the gold held, and an owned upgrade shows in green instead of a price.
    /// </summary>
    public void UpdateAllText() {
        _textStartZombie.text = "Current start with: " + AllGame.current._CountStartZombie.Get();
        _textCoin.text = "" + AllGame.current._Allgold.Get();
        #region Item1
        _textItem1.color = Color.white;
        _textItem1.text = "" + AllGame.current._MoneyZombieAdd.Get() * AllGame.current._CountStartZombie.Get();
        if (AllGame.current._MoneyZombieAdd.Get() * AllGame.current._CountStartZombie.Get() > AllGame.current._Allgold.Get())
            _textItem1.color = Color.red;
        #endregion

        #region Item3
        _textItem3.color = Color.white;
        if (AllGame.current._X2CoinAvalable.Get() == 1) {
            _textItem3.text = "Avaiable";
            _textItem3.color = Color.green;
        } else {
            _textItem3.text = " " + AllGame.current._MoneyX2Coin.Get();
            if (AllGame.current._MoneyX2Coin.Get() > AllGame.current._Allgold.Get())
                _textItem3.color = Color.red;
        }
        #endregion

        #region Item2
        _textItem2.color = Color.white;
        if (AllGame.current._X2ZBAvalable.Get() == 1) {
            _textItem2.text = "Avaiable";
            _textItem2.color = Color.green;
        } else {
            _textItem2.text = "" + AllGame.current._CountStartZombie.Get() * AllGame.current._MoneyX2Zombie.Get();
            if (AllGame.current._CountStartZombie.Get() * AllGame.current._MoneyX2Zombie.Get() > AllGame.current._Allgold.Get())
                _textItem2.color = Color.red;
        }
        #endregion

    }
}
