/*
 * Keeps the score, lives, coins and high score in PlayerPrefs and draws them on the UI. Update
 * takes the death flag from the player and the first-shot flag from its input controller, and
 * takes score from distance travelled since scene start, added to the score banked before the last
 * death.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable()]
public class score : MonoBehaviour
{
	public Image board;
	public Text textscore;
	public Text valuescore;
	public Text valuehighscore;
	public Text scorecontinue;
	public Text scoretheend;
	public Text textlife;
	public Text textforceplusnumber;
	public int life = 3;
	public int coins;
	public int highscore;
	public int aj;
	private int sc;
	private GameObject playergame;
	private bool playerdead;
	private bool firstshoot;
	private int posinit;
	private Animator anim;
	private Animator animboard;
	private int n = 0;
	private int p = 0;

	public virtual void Start()
	{
		anim = (Animator)valuehighscore.GetComponent("Animator");
		animboard = (Animator)board.GetComponent("Animator");
		anim.SetBool("active", true);
		playergame = GameObject.FindGameObjectWithTag("player");
		highscore = PlayerPrefs.GetInt("highscore");
		aj = PlayerPrefs.GetInt("score");
		posinit = (int)(playergame.transform.position.x);
	}

	public virtual void Update()
	{
		playerdead = playergame.GetComponent<player>().dead;
		if (playergame.GetComponent<touchcontroller>())
		{
			firstshoot = playergame.GetComponent<touchcontroller>().firstshoot;
		}
		else
		{
			firstshoot = playergame.GetComponent<webcontroller>().firstshoot;
		}
		if (PlayerPrefs.GetString("roulette") == "false")
		{
			animboard.SetBool("active", false);
		}
		if (PlayerPrefs.GetString("roulette") == "true")
		{
			animboard.SetBool("active", true);
		}
		// p latches the death so a life is taken only once per death; it resets when the player is
		// alive again.
		if (playerdead && p == 0)
		{
			life--;
			PlayerPrefs.SetInt("life", life);
			sc = aj;
			if (life >= 0)
			{
				// The current score is banked as the base for the next run only while lives
				// remain.
				PlayerPrefs.SetInt("sc", sc);
			}
			PlayerPrefs.SetInt("diffwait", 2);
			p = 1;
		}
		if (!playerdead)
		{
			life = PlayerPrefs.GetInt("life");
			p = 0;
		}
		if (life > 0 && !playerdead)
		{
			sc = PlayerPrefs.GetInt("sc");
			// Score is the banked base plus a tenth of the distance travelled; with a base of 40
			// and 250 units moved, the score is 65.
			aj = (int)(sc + ((playergame.transform.position.x - posinit) / 10));
			PlayerPrefs.SetInt("score", aj);
		}
		if (!playerdead)
		{
			aj = PlayerPrefs.GetInt("score");
			highscore = PlayerPrefs.GetInt("highscore");
			// One coin is given each time the score lands on a nonzero multiple of 7. n blocks
			// repeats until the score moves off that multiple.
			if (aj % 7 == 0 && aj != 0 && n == 0)
			{
				coins = PlayerPrefs.GetInt("coins");
				coins++;
				PlayerPrefs.SetInt("coins", coins);
				n = 1;
			}
			if (aj % 7 != 0)
			{
				n = 0;
			}
		}
		if (aj > highscore)
		{
			PlayerPrefs.SetInt("highscore", aj);
			PlayerPrefs.Save();
		}
		textlife.text = string.Empty + PlayerPrefs.GetInt("life");
		scoreaffect();
		// The clamp to 0..4 runs after this frame's use of life, so it affects only what later
		// frames see.
		life = Mathf.Clamp(life, 0, 4);
	}

	public virtual void scoreaffect()
	{
		int fplusnumber = PlayerPrefs.GetInt("forceplusnumber");
		textforceplusnumber.text = string.Empty + fplusnumber;
		valuescore.text = string.Empty + aj;
		// The final-score label is filled once lives run out, otherwise the continue label.
		if (life <= 0)
		{
			scoretheend.text = string.Empty + aj;
		}
		if (life > 0)
		{
			scorecontinue.text = string.Empty + aj;
		}
		if (PlayerPrefs.GetInt("language") == 0)
		{
			textscore.text = "Your score is:";
		}
		if (PlayerPrefs.GetInt("language") == 1)
		{
			textscore.text = "Votre score est:";
		}
		valuehighscore.text = string.Empty + highscore;
	}
}
