/*
 * Writes the current date and time to PlayerPrefs every frame, so the stored values mark when this
 * object last ran; intro.loadtime reads the same keys back to measure the time spent away.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class lifetimer : MonoBehaviour
{

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        savetime();
    }

    public virtual void savetime()
    {
        PlayerPrefs.SetInt("year", System.DateTime.Now.Year);
        PlayerPrefs.SetInt("mounth", System.DateTime.Now.Month);
        PlayerPrefs.SetInt("day", System.DateTime.Now.Day);
        PlayerPrefs.SetInt("hour", System.DateTime.Now.Hour);
        PlayerPrefs.SetInt("minute", System.DateTime.Now.Minute);
        PlayerPrefs.SetInt("second", System.DateTime.Now.Second);
    }

}
