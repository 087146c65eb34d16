/*
 * Copies the "sound" PlayerPrefs string into mute each frame; other values leave mute unchanged.
 */
using UnityEngine;

[System.Serializable]
public class sound : MonoBehaviour
{
	public bool mute;
	
	
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		if (PlayerPrefs.GetString("sound") == "false")
		{
			mute = true;
		}
		if (PlayerPrefs.GetString("sound") == "true")
		{
			mute = false;
		}
	}
}
