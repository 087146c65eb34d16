/*
 * Runs a timed splash sequence, then loads the main menu, while keeping the life countdown in
 * PlayerPrefs current. Start fetches the five Animators and clears their flags. Each Update
 * compares Time.time with offsets from wait and steps the images through their animations. Every
 * frame it also reloads the clock that lifetimer stored and turns the time away into lives or
 * remaining seconds for menu.lifeinit.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[Serializable]
public class intro : MonoBehaviour
{
    public AudioClip sound;
    public Image im1;
    public Image im2;
    public Image im3;
    public Image im4;
    public Image im5;
    Animator anim1;
    Animator anim2;
    Animator anim3;
    Animator anim4;
    Animator anim5;
    AudioSource source;
    /// <summary>
    /// Base offset in seconds. Time.time counts from the start of the game, not of this scene, so
    /// every threshold below is measured from game start.
    /// </summary>
    float wait = 1;
    /// <summary>
    /// Stays 0 until the sound and images fire at wait + 0.6, so PlayOneShot runs only once.
    /// </summary>
    int n;
    int year;
    int mounth;
    int day;
    int hour;
    int minute;
    int second;
    
    public virtual void Start()
    {
        source = (AudioSource) this.gameObject.GetComponent("AudioSource");
        anim1 = (Animator) im1.GetComponent("Animator");
        anim2 = (Animator) im2.GetComponent("Animator");
        anim3 = (Animator) im3.GetComponent("Animator");
        anim4 = (Animator) im4.GetComponent("Animator");
        anim5 = (Animator) im5.GetComponent("Animator");
        anim1.SetBool("active", false);
        anim2.SetBool("active", false);
        anim3.SetBool("active", false);
        anim4.SetBool("active", false);
        anim5.SetBool("active", false);
        anim1.SetBool("end", false);
        anim2.SetBool("end", false);
        anim3.SetBool("end", false);
        anim4.SetBool("end", false);
    }
    
    public virtual void Update()
    {
        if (Time.time >= wait + 0.6f)
        {
            if (n == 0)
            {
                source.PlayOneShot(this.sound, 1);
                im1.enabled = true;
                im2.enabled = true;
                im3.enabled = true;
                im4.enabled = true;
                im5.enabled = true;
                n = 1;
            }
        }

        if (Time.time >= wait + 1)
        {
            anim1.SetBool("active", true);
        }

        if (Time.time >= wait + 2)
        {
            anim2.SetBool("active", true);
        }

        if (Time.time >= wait + 3)
        {
            anim3.SetBool("active", true);
        }

        if (Time.time >= wait + 4)
        {
            anim4.SetBool("active", true);
        }

        if (Time.time >= wait + 5.3f)
        {
            anim5.SetBool("active", true);
        }

        // From wait + 6.2, the first four images get their end flag; anim5 is not given one here.
        if (Time.time >= wait + 6.2f)
        {
            anim1.SetBool("end", true);
            anim2.SetBool("end", true);
            anim3.SetBool("end", true);
            anim4.SetBool("end", true);
        }

        if (Time.time >= wait + 11)
        {
            Application.LoadLevel("mainmenu");
        }

        loadtime();
        lifeapply();
    }
    
    public virtual void loadtime()
    {
        year = PlayerPrefs.GetInt("year");
        mounth = PlayerPrefs.GetInt("mounth");
        day = PlayerPrefs.GetInt("day");
        hour = PlayerPrefs.GetInt("hour");
        minute = PlayerPrefs.GetInt("minute");
        second = PlayerPrefs.GetInt("second");
    }
    
    public virtual void lifeapply()
    {
        int howsec;
        int howmin;
        // Marks the countdown as freshly computed from elapsed time, which sends menu.lifeinit
        // into its diffwait 0 branch.
        PlayerPrefs.SetInt("diffwait", 0);
        int diff;
        // A larger year, month, day or hour than the saved one counts as a long absence and
        // refills lives to 4.
        if (System.DateTime.Now.Year > year || System.DateTime.Now.Month > mounth || System.DateTime.Now.Day > day || System.DateTime.Now.Hour > hour)
        {
            PlayerPrefs.SetInt("life", 4);
        }
        else if (PlayerPrefs.GetInt("life") < 4)
        {
            // Seconds already used of the 180-second cycle plus the seconds away. For example,
            // 1:30 left (90 used) and 2 min 10 s away gives diff = 90 + 130 = 220, so howsec is 40
            // and howmin is 3.
            diff = 180 - (PlayerPrefs.GetInt("howsecf") + PlayerPrefs.GetInt("howminf") * 60) +
                   (System.DateTime.Now.Minute - minute) * 60 + (System.DateTime.Now.Second - second);
            howsec = diff % 60;
            howmin = diff / 60 % 60;
            print(diff);
            PlayerPrefs.SetInt("diff", diff);
            PlayerPrefs.SetInt("howsec", howsec);
            PlayerPrefs.SetInt("howmin", howmin);
        }

        // GetFloat returns 0 for a missing key, so with no stored idletext, or with one above 1,
        // life is forced to 4 after the branch above.
        if (PlayerPrefs.GetFloat("idletext") == 0 || PlayerPrefs.GetFloat("idletext") > 1)
        {
            PlayerPrefs.SetInt("life", 4);
        }
    }

}
