/*
 * Copies the "vibration" PlayerPrefs string into vibrate each frame; other values leave vibrate
 * unchanged.
 */
using UnityEngine;

[System.Serializable]
public class vibration : MonoBehaviour
{
	public bool vibrate;
	
	
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		if (PlayerPrefs.GetString("vibration") == "false")
		{
			vibrate = false;
		}
		if (PlayerPrefs.GetString("vibration") == "true")
		{
			vibrate = true;
		}
	}
}
