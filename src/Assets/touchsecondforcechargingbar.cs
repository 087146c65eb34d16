/*
 * Shows the second-force charge as an Image width that starts at 90. The width grows 4 per second
 * while touchcontroller's cancharge is set and shrinks at 45/timewait while its yes is set. It
 * keeps its own charge copy instead of reading the controller's. It stops changing while the
 * player is dead.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class touchsecondforcechargingbar : MonoBehaviour
{
	Image chargesecondforce;
	float timewait;
	float charge = 90f;
	GameObject playergame;
	bool playerdead;
	
	
	
	public virtual void Start ()
	{
		playergame = GameObject.FindGameObjectWithTag("player");
		chargesecondforce = gameObject.GetComponent<Image>();
		chargesecondforce.rectTransform.sizeDelta = new Vector2(90f,20f);
	}
	
	public virtual void Update ()
	{
		playerdead = playergame.GetComponent<player>().dead;
		if (!playerdead)
		{
			secondforcechargement();
		}
	}
	
	public virtual void secondforcechargement ()
	{
		if (playergame.GetComponent<touchcontroller>().cancharge && charge < 90f)
		{
			// Width and charge change by the same amount, so the width stays equal to the bar's
			// charge.
			chargesecondforce.rectTransform.sizeDelta = chargesecondforce.rectTransform.sizeDelta + new Vector2(4 * Time.deltaTime,0f);
			charge += 4 * Time.deltaTime;
		}
		if (playergame.GetComponent<touchcontroller>().yes)
		{
			timewait = playergame.GetComponent<touchcontroller>().timewait;
			if (charge > 0f)
			{
				chargesecondforce.rectTransform.sizeDelta = chargesecondforce.rectTransform.sizeDelta - new Vector2((45f / timewait) * Time.deltaTime,0);
				charge -= (45f / timewait) * Time.deltaTime;
			}
			if (charge <= 0f)
			{
				// Snaps the width to 0 so the last step's overshoot doesn't leave it below zero.
				chargesecondforce.rectTransform.sizeDelta = new Vector2(0f,20f);
			}
		}
	}
}
