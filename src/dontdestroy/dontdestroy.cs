/*
 * Keeps one instance alive across scene loads; any later duplicate destroys its own GameObject in
 * Awake.
 */
using UnityEngine;
using System;

[System.Serializable]
public class dontdestroy : MonoBehaviour
{

    [System.NonSerialized]
    private static dontdestroy instance; // Declare the static instance field

    public static dontdestroy GetInstance() { return instance; }

    public virtual void Awake()
    {
        // The return keeps a duplicate from replacing the stored instance or being kept across
        // loads.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(this.gameObject);
    }
}
