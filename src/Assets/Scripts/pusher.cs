/*
 * Plays this pusher's clip when the player enters its trigger while no boost is active, reading
 * the boost flag from the player each frame.
 */
using System;
using UnityEngine;

[Serializable()]
public class pusher : MonoBehaviour
{
	public AudioClip audiosound;
	private AudioSource sound;
	private GameObject playergame;
	private bool forceplus;

	public virtual void Start()
	{
		playergame = GameObject.FindGameObjectWithTag("player");
	}

	public virtual void Update()
	{
		forceplus = playergame.GetComponent<player>().forceplus;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.transform.tag == "player" && !forceplus)
		{
			// Each entry attaches a new AudioSource and plays it, muted when the "sound" pref is
			// the string "false".
			sound = gameObject.AddComponent<AudioSource>();
			sound.clip = audiosound;
			sound.loop = false;
			if (PlayerPrefs.GetString("sound") == "false")
			{
				sound.mute = true;
			}
			sound.Play();
		}
	}
}
