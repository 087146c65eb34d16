/*
 * Shows spriteyes on this button while the player object's pause flag is set and spriteno
 * otherwise, reading the flag every frame; the click value set in the constructor is overwritten
 * on the first Update.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[Serializable]
public class onoffimage : MonoBehaviour
{
    public Sprite spriteyes;
    public Sprite spriteno;
    public bool click;
    GameObject playergame;
    Button button;

    public onoffimage()
    {
        click = true;
    }
    
    public virtual void Start()
    {
        button = this.gameObject.GetComponent<Button>();
        playergame = GameObject.FindGameObjectWithTag("player");
    }
    
    public virtual void Update()
    {
        if (playergame.GetComponent<player>().pause)
            click = true;
        else
            click = false;
        if (!click)
            button.image.overrideSprite = spriteno;
        else
            button.image.overrideSprite = spriteyes;
    }
}
