/*
 * Loads scene2 asynchronously once applyloadlevel is called, stretching the bar from 0 to 400
 * pixels wide as the load advances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[Serializable]
public class loadscene : MonoBehaviour
{
    public Image bar;
    AsyncOperation @async;
    
    public virtual void Start()
    {
        bar.rectTransform.sizeDelta = new Vector2(0, 30);
    }
    
    public virtual void Update()
    {
    }
    
    public virtual IEnumerator LoadALevel()
    {
        @async = Application.LoadLevelAsync("scene2");
        while (!@async.isDone)
        {
            yield return null;
            // The width follows progress: at 0.5 the bar is 200 pixels wide, and the height stays
            // 30.
            bar.rectTransform.sizeDelta = new Vector2(400 * @async.progress, 30);
        }
    }
    
    public virtual void applyloadlevel()
    {
        StartCoroutine(LoadALevel());
    }
}
