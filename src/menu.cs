/*
 * Drives the main menu: it switches between the main, options, instructions and shop panels, keeps
 * the language in sync with the flag images, and starts the game scene behind a progress bar. It
 * also runs the life-regeneration countdown. Start resets the menu, sets timeScale to 2 and calls
 * lifeinit when lives are below 4; each Update then refreshes the language, the bar, the timer
 * visibility and the countdown. The countdown is shared with intro through PlayerPrefs keys such
 * as diff, diffwait, howsecf and howminf.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[Serializable]
public class menu : MonoBehaviour
{
    public string scene;
    public GameObject mainmenu;
    public GameObject option;
    public GameObject instructionsang;
    public GameObject instructionsfr;
    GameObject instructions;
    public GameObject shop;
    public GameObject timer;
    public Image ang;
    public Image fr;
    public Image bar;
    /// <summary>
    /// When set in the inspector, Start deletes every PlayerPrefs key before anything is read.
    /// </summary>
    public bool resetall;
    AsyncOperation async;
    /// <summary>
    /// Seconds left in the current minute of the countdown, as a float; howsec holds its integer
    /// part.
    /// </summary>
    public float counter = 0;
    public int diff = 0;
    public int howsec = 0;
    public int howmin = 0;
    public int numlife = 0;
    /// <summary>
    /// 0 while a countdown is running, then set to 1 once a life is granted, so the grant happens
    /// only once per cycle.
    /// </summary>
    int n = 1;
    int p = 0;
    public Text textlife;
    public Text textcounter;
    
    public virtual void Start()
    {
        mainmenu.SetActive(true);
        option.SetActive(false);
        instructionsang.SetActive(false);
        instructionsfr.SetActive(false);
        this.shop.SetActive(false);
        if (resetall)
            PlayerPrefs.DeleteAll();
        if (PlayerPrefs.GetInt("language") == 0)
        {
            ang.enabled = true;
            fr.enabled = false;
        }

        if (PlayerPrefs.GetInt("language") == 1)
        {
            fr.enabled = true;
            ang.enabled = false;
        }

        bar.rectTransform.sizeDelta = new Vector2(0, 20);
        // Time.deltaTime and Time.time now run at twice real speed; lifeapply halves deltaTime to
        // compensate.
        Time.timeScale = 2;
        if (PlayerPrefs.GetInt("life") < 4)
            lifeinit();
        playreset();
    }
    
    public virtual void Update()
    {
        chooselanguage();
        if (PlayerPrefs.GetInt("language") == 0)
            instructions = instructionsang;
        if (PlayerPrefs.GetInt("language") == 1)
            instructions = instructionsfr;
        if (async != null)
            bar.rectTransform.sizeDelta = new Vector2(400 * async.progress, 20);
        timerview();
        lifeapply();
    }
    
    public virtual IEnumerator loadlevelwait()
    {
        if (async != null)
        {
            while (!async.isDone)
            {
                yield return async;
            }
        }
    }
    
    public virtual void playreset()
    {
        if (PlayerPrefs.GetFloat("idletext") <= 1 && PlayerPrefs.GetInt("forceplusnumber") <= 0)
            PlayerPrefs.SetInt("forceplusnumber", 1);
        PlayerPrefs.SetFloat("traj", 1600);
        PlayerPrefs.DeleteKey("trajindice");
        PlayerPrefs.DeleteKey("score");
        PlayerPrefs.DeleteKey("sc");
    }
    
    public virtual void play()
    {
        // Nothing happens with zero lives, and this method does not itself spend a life.
        if (PlayerPrefs.GetInt("life") > 0)
        {
            async = Application.LoadLevelAsync(scene);
            StartCoroutine(loadlevelwait());
            PlayerPrefs.SetFloat("adcharge", 180);
            PlayerPrefs.SetFloat("traj", 1600);
            PlayerPrefs.DeleteKey("trajindice");
            PlayerPrefs.SetString("roulette", "false");
        }
    }
    
    public virtual void options()
    {
        mainmenu.SetActive(false);
        option.SetActive(true);
    }
    
    public virtual void optionclose()
    {
        mainmenu.SetActive(true);
        option.SetActive(false);
    }
    
    public virtual void instruction()
    {
        mainmenu.SetActive(false);
        instructions.SetActive(true);
    }
    
    public virtual void instructionclose()
    {
        mainmenu.SetActive(true);
        instructions.SetActive(false);
    }
    
    public virtual void shopopen()
    {
        mainmenu.SetActive(false);
        this.shop.SetActive(true);
    }
    
    public virtual void shopclose()
    {
        mainmenu.SetActive(true);
        this.shop.SetActive(false);
    }
    
    public virtual void timerview()
    {
        if (mainmenu.activeSelf || this.shop.activeSelf)
            timer.SetActive(true);
        if (!mainmenu.activeSelf && !this.shop.activeSelf)
            timer.SetActive(false);
    }
    
    public virtual void quit()
    {
        Application.Quit();
    }
    
    /// <summary>
    /// The language is taken from whether the ang image is enabled, which onofflangue.langueapply
    /// switches.
    /// </summary>
    public virtual void chooselanguage()
    {
        if (ang.enabled)
            PlayerPrefs.SetInt("language", 0);
        if (!ang.enabled)
            PlayerPrefs.SetInt("language", 1);
    }
    
    /// <summary>
    /// Restores the countdown according to diffwait. A value of 2 starts a fresh 2:60 cycle, 1
    /// resumes the howsecf and howminf values saved by lifeapply, and 0 applies the diff that intro
    /// computed from time away.
    /// </summary>
    public virtual void lifeinit()
    {
        diff = PlayerPrefs.GetInt("diff");
        if (PlayerPrefs.GetInt("diffwait") == 2)
        {
            howsec = 60;
            howmin = 2;
            counter = howsec;
        }

        if (PlayerPrefs.GetInt("diffwait") == 1)
        {
            howsec = PlayerPrefs.GetInt("howsecf");
            howmin = PlayerPrefs.GetInt("howminf");
            counter = howsec;
        }

        if (PlayerPrefs.GetInt("diffwait") == 0)
        {
            // Each full 180 s grants a life. For example, diff 220 gives numlife 1, leaves 40 s
            // used, and shows 140 s left as 2 min 20 s.
            if (diff >= 180)
            {
                numlife = diff / 180;
                if (PlayerPrefs.GetInt("life") + numlife <= 5)
                    PlayerPrefs.SetInt("life", PlayerPrefs.GetInt("life") + numlife);
                // This test reads the life already updated above, so life 3 with numlife 2 first
                // becomes 5 and is then set back to 4.
                if (PlayerPrefs.GetInt("life") + numlife > 5)
                    PlayerPrefs.SetInt("life", 4);
                diff -= 180 * numlife;
                howmin = (180 - diff) / 60;
                howsec = (180 - diff) % 60;
            }

            if (diff < 180)
            {
                howmin = (180 - diff) / 60;
                howsec = (180 - diff) % 60;
            }

            PlayerPrefs.SetInt("howsec", howsec);
            PlayerPrefs.SetInt("howmin", howmin);
            counter = howsec;
        }

        if (Time.time >= 2)
            p = 0;
    }
    
    public virtual void lifeapply()
    {
        // After the first second, or in level 2, later lifeinit calls resume the saved countdown
        // instead of reapplying diff.
        if (Time.time >= 1 || Application.loadedLevel == 2)
            PlayerPrefs.SetInt("diffwait", 1);
        if (counter >= 0)
        {
            // Only the menu level advances the timer: 0.5 × deltaTime at timeScale 2 equals one
            // real second per second.
            if (Application.loadedLevel == 1)
                counter -= 0.5f * Time.deltaTime;
        }

        if (counter >= 0)
        {
            howsec = (int) counter;
            PlayerPrefs.SetInt("howsec", howsec);
        }

        // Saved every frame so that intro and lifeinit can resume from the exact remaining time.
        PlayerPrefs.SetInt("howsecf", howsec);
        PlayerPrefs.SetInt("howminf", howmin);
        if (counter < 0 && howmin >= 0)
        {
            howmin--;
            PlayerPrefs.SetInt("howmin", howmin);
            counter = 60;
        }

        if (howmin != -1)
        {
            if (counter > 0)
                n = 0;
        }

        // howmin reaches -1 in the frame when counter drops below 0 at minute 0. howsec still
        // holds 0 from the previous frame, so a life is added, and the next block starts a new
        // 2:60 cycle if lives are still below 4.
        if (howmin == -1)
        {
            if (PlayerPrefs.GetInt("life") < 4)
            {
                if (howsec == 0 && n == 0)
                {
                    PlayerPrefs.SetInt("life", PlayerPrefs.GetInt("life") + 1);
                    n = 1;
                }
            }
        }

        if (howmin < 0)
        {
            if (PlayerPrefs.GetInt("life") < 4)
            {
                howsec = 60;
                howmin = 2;
                PlayerPrefs.SetInt("howsec", howsec);
                PlayerPrefs.SetInt("howmin", howmin);
            }
        }

        if (PlayerPrefs.GetInt("life") >= 4)
        {
            howsec = 0;
            howmin = 0;
        }

        if (howsec >= 10)
            textcounter.text = "0" + howmin + " : " + howsec;
        // Pads single-digit seconds: howmin 1 and howsec 5 give 01 : 05.
        if (howsec < 10)
            textcounter.text = "0" + howmin + " : 0" + howsec;
        textlife.text = string.Empty + PlayerPrefs.GetInt("life");
    }

}
