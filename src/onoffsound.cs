/*
 * A sound on/off button whose click value means sound is off: true shows spriteyes, mutes the
 * sound manager and stores sound as false. Start derives click from the stored setting, and
 * onoffapply only flips it. applysoundonoff pushes the current value to the sound object and to
 * PlayerPrefs.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[Serializable]
public class onoffsound : MonoBehaviour
{
    public Sprite spriteyes;
    public Sprite spriteno;
    public bool click;
    GameObject sound;
    Button button;

    public onoffsound()
    {
        click = true;
    }
    
    public virtual void Start()
    {
        button = this.gameObject.GetComponent<Button>();
        this.sound = GameObject.FindGameObjectWithTag("sound");
        if (PlayerPrefs.GetString("sound") == "false")
            click = true;
        // Any value other than false, including the empty string of a missing key, starts with
        // sound on.
        if (PlayerPrefs.GetString("sound") != "false")
            click = false;
    }
    
    public virtual void Update()
    {
        this.sound = GameObject.FindGameObjectWithTag("sound");
        if (!click)
            button.image.overrideSprite = spriteno;
        else
            button.image.overrideSprite = spriteyes;
    }
    
    public virtual void onoffapply()
    {
        click = !click;
    }
    
    public virtual void applysoundonoff()
    {
        // Does nothing when no object tagged sound exists.
        if (this.sound)
        {
            if (click)
            {
                this.sound.GetComponent<sound>().mute = true;
                PlayerPrefs.SetString("sound", "false");
            }

            if (!click)
            {
                this.sound.GetComponent<sound>().mute = false;
                PlayerPrefs.SetString("sound", "true");
            }
        }
    }
}
