/*
 * Language button: langueapply enables this flag image and hides the other, and
 * menu.chooselanguage turns that into the stored language. onoffapply flips click only while this
 * image is hidden.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[Serializable]
public class onofflangue : MonoBehaviour
{
    public Image thislangue;
    public Image otherlangue;
    public bool click;
    
    public virtual void Start()
    {
    }
    
    public virtual void langueapply()
    {
        thislangue.enabled = true;
        otherlangue.enabled = false;
    }
    
    public virtual void onoffapply()
    {
        if (!thislangue.enabled)
            click = !click;
    }
}
