/*
 * A vibration on/off button where click true means vibration is on, the opposite sense to
 * onoffsound. Start copies click from the vibrate field of the object tagged vibration, and
 * onoffapply only flips it. applyvibrationonoff writes the current value back to that component
 * and to PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[Serializable]
public class onoffvibration : MonoBehaviour
{
    public Sprite spriteyes;
    public Sprite spriteno;
    public bool click;
    GameObject vibration;
    Button button;

    public onoffvibration()
    {
        click = true;
    }
    
    public virtual void Start()
    {
        button = this.gameObject.GetComponent<Button>();
        // Start expects an object tagged vibration that carries a vibration component.
        this.vibration = GameObject.FindGameObjectWithTag("vibration");
        if (this.vibration.GetComponent<vibration>().vibrate)
            click = true;
        else
            click = false;
    }
    
    public virtual void Update()
    {
        this.vibration = GameObject.FindGameObjectWithTag("vibration");
        if (!click)
            button.image.overrideSprite = spriteno;
        else
            button.image.overrideSprite = spriteyes;
    }
    
    public virtual void onoffapply()
    {
        click = !click;
    }
    
    public virtual void applyvibrationonoff()
    {
        // Skipped when no object tagged vibration is found.
        if (this.vibration)
        {
            if (click)
            {
                this.vibration.GetComponent<vibration>().vibrate = true;
                PlayerPrefs.SetString("vibration", "true");
            }

            if (!click)
            {
                this.vibration.GetComponent<vibration>().vibrate = false;
                PlayerPrefs.SetString("vibration", "false");
            }
        }
    }
}
