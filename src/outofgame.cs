/*
 * A trigger volume that destroys any entering object tagged addspeed, couvercle, jump, zone push
 * or roulette, leaving every other object untouched.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class outofgame : MonoBehaviour
{
    public virtual void OnTriggerEnter(Collider other)
    {
        string tagpick = other.transform.tag;
        if (tagpick == "addspeed" || tagpick == "couvercle" || tagpick == "jump" || tagpick == "zone push" ||
            tagpick == "roulette")
        {
            Object.Destroy(other.transform.gameObject);
        }
    }
}
