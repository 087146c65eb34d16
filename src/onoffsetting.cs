/*
 * Shows or hides a settings panel made of one image plus the sound, music and vibration buttons.
 * Start hides the panel and onoffapply flips click. While click is false, every Update enables the
 * image and both each Button and its image; while click is true, it disables them all.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[Serializable]
public class onoffsetting : MonoBehaviour
{
    public bool click;
    public Button buttonsound;
    public Button buttonmusic;
    public Button buttonvibration;
    public Image img;
    Button button;

    /// <summary>
    /// click starts true, so the panel begins closed.
    /// </summary>
    public onoffsetting()
    {
        click = true;
    }
    
    public virtual void Start()
    {
        button = this.gameObject.GetComponent<Button>();
        img.enabled = false;
        buttonmusic.enabled = false;
        buttonmusic.image.enabled = false;
        buttonsound.enabled = false;
        buttonsound.image.enabled = false;
        buttonvibration.enabled = false;
        buttonvibration.image.enabled = false;
    }
    
    public virtual void Update()
    {
        // Disabling the Button component as well as its image also stops it from taking clicks
        // while hidden.
        if (!click)
        {
            img.enabled = true;
            buttonmusic.enabled = true;
            buttonmusic.image.enabled = true;
            buttonsound.enabled = true;
            buttonsound.image.enabled = true;
            buttonvibration.enabled = true;
            buttonvibration.image.enabled = true;
        }
        else
        {
            img.enabled = false;
            buttonmusic.enabled = false;
            buttonmusic.image.enabled = false;
            buttonsound.enabled = false;
            buttonsound.image.enabled = false;
            buttonvibration.enabled = false;
            buttonvibration.image.enabled = false;
        }
    }
    
    public virtual void onoffapply()
    {
        click = !click;
    }
}
