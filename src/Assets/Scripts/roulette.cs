/*
 * Roulette pickup: on the player's first entry while the pref still reads "false", it hides itself
 * and plays its clip unless the sound manager is muted. It destroys itself one second after the
 * player leaves.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable()]
public class roulette : MonoBehaviour
{
	public AudioClip sound;
	private bool touched = false;
	private GameObject soundmanager;
	private AudioSource source;

	public virtual void Start()
	{
		source = (AudioSource)gameObject.GetComponent("AudioSource");
	}

	public virtual void Update()
	{
		soundmanager = GameObject.FindGameObjectWithTag("sound");
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		int volume = 1;
		if (other.transform.tag == "player" && PlayerPrefs.GetString("roulette") == "false")
		{
			transform.renderer.enabled = false;
			touched = true;
			if (!soundmanager.GetComponent<sound>().mute)
			{
				source.PlayOneShot(sound, volume);
			}
		}
	}

	/// <summary>
	/// Returning IEnumerator makes Unity run this as a coroutine, so the wait delays only this
	/// object's removal.
	/// </summary>
	public virtual IEnumerator OnTriggerExit(Collider other)
	{
		if (other.transform.tag == "player" && touched)
		{
			yield return new WaitForSeconds(1);
			Destroy(gameObject);
		}
	}
}
