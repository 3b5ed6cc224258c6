/*
 * Plays the game's music and sound effects from prefab objects and stays alive across scene loads.
 * Start makes five copies of each multi-play effect so an effect can overlap itself, and caches
 * the audio sources of the single effects. One flag, SoundSfx, gates the effects, and PlaySoundBG
 * copies it into SoundMusic, so the music follows the same toggle.
 */
using UnityEngine;
using System.Collections;

public class Sound : MonoBehaviour
{
    //SoundFxLoop
    public static Sound Instance { get; private set; }
    private int MAXFXLOOP;
    public static bool SoundMusic = true;
    public static bool SoundSfx = true;
    public GameObject[] SoundFXMulty;
    private GameObject[] SoundFXLoop;
    public AudioSource[] SourceFXLoop;
    //SoundFxLoop

    private AudioSource[] SourceSFX;
    public GameObject[] SoundMC;
    public GameObject[] SoundFX;
    public GameObject[] SoundBG;
    public int IndexSoundJump;

    public GameObject Right;
    public GameObject Win;
    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(transform.gameObject);
    }
    void Start()
    {
        //Load loop
        MAXFXLOOP = 5;
        // Copies are stored in blocks of five per effect: effect a fills slots a*5 to a*5+4, so
        // effect 2 uses slots 10 to 14.
        SourceFXLoop = new AudioSource[SoundFXMulty.Length * MAXFXLOOP];
        SoundFXLoop = new GameObject[SoundFXMulty.Length * MAXFXLOOP];
        int index = -1;
        for (int a = 0; a < SoundFXMulty.Length; a++)
        {
            for (int b = 0; b < MAXFXLOOP; b++)
            {
                SoundFXLoop[++index] = Instantiate(SoundFXMulty[a]) as GameObject;
                SoundFXLoop[index].transform.parent = transform;
                SourceFXLoop[index] = SoundFXLoop[index].GetComponent<AudioSource>();
            }
        }
        SourceSFX = new AudioSource[SoundFX.Length];
        for (int i = 0; i < SoundFX.Length; i++)
        {
            SourceSFX[i] = SoundFX[i].GetComponent<AudioSource>();
        }
    }

    #region Play SoundBG
    public void PlaySoundBG(int index)
    {
        SoundMusic = SoundSfx;
        if (SoundMusic)
        {
            // A track that is already playing is left alone; otherwise all music stops before this
            // track starts, so only one track plays at a time.
            if (!SoundBG[index].GetComponent<AudioSource>().isPlaying)
            {
                SoundStop();
                SoundBG[index].GetComponent<AudioSource>().Play();
            }
        }
    }
    #endregion
    #region PlaySoundFXLoop
    public void PlaySoundFXLoop(int index)
    {
        if (SoundSfx)
        {
            // Plays the first idle copy in the effect's block; when all five are busy, the call
            // does nothing.
            for (int i = index * MAXFXLOOP; i < (index + 1) * MAXFXLOOP; i++)
            {
                if (!SourceFXLoop[i].isPlaying)
                {
                    SourceFXLoop[i].Play();
                    break;
                }
            }
        }
    }
    IEnumerator PlaySoundFXLoopDelayed(int index, float time)
    {
        // The flag is tested before the wait, so turning sound off during the delay does not stop
        // the play.
        if (SoundSfx)
        {
            yield return new WaitForSeconds(time);
            for (int i = index * MAXFXLOOP; i < (index + 1) * MAXFXLOOP; i++)
            {
                if (!SourceFXLoop[i].isPlaying)
                {
                    SourceFXLoop[i].Play();
                    break;
                }
            }
        }
    }
    public void PlaySoundFXLoopDelay(int index, float time)
    {
        StartCoroutine(PlaySoundFXLoopDelayed(index, time));
    }
    #endregion
    #region PlaySoundMC
    public void PlaySoundMC(int index)
    {
        if (SoundSfx)
        {
            SoundMC[index].GetComponent<AudioSource>().Play();
        }
    }
    #endregion
    #region PlaySoundFX
    public void PlaySoundFX(int index)
    {
        if (SoundSfx)
        {
            // An effect that is already playing is not restarted.
            if (!SourceSFX[index].isPlaying)
            {
                SourceSFX[index].Play();
            }
        }
    }
    /// <summary>
    /// Stops music only; effects play to their end.
    /// </summary>
    public void SoundStop()
    {
        for (int i = 0; i < SoundBG.Length; i++)
            SoundBG[i].GetComponent<AudioSource>().Stop();
    }
    #endregion
}
