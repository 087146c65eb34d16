/*
 * A launch pad. When an object tagged playerjump enters its trigger and the player's forceplus is
 * false, it sets the jump flag on itself and on the player. It then plays its sound unless the
 * sound manager is muted.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class jumper : MonoBehaviour
{
    public AudioClip sound;
    bool jump;
    Animator anim;
    AudioSource source;
    GameObject playergame;
    GameObject soundmanager;
    
    public virtual void OnTriggerEnter(Collider other)
    {
        var vol = 0.7f;
        if (other.transform.tag == "playerjump" && !playergame.GetComponent<player>().forceplus)
        {
            jump = true;
            playergame.GetComponent<player>().jump = true;
            if (!soundmanager.GetComponent<sound>().mute)
                source.PlayOneShot(this.sound, vol);
        }
    }
    
    public virtual void Start()
    {
        anim = (Animator) GetComponent("Animator");
        playergame = GameObject.FindGameObjectWithTag("player");
        source = (AudioSource) this.gameObject.GetComponent("AudioSource");
    }
    
    public virtual void Update()
    {
        soundmanager = GameObject.FindGameObjectWithTag("sound");
        // Nothing here sets jump back to false, so the Animator's jump bool stays true after the
        // first hit.
        anim.SetBool("jump", jump);
    }
}
