/*
 * Makes a sprite act as a menu or in-game button. Start turns the object's name into a numeric id,
 * and OnMouseDown runs the action for that id. Most actions set the static MainMennu.SubstateMM.
 * Others load the Main scene, pause or resume, quit, open the game link or toggle sound. The Sound
 * button's tint follows Sound.SoundSfx both at start and after each toggle.
 */
using UnityEngine;

public class IconGame : MonoBehaviour {

    /// <summary>
    /// An object whose name matches none of the checks in Start keeps the id set on it, 0 by
    /// default, and so acts as the Play button.
    /// </summary>
    public int id = 0;
    SpriteRenderer spr;
    void Start()
    {
        spr = GetComponent<SpriteRenderer>();
        //Play	 id=0
        //Shop	 id=1
        //ExitIap id=2
        //ExitIapCash id=3
        if (transform.name.CompareTo("Play") == 0) id = 0;
        if (transform.name.CompareTo("Shop") == 0) id = 1;
        if (transform.name.CompareTo("ExitIap") == 0) id = 2;
        if (transform.name.CompareTo("ExitIapCash") == 0) id = 3;
        if (transform.name.CompareTo("PauseInGame") == 0) id = 5;
        if (transform.name.CompareTo("PauseGame") == 0) id = 6;
        if (transform.name.CompareTo("NoExit") == 0) id = 7;
        if (transform.name.CompareTo("YesExit") == 0) id = 8;
        if (transform.name.CompareTo("ExitGame") == 0) id = 9;
        if (transform.name.CompareTo("Rating") == 0) id = 11;
        if (transform.name.CompareTo("Sound") == 0)
        {
            id = 12;
            if (Sound.SoundSfx == true)
            {
                spr.color = Color.white;
            }
            else
            {
                // A purple tint means sound effects are off, and white means they are on.
                spr.color = new Color32(105, 82, 180, 255);
            }
        }
        if (transform.name.CompareTo("MyAds") == 0) id = 30;
        if (transform.name.CompareTo("NoMyAds") == 0) id = 31;
    }
    void Update()
    {

    }

    /// <summary>
    /// Unity calls this when the object's collider is clicked. Every id check runs in turn, but
    /// each object has only one id.
    /// </summary>
    void OnMouseDown()
    {
        
            if (id == 0)
            {
                Application.LoadLevel("Main");
                // The state is set right after the scene load is requested, using whatever
                // AllGame.current is at that moment.
                AllGame.current._State = 1;
            }
        
        if (id == 1)
        {
            MainMennu.SubstateMM = 1;
        }
        if (id == 2)
        {
            MainMennu.SubstateMM = 0;
        }
        if (id == 3)
        {
            MainMennu.SubstateMM = 0;
        }
        if (id == 5)
        {
            // Restores normal time and hides the pause panel; this undoes id 6.
            Time.timeScale = 1;
            Resume();
        }
        if (id == 6)
        {
            AllGame.current.Pausegame = true;
            MainGame.current.PauseInGame.SetActive(true);
            // Slows game time to one thousandth of normal instead of zero, so scaled time still
            // moves very slowly while paused.
            Time.timeScale = 0.00100f;
        }
        if (id == 7)
        {
            MainMennu.SubstateMM = 0;
        }
        if (id == 8)
        {
            Application.Quit();
        }
        if (id == 9)
        {
            MainMennu.SubstateMM = 9;
        }
        if (id == 11)
        {
            Application.OpenURL(DataGame.linkGame);
        }
        if (id == 12)
        {
            // Flips the global flag, then updates the tint to match. Turning sound on plays effect
            // 0 as feedback, and turning it off stops playback.
            Sound.SoundSfx = !Sound.SoundSfx;
            if (Sound.SoundSfx == true)
            {
                spr.color = Color.white;
                Sound.Instance.PlaySoundFX(0);
            }
            else
            {
                spr.color = new Color32(105, 82, 180, 255);
                Sound.Instance.SoundStop();
            }
        }
        if (id == 30)
        {
            
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.EmpireDefence");
                MainMennu.SubstateMM = 0;
            
        }
        if (id == 31)
        {
            MainMennu.SubstateMM = 0;

        }
        // The chosen panel is shown by the menu, when there is one (the run's pause panel has none).
        if (MainMennu.current)
        {
            MainMennu.current.UpdateState();
        }
    } //void OnMouseDown()

    void Resume()
    {
        AllGame.current.Pausegame = false;
        MainGame.current.PauseInGame.SetActive(false);
    }
}
