/*
 * Mouse version of the shot controller. A left click fires the opening shot. Holding the right
 * button drains charge as the second force. yes stays set every frame the button is held with
 * charge left, and draining happens in that same branch. The applyshoot and secondforce messages
 * are sent every frame, as with touch.
 */
using UnityEngine;

[System.Serializable]
public class webcontroller : MonoBehaviour
{
	public GameObject cam;
	public bool yes;
	float yest;
	public float timewait = 2f;
	public float charge = 90f;
	public bool cancharge;
	bool shoot;
	float shoott;
	public bool firstshoot;
	bool canbegin;
	bool candosecondforce;
	bool forceplus;
	public float shootwait = 1;
	Animation anim;
	
	
	
	public virtual void Start ()
	{
		anim = GetComponent<Animation>();
	}
	
	public virtual void Update ()
	{
		forceplus = gameObject.GetComponent<player>().forceplus;
		canbegin = gameObject.GetComponent<player>().canbegin;
		candosecondforce = gameObject.GetComponent<player>().candosecondforce;
		if (!shoot)
		{
			shoott = Time.time;
		}
		if (shoot && (Time.time >= (shoott+ shootwait)))
		{
			shoot = false;
		}
		// The opening shot needs the player's canbegin and a cam offset.x of at most 8.
		if ((Input.GetMouseButtonDown(0) && !firstshoot) && (canbegin && cam.GetComponent<cam>().offset.x <= 8f))
		{
			firstshoot = true;
			shoot = true;
		}
		charge = Mathf.Clamp(charge,0f,90f);
		// Drains at 45/timewait per second; with timewait 2 a full 90 lasts 4 seconds of holding.
		if ((((Input.GetMouseButton(1) && charge > 0f) && (!forceplus && candosecondforce)) && !anim.IsPlaying("roulette")))
		{
			yes = true;
			charge -= (45f / timewait) * Time.deltaTime;
		}
		else
		{
			yes = false;
		}
		if (charge <= 0f)
		{
			yes = false;
		}
		if (yes)
		{
			yest = Time.time;
			cancharge = false;
		}
		// After one second released, charge regains 4 per second, so refilling from empty takes
		// 22.5 seconds.
		if (!yes && (Time.time >= (yest + 1)))
		{
			charge += 4 * Time.deltaTime;
			cancharge = true;
		}
		gameObject.SendMessage("applyshoot",shoot,SendMessageOptions.DontRequireReceiver);
		gameObject.SendMessage("secondforce",yes,SendMessageOptions.DontRequireReceiver);
	}
}
