/*
 * Shows textang when the "language" PlayerPrefs int is 0 and textfr when it is 1; other values
 * leave both as they were.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class traduction : MonoBehaviour
{
	public Text textang;
	public Text textfr;
	int language;
	
	
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		language = PlayerPrefs.GetInt("language");
		if (language == 0)
		{
			textang.enabled = true;
			textfr.enabled = false;
		}
		if (language == 1)
		{
			textang.enabled = false;
			textfr.enabled = true;
		}
	}
}
