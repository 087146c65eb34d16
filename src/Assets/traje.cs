/*
 * Slides a marker (imgtra) left as the player moves and saves its x in "traj", so Start puts it
 * back there. Marker triggers with "chartraj" objects raise the stage count in "trajindice".
 * Update reads that count to size imgtitre from the pos table. At 17 the count sets "theend",
 * after which the marker slides right toward 1600 and the count resets. rep sets replay, which
 * keeps the saved position at 1600.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class traje : MonoBehaviour
{
	public Image imgtra;
	public Image imgtitre;
	GameObject playergame;
	bool firstshoot;
	float speed;
	bool replay;
	float[] pos = new float[17];
	public int i;
	public int n;
	
	
	
	public virtual void Start ()
	{
		playergame = GameObject.FindGameObjectWithTag("player");
		Vector2 startpos = imgtra.rectTransform.anchoredPosition;
		startpos.x = PlayerPrefs.GetFloat("traj");
		imgtra.rectTransform.anchoredPosition = startpos;
		replay = false;
	}
	
	public virtual void Update ()
	{
		// Widths for counts 1 to 17; count i uses pos[i-1], so a count of 5 gives width 43.5.
		pos = new float[]{10,20,30,37,43.5f,52,57,67,78,86,94,98,107,116,128,138,150};
		// Reads firstshoot from touchcontroller if the player has one, otherwise from
		// webcontroller.
		if (playergame.GetComponent<touchcontroller>())
		{
			firstshoot = playergame.GetComponent<touchcontroller>().firstshoot;
		}
		else
		{
			firstshoot = playergame.GetComponent<webcontroller>().firstshoot;
		}
		speed = playergame.GetComponent<player>().speedf;
		// Above 1 hides the panel and title; above 0 up to 1 shows them; 0 or less leaves them as
		// they are.
		if (PlayerPrefs.GetFloat("idletext") > 1)
		{
			imgtra.gameObject.transform.parent.gameObject.GetComponent<Image>().enabled = false;
			imgtitre.enabled = false;
		}
		if (PlayerPrefs.GetFloat("idletext") <= 1 && PlayerPrefs.GetFloat("idletext") > 0)
		{
			imgtra.gameObject.transform.parent.gameObject.GetComponent<Image>().enabled = true;
			imgtitre.enabled = true;
		}
		if (replay)
		{
			PlayerPrefs.SetFloat("traj",1600f);
		}
		if ((!replay && firstshoot) && speed > 0f)
		{
			if (imgtra.rectTransform.anchoredPosition.x > -64f && PlayerPrefs.GetInt("theend") == 0)
			{
				// Moves left at speed/6 per second until x passes -64, only before "theend".
				imgtra.rectTransform.anchoredPosition = imgtra.rectTransform.anchoredPosition - new Vector2((speed / 6) * Time.deltaTime,0f);
				PlayerPrefs.SetFloat("traj",imgtra.rectTransform.anchoredPosition.x);
			}
		}
		// After "theend" the marker moves right at 3/4 speed while the saved position stays 1600
		// and the count is set to 0.
		if (imgtra.rectTransform.anchoredPosition.x < 1600f && PlayerPrefs.GetInt("theend") == 1)
		{
			imgtra.rectTransform.anchoredPosition = imgtra.rectTransform.anchoredPosition + new Vector2(3 * (speed / 4) * Time.deltaTime,0f);
			PlayerPrefs.SetFloat("traj",1600f);
			i = 0;
			PlayerPrefs.SetInt("trajindice",0);
		}
		// The saved count overrides i every frame, so the trigger's PlayerPrefs write is what
		// carries.
		i = PlayerPrefs.GetInt("trajindice");
		if (i <= 0)
		{
			Vector2 titresize = imgtitre.rectTransform.sizeDelta;
			titresize.x = 0;
			imgtitre.rectTransform.sizeDelta = titresize;
		}
		if (i == 17)
		{
			PlayerPrefs.SetInt("theend",1);
		}
		// Only j == i-1 sets a width, so a count above 17 leaves the width as it was.
		for (int j = 0; j < 17; ++j)
		{
			if (j == (i - 1))
			{
				Vector2 titresizej = imgtitre.rectTransform.sizeDelta;
				titresizej.x = pos[j];
				imgtitre.rectTransform.sizeDelta = titresizej;
			}
		}
	}
	
	public virtual void OnTriggerEnter2D (Collider2D other)
	{
		// n makes one overlap count once until the exit resets it; the stage is tinted red when
		// counted.
		if ((other.tag == "chartraj") && n == 0)
		{
			other.gameObject.GetComponent<Image>().color = Color.red;
			i += 1;
			PlayerPrefs.SetInt("trajindice",i);
			n = 1;
		}
	}
	
	public virtual void OnTriggerExit2D (Collider2D other)
	{
		if (other.tag == "chartraj")
		{
			n = 0;
		}
	}
	
	public virtual void rep ()
	{
		replay = true;
	}
}
