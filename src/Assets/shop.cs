/*
 * Lets the player queue purchases of lives, force-plus and score multiplier, then commit them with
 * pay. Queued costs are held in the "coinsshop" PlayerPrefs key, apart from "coins". Each plus
 * method reserves its price only if the unreserved coins (coins - coinsshop) cover it. Each minus
 * method releases a reservation. pay takes the reserved total from coins and folds the queued
 * counts into their saved keys. Every button method reads soundmanager, which only Update fills
 * in, so Update must run before any purchase.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class shop : MonoBehaviour
{
	public Text coinsnumber;
	public Text coinsshopnumber;
	public Text ilifetext;
	public Text iforceplustext;
	public Text imultipliertext;
	public int coins;
	public int coinsshop;
	public int ilife;
	public int iforceplus;
	public int imultiplier = 1;
	public AudioClip sound;
	public AudioClip soundclick;
	/// <summary>
	/// Volume scale passed to PlayOneShot; 1 plays the clip at full volume.
	/// </summary>
	int vol = 1;
	GameObject soundmanager;
	AudioSource source;
	
	
	
	public virtual void Start ()
	{
		source = (AudioSource)this.gameObject.GetComponent("AudioSource");
		vol = 1;
	}
	
	public virtual void Update ()
	{
		// Looked up again every frame; the button methods call GetComponent on it directly.
		soundmanager = GameObject.FindGameObjectWithTag("sound");
		coins = PlayerPrefs.GetInt("coins");
		coinsshop = PlayerPrefs.GetInt("coinsshop");
		coinsnumber.text = (string.Empty + coins);
		coinsshopnumber.text = (string.Empty + coinsshop);
		ilifetext.text = (string.Empty + ilife);
		iforceplustext.text = (string.Empty + iforceplus);
		// imultiplier starts at 1, meaning nothing bought, so the display shows purchases only: a
		// value of 3 shows 2.
		imultipliertext.text = (string.Empty + (imultiplier-1));
		// Mathf.Clamp works on floats, so each count goes through float and back to int.
		ilife = System.Convert.ToInt32(Mathf.Clamp(ilife,0f,Mathf.Infinity));
		iforceplus = System.Convert.ToInt32(Mathf.Clamp(iforceplus,0f,Mathf.Infinity));
		imultiplier = System.Convert.ToInt32(Mathf.Clamp(imultiplier,0f,Mathf.Infinity));
	}
	
	public virtual void paypluslife (int price)
	{
		coins = PlayerPrefs.GetInt("coins");
		coinsshop = PlayerPrefs.GetInt("coinsshop");
		// With coins 100, coinsshop 60 and price 50, the unreserved 40 is below 50, so nothing is
		// reserved. The life cap checks the saved "life" value, not the queued ilife.
		if (((coins >= price) && ((coins - coinsshop) >= price)) && (PlayerPrefs.GetInt("life") < 4))
		{
			coinsshop += price;
			PlayerPrefs.SetInt("coinsshop",coinsshop);
			ilife += 1;
		}
		if (!soundmanager.GetComponent<sound>().mute)
		{
			source.PlayOneShot(soundclick,vol);
		}
	}
	
	public virtual void paymoinlife (int price)
	{
		coinsshop = PlayerPrefs.GetInt("coinsshop");
		// Refunds one queued life; when nothing is reserved or ilife is 0, nothing changes.
		if (((coinsshop >= price) && (coinsshop > 0)) && (ilife > 0))
		{
			coinsshop -= price;
			PlayerPrefs.SetInt("coinsshop",coinsshop);
			ilife -= 1;
		}
		if (!soundmanager.GetComponent<sound>().mute)
		{
			source.PlayOneShot(soundclick,vol);
		}
	}
	
	public virtual void payplusforceplus (int price)
	{
		coins = PlayerPrefs.GetInt("coins");
		coinsshop = PlayerPrefs.GetInt("coinsshop");
		if ((coins >= price) && ((coins - coinsshop) >= price))
		{
			coinsshop += price;
			PlayerPrefs.SetInt("coinsshop",coinsshop);
			iforceplus += 1;
		}
		if (!soundmanager.GetComponent<sound>().mute)
		{
			source.PlayOneShot(soundclick,vol);
		}
	}
	
	public virtual void paymoinforceplus (int price)
	{
		coinsshop = PlayerPrefs.GetInt("coinsshop");
		if (((coinsshop >= price) && (coinsshop > 0)) && (iforceplus > 0))
		{
			coinsshop -= price;
			PlayerPrefs.SetInt("coinsshop",coinsshop);
			iforceplus -= 1;
		}
		if (!soundmanager.GetComponent<sound>().mute)
		{
			source.PlayOneShot(soundclick,vol);
		}
	}
	
	public virtual void payplusscoremultiplier (int price)
	{
		coins = PlayerPrefs.GetInt("coins");
		coinsshop = PlayerPrefs.GetInt("coinsshop");
		if ((coins >= price) && ((coins - coinsshop) >= price))
		{
			coinsshop += price;
			PlayerPrefs.SetInt("coinsshop",coinsshop);
			imultiplier += 1;
		}
		if (!soundmanager.GetComponent<sound>().mute)
		{
			source.PlayOneShot(soundclick,vol);
		}
	}
	
	public virtual void paymoinscoremultiplier (int price)
	{
		coinsshop = PlayerPrefs.GetInt("coinsshop");
		// The multiplier's floor is 1, not 0, matching its starting value.
		if (((coinsshop >= price) && (coinsshop > 0)) && (imultiplier > 1))
		{
			coinsshop -= price;
			PlayerPrefs.SetInt("coinsshop",coinsshop);
			imultiplier -= 1;
		}
		if (!soundmanager.GetComponent<sound>().mute)
		{
			source.PlayOneShot(soundclick,vol);
		}
	}
	
	public virtual void pay ()
	{
		coins = PlayerPrefs.GetInt("coins");
		coinsshop = PlayerPrefs.GetInt("coinsshop");
		// When nothing is reserved or coins fall short, nothing changes and no sound plays.
		if ((coins >= coinsshop) && (coinsshop > 0))
		{
			coins -= coinsshop;
			PlayerPrefs.SetInt("coins",coins);
			PlayerPrefs.SetInt("coinsshop",0);
			if (ilife > 0)
			{
				// Queued lives are added to the saved total, then the queue count returns to 0.
				ilife += PlayerPrefs.GetInt("life");
				PlayerPrefs.SetInt("life",ilife);
				ilife = 0;
			}
			if (iforceplus > 0)
			{
				iforceplus += PlayerPrefs.GetInt("forceplusnumber");
				PlayerPrefs.SetInt("forceplusnumber",iforceplus);
				iforceplus = 0;
			}
			if (imultiplier > 1)
			{
				// The saved highscore is multiplied, not added to: a multiplier of 3 and a
				// highscore of 200 store 600.
				imultiplier *= PlayerPrefs.GetInt("highscore");
				PlayerPrefs.SetInt("highscore",imultiplier);
				imultiplier = 1;
			}
			if (!soundmanager.GetComponent<sound>().mute)
			{
				source.PlayOneShot(sound,vol);
			}
		}
	}
}
