/*
 * Keeps one looping music track per game state by adding AudioSource components to this object and
 * destroying the others. The menu clip plays in level 1; in levels 2 and 3, the intro clip plays
 * before the player's first shot, the play clip after it while theend is 0, and the end clip once
 * theend is 1. The flags m, p, n and o let each track be created only once while its state lasts,
 * and they are cleared when the state changes. Pausing sets the active gameplay track to volume 0,
 * and a stored music value of false mutes each new track.
 */
using System;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class music : MonoBehaviour
{
    public AudioClip audiomenu;
    public AudioClip audiointro;
    public AudioClip audioplay;
    public AudioClip audioend;
    AudioSource soundmenu;
    AudioSource soundintro;
    AudioSource soundplay;
    AudioSource soundend;
    GameObject playergame;
    bool firstshoot;
    bool pause;
    int m;
    int n = 0;
    int p = 0;
    int o = 0;
    
    public virtual void Start()
    {
        // The AudioSource already on this object starts muted and becomes soundmenu; the mute
        // checks at the end of Update act on whichever AudioSource GetComponent returns.
        this.gameObject.GetComponent<AudioSource>().mute = true;
        soundmenu = this.gameObject.GetComponent<AudioSource>();
        n = 0;
        p = 0;
    }
    
    public virtual void Update()
    {
        playergame = GameObject.FindGameObjectWithTag("player");
        if (Application.loadedLevel == 1)
        {
            if (soundintro != null)
                Destroy(soundintro);
            if (soundplay != null)
                Destroy(soundplay);
            if (soundend != null)
                Destroy(soundend);
            if (m == 0)
            {
                // A new menu source is added only after the previous one was destroyed in level 2
                // or 3, because Unity's bool test treats a destroyed component as false.
                if (!soundmenu)
                {
                    soundmenu = this.gameObject.AddComponent<AudioSource>();
                    soundmenu.clip = audiomenu;
                    soundmenu.loop = true;
                    if (PlayerPrefs.GetString("music") == "false")
                        soundmenu.mute = true;
                    soundmenu.Play();
                    m = 1;
                }
            }

            n = 0;
            p = 0;
            o = 0;
        }

        if (Application.loadedLevel == 2 || Application.loadedLevel == 3)
        {
            pause = playergame.GetComponent<player>().pause;
            // firstshoot comes from touchcontroller when the player has one, otherwise from
            // webcontroller.
            if (playergame.GetComponent<touchcontroller>())
                firstshoot = playergame.GetComponent<touchcontroller>().firstshoot;
            else
                firstshoot = playergame.GetComponent<webcontroller>().firstshoot;
            m = 0;
            // Before the first shot, the menu and play tracks are removed and the intro track is
            // started once, guarded by p.
            if (!firstshoot)
            {
                Destroy(soundmenu);
                n = 0;
                if (soundplay != null)
                    Destroy(soundplay);
                if (p == 0)
                {
                    soundintro = this.gameObject.AddComponent<AudioSource>();
                    soundintro.clip = audiointro;
                    soundintro.loop = true;
                    if (PlayerPrefs.GetString("music") == "false")
                        soundintro.mute = true;
                    soundintro.Play();
                    p = 1;
                }

                if (pause)
                    soundintro.volume = 0;
                if (!pause)
                    soundintro.volume = 1;
            }

            if (firstshoot && PlayerPrefs.GetInt("theend") == 0)
            {
                Destroy(soundintro);
                p = 0;
                if (n == 0)
                {
                    soundplay = this.gameObject.AddComponent<AudioSource>();
                    soundplay.clip = audioplay;
                    soundplay.loop = true;
                    if (PlayerPrefs.GetString("music") == "false")
                        soundplay.mute = true;
                    soundplay.Play();
                    n = 1;
                }

                if (pause)
                    soundplay.volume = 0;
                if (!pause)
                    soundplay.volume = 1;
            }

            if (PlayerPrefs.GetInt("theend") == 0)
            {
                o = 0;
                if (soundend != null)
                    Destroy(soundend);
            }

            if (PlayerPrefs.GetInt("theend") == 1)
            {
                // The end state destroys the play track and clears p and n, so the intro or play
                // track can start again if theend returns to 0.
                Destroy(soundplay);
                p = 0;
                n = 0;
                if (o == 0)
                {
                    soundend = this.gameObject.AddComponent<AudioSource>();
                    soundend.clip = audioend;
                    soundend.loop = true;
                    if (PlayerPrefs.GetString("music") == "false")
                        soundend.mute = true;
                    soundend.Play();
                    o = 1;
                }

                if (pause)
                    soundend.volume = 0;
                if (!pause)
                    soundend.volume = 1;
            }
        }

        if (PlayerPrefs.GetString("music") == "false")
            this.gameObject.GetComponent<AudioSource>().mute = true;
        if (PlayerPrefs.GetString("music") == "true")
            this.gameObject.GetComponent<AudioSource>().mute = false;
        // GetString returns an empty string for a missing key, so music counts as on until the
        // setting is first stored.
        if (PlayerPrefs.GetString("music") == string.Empty)
            this.gameObject.GetComponent<AudioSource>().mute = false;
    }

}
