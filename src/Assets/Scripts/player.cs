/*
 * Drives the player character: each unpaused frame Update runs a fixed chain of steps that read
 * and write shared flags (idle, forceplus, touchterrain, applygravity, speeddecrese, chutte,
 * roulette) and set speed, orientation and effects. Short effects (push, addspeed, jump,
 * endcouvre, forceplus) follow one timer pattern: while the flag is off, its timestamp keeps
 * tracking Time.time, so when the flag turns on the stamp holds the start time and the effect ends
 * after a fixed delay. Trigger collisions and calls to applyshoot, secondforce and
 * applyspetialforce raise these flags. PlayerPrefs carries state across scenes: remaining boosts,
 * the intro countdown, the roulette pickup and the end mode.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[Serializable()]
public class player : MonoBehaviour
{
	public Transform board;
	public Transform aille;
	public Transform engine1;
	public Transform engine2;
	public Transform cam;
	public Transform playervue;
	public Transform forceplusvue;
	public Transform roulettevue;
	public Transform idlevue;
	public Transform luncher;
	public Transform terrain;
	public Transform background1;
	public Transform background2;
	public Transform nuagebackground1;
	public Transform nuagebackground2;
	public float speed;
	public float speedstop;
	public int life;
	public float speedf;
	public bool pause = false;
	public bool superdead = false;
	public bool dead = false;
	public bool touchterrain = false;
	private float touchterraint = 0;
	public bool applygravity = false;
	public bool speeddecrese = false;
	private float initialspeed;
	private Rigidbody rb;
	public bool addspeed = false;
	private float addspeedt = 0;
	public bool jump = false;
	private float jumpt = 0;
	public bool forceplus = false;
	/// <summary>
	/// Starts above the value a boost counts down from (79), so the first boost in a session runs
	/// longer than later ones.
	/// </summary>
	private float forceplust = 86.6f;
	public int forceplusnumber = 3;
	public bool push = false;
	private float pusht = 0;
	public bool chutte = false;
	private float chuttet = 0;
	public bool roulette = false;
	private float roulettet = 0;
	public float forcepluswait = 1;
	/// <summary>
	/// Becomes 1 after the first shot; from then on, releasing the shot lets the player glide under
	/// gravity.
	/// </summary>
	private int n = 0;
	private int indicep = 0;
	private Vector3 fwd;
	private Vector3 dir;
	public bool couvre = false;
	public bool highcouvre = false;
	public bool endcouvre = false;
	public float endcouvret = 0;
	public float endcouvrewait = 0;
	public bool candosecondforce = false;
	public bool firstshoot = false;
	public bool canbegin = false;
	public bool idle = true;
	public Image idleimage;
	public Text idletext;
	/// <summary>
	/// Intro countdown, stored in PlayerPrefs "idletext" so progress survives a scene reload.
	/// </summary>
	float timewait = 100;
	private Animator animaille;
	public float power;
	Vector3 posjetpack = new Vector3(0.5035057f, -0.06999671f, 0.4389397f);
	Vector3 rotjetpack = new Vector3(0.1449299f, 90.09033f, 269.8457f);

	public virtual void Start()
	{
		animaille = (Animator)(aille.GetComponent("Animator"));
		sound = (AudioSource)gameObject.GetComponent("AudioSource");
		soundmanager = GameObject.FindGameObjectWithTag("sound");
		animaille.SetBool("secondforce", false);
		// Values in (0, 1] are kept, so once the countdown has finished (stored as 1) later loads
		// skip the intro and keep the boost count; 0 (unset) or anything above 1 restarts it with
		// 3 boosts.
		if (PlayerPrefs.GetFloat("idletext") == 0 || PlayerPrefs.GetFloat("idletext") > 1)
		{
			PlayerPrefs.SetFloat("idletext", timewait);
			PlayerPrefs.SetInt("forceplusnumber", 3);
		}
		idletext.text = string.Empty;
		idleimage.enabled = false;
		power = 0.6f;
		sound.volume = 0.625f;
		idle = true;
		rigidbody.useGravity = false;
		initialspeed = speed;
		dir = fwd;
		n = 0;
		animation["flip"].speed = 2;
		animation["rotate"].speed = 3;
	}
	private AudioSource sound;
	private float vol;
	private GameObject soundmanager;
	private GameObject vibrationmanager;
	private int p;

	public virtual void Update()
	{
		vibrationmanager = GameObject.FindGameObjectWithTag("vibration");
		fwd = -luncher.right;
		if (!pause)
		{
			initialforce();
			speedplus();
			applyjump();
			applypush();
			endcouvercle();
			spetialforce();
			MakeKinematic(false);
			backgroundterrain();
			enginepower();
			otherthings();
			// Runs after every per-frame step, so the limits below override any speed those steps
			// set: the range is 0..40, and while airborne without a boost speed never drops under
			// 20.
			speed = Mathf.Clamp(speed, 0, 40);
			if (speed <= 20 && !touchterrain && !forceplus)
			{
				speed = 20;
			}
			if (speed <= 0)
			{
				speed = 0;
				rigidbody.isKinematic = true;
			}
			if (speedf <= 0)
			{
				speedf = 0;
				speedstop = 0;
			}
			// Game time runs at double speed while playing, so Time.deltaTime timings below are in
			// game seconds, half as long in real time; a scale of 0 freezes physics and animation.
			Time.timeScale = 2;
		}
		else
		{
			Time.timeScale = 0;
		}
		// End mode keeps the boost on for every frame until spetialforce clears the "theend" pref.
		if (PlayerPrefs.GetInt("theend") == 1)
		{
			forceplus = true;
			applygravity = false;
			speeddecrese = false;
		}
	}

	public virtual void applypause()
	{
		pause = !pause;
		sound.mute = true;
	}

	public virtual void rot(Transform corps, Transform vue)
	{
		Quaternion lVisee = Quaternion.LookRotation(vue.position - corps.position);
		corps.rotation = Quaternion.Slerp(corps.rotation, lVisee, Time.deltaTime * 1);
	}

	public virtual void initialforce()
	{
		float mobiledeviceleft = 80;
		// horizontal and vertical clamp a mouse coordinate into 0..80 and scale it to 0..1.
		var horizontal = Mathf.Min(mobiledeviceleft, Mathf.Max(0, -Input.mousePosition.x)) / mobiledeviceleft;
		var vertical = Mathf.Min(mobiledeviceleft, Mathf.Max(0, Input.mousePosition.y)) / mobiledeviceleft;
		// firstshoot comes from whichever input controller is attached; the touch controller is
		// checked first.
		if (gameObject.GetComponent<touchcontroller>())
		{
			firstshoot = gameObject.GetComponent<touchcontroller>().firstshoot;
		}
		else
		{
			firstshoot = gameObject.GetComponent<webcontroller>().firstshoot;
		}
		if (idle && !firstshoot)
		{
			animation.CrossFade("fly");
		}
		if (idle)
		{
			transform.LookAt(idlevue);
			// Camera offset x equal to 15 resets the idle glide to speed 25 with dim engine and
			// sound; from there speed decays 2 per second and power 0.05 per second.
			if (cam.gameObject.GetComponent<cam>().offset.x == 15)
			{
				speed = 25;
				power = 0.2f;
				sound.volume = 0.25f;
			}
			if (speed >= 20)
			{
				speed -= 2 * Time.deltaTime;
			}
			if (power >= 0.05f)
			{
				power -= 0.05f * Time.deltaTime;
			}
			if (sound.volume >= 0.1f)
			{
				sound.volume -= 0.05f * Time.deltaTime;
			}
			timewait = PlayerPrefs.GetFloat("idletext");
			// The countdown starts only after power has faded to 0.05 (about 3 seconds from 0.2)
			// and drops 7 per second: from 100 it reaches 75 in about 3.6 s, 50 in 7.1 s, 25 in
			// 10.7 s and 1 in 14.1 s, showing each hint in turn.
			if (power <= 0.05f)
			{
				if (timewait > 1)
				{
					timewait -= 7 * Time.deltaTime;
				}
				if (timewait <= 1)
				{
					timewait = 1;
				}
				if (PlayerPrefs.GetInt("language") == 0)
				{
					idletext.text = "Ooooops!!!";
					if (timewait <= 75)
					{
						idletext.text = "It seems that his fuel is over";
					}
					if (timewait <= 50)
					{
						idletext.text = "Do not let him fall on the ground";
					}
					if (timewait <= 25)
					{
						idletext.text = "Good luck";
					}
					if (timewait <= 1)
					{
						canbegin = true;
						idletext.text = string.Empty;
						idleimage.enabled = true;
					}
				}
				if (PlayerPrefs.GetInt("language") == 1)
				{
					idletext.text = "Ooooops!!!";
					if (timewait <= 75)
					{
						idletext.text = "Il semble que son carburant est terminé";
					}
					if (timewait <= 50)
					{
						idletext.text = "Ne le laissez pas tomber sur le sol";
					}
					if (timewait <= 25)
					{
						idletext.text = "Bon chance";
					}
					if (timewait <= 1)
					{
						canbegin = true;
						idletext.text = string.Empty;
						idleimage.enabled = true;
					}
				}
				// Writing the value back every frame is what lets the countdown resume after a
				// reload.
				PlayerPrefs.SetFloat("idletext", timewait);
			}
		}
		if (firstshoot)
		{
			idle = false;
			idleimage.enabled = false;
		}
		if (!firstshoot)
		{
			rigidbody.useGravity = false;
		}
	}

	/// <summary>
	/// Moves the player along dir while shooting. After release, once n is 1, it keeps moving with
	/// gravity and gradual slowdown and allows a second force.
	/// </summary>
	public virtual void applyshoot(bool shoot)
	{
		if (!touchterrain)
		{
			// On the ground dir is left as the slide direction that otherthings sets.
			dir = fwd;
		}
		if (speeddecrese)
		{
			if (speed > 0)
			{
				// Speed falls by a tenth of the starting speed per second, so a glide from the
				// starting speed stops in about 10 s if nothing else changes speed.
				speedstop = initialspeed / 10;
			}
			speed -= speedstop * Time.deltaTime;
		}
		if (applygravity)
		{
			rotate(1, 0.3f, rigidbody.velocity);
		}
		if (!shoot && n == 1)
		{
			transform.Translate(dir * speed * Time.deltaTime);
			if (!chutte && !roulette)
			{
				speeddecrese = true;
			}
			applygravity = true;
			candosecondforce = true;
		}
		if (shoot)
		{
			transform.Translate(dir * speed * Time.deltaTime);
			applygravity = false;
			n = 1;
			candosecondforce = false;
			rigidbody.useGravity = true;
		}
	}

	/// <summary>
	/// Lid bounce: for its duration gravity, slowdown, ground contact and falling are suspended and
	/// the player faces playervue at speed 20, or 30 for a high lid. Vibration lasts only the first
	/// 0.11 s.
	/// </summary>
	public virtual void endcouvercle()
	{
		if (!endcouvre)
		{
			endcouvret = Time.time;
		}
		if (endcouvre)
		{
			if (Time.time <= endcouvret + 0.11f && vibrationmanager.GetComponent<vibration>().vibrate)
			{
				Handheld.Vibrate();
			}
			transform.LookAt(playervue);
			speeddecrese = false;
			applygravity = false;
			touchterrain = false;
			chutte = false;
			if (!highcouvre)
			{
				speed = 20;
			}
			if (highcouvre)
			{
				speed = 30;
			}
			endcouvrewait = Time.time;
		}
		// couvre clears after 0.2 s so the next lid can be triggered again; normal flight returns
		// after 1.2 s, or 1.8 s for a high lid.
		if (endcouvre && Time.time >= endcouvret + 0.2f)
		{
			couvre = false;
		}
		if (endcouvre && Time.time >= endcouvret + 1.2f && !highcouvre)
		{
			applygravity = true;
			speeddecrese = true;
			endcouvre = false;
		}
		if (endcouvre && Time.time >= endcouvret + 1.8f && highcouvre)
		{
			applygravity = true;
			speeddecrese = true;
			endcouvre = false;
		}
	}

	public virtual void secondforce(bool yes)
	{
		if (yes && !touchterrain && candosecondforce)
		{
			// Above speed 30 both checks pass and the nose turns toward the reversed velocity
			// twice in one frame.
			if (!forceplus && speed > 30)
			{
				rotate(-1, 1.5f, rigidbody.velocity);
			}
			if (!forceplus && speed > 10)
			{
				rotate(-1, 1.5f, rigidbody.velocity);
			}
			animaille.SetBool("secondforce", true);
		}
		// Releasing after the first shot puts gravity and slowdown back on.
		if (!yes && candosecondforce)
		{
			applygravity = true;
			speeddecrese = true;
			animaille.SetBool("secondforce", false);
		}
	}

	public virtual void applypush()
	{
		if (!push)
		{
			pusht = Time.time;
		}
		// A push lasts 0.2 s, during which speed is held at 30 or more and the heading turns hard
		// against the current velocity.
		if (push && Time.time >= pusht + 0.2)
		{
			push = false;
		}
		if (push)
		{
			rotate(-1, 5, rigidbody.velocity);
			if (speed <= 30)
			{
				speed = 30;
			}
			if (vibrationmanager.GetComponent<vibration>().vibrate)
			{
				Handheld.Vibrate();
			}
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Triggers are ignored during a boost, except the roulette pickup. A ground hit counts
		// only after the first shot and outside a lid bounce.
		if (other.transform.tag == "terrain" && !forceplus)
		{
			if (!couvre && firstshoot)
			{
				touchterrain = true;
			}
			if (couvre)
			{
				touchterrain = false;
			}
		}
		if (other.transform.tag == "addspeed" && !forceplus)
		{
			addspeed = true;
		}
		if (other.transform.tag == "couvercle" && !forceplus && !couvre)
		{
			couvre = true;
			// The lid component's highcouvre decides between the 1.2 s and 1.8 s bounce in
			// endcouvercle.
			highcouvre = other.transform.gameObject.GetComponent<couvercle>().highcouvre;
		}
		if (other.transform.tag == "zone push" && !forceplus)
		{
			push = true;
		}
		// Stores the pickup in PlayerPrefs as the string "true"; otherthings copies it into the
		// roulette flag.
		if (other.transform.tag == "roulette" && PlayerPrefs.GetString("roulette") == "false")
		{
			PlayerPrefs.SetString("roulette", "true");
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
	}

	public virtual void speedplus()
	{
		if (!addspeed)
		{
			addspeedt = Time.time;
		}
		// A speed pad lasts 0.3 s and keeps speed at 32 or more while it lasts.
		if (addspeed && Time.time >= addspeedt + 0.3f)
		{
			addspeed = false;
		}
		if (addspeed)
		{
			if (speed <= 32)
			{
				speed = 32;
			}
			if (vibrationmanager.GetComponent<vibration>().vibrate)
			{
				Handheld.Vibrate();
			}
		}
	}

	public virtual void applyjump()
	{
		if (!jump)
		{
			jumpt = Time.time;
		}
		if (jump)
		{
			if (Time.time <= jumpt + 0.11f && vibrationmanager.GetComponent<vibration>().vibrate)
			{
				Handheld.Vibrate();
			}
			transform.LookAt(playervue);
			roulette = false;
			applygravity = false;
			speeddecrese = false;
			touchterrain = false;
			speed = 35;
		}
		// A jump holds speed at 35 for 2 s, then restores gravity and slowdown.
		if (jump && Time.time >= jumpt + 2)
		{
			jump = false;
			applygravity = true;
			speeddecrese = true;
		}
	}

	public virtual void applyspetialforce()
	{
		// The boost count lives in PlayerPrefs. A charge is spent only while no boost is running,
		// after the intro and off the ground; with none left the call does nothing.
		forceplusnumber = PlayerPrefs.GetInt("forceplusnumber");
		if (forceplusnumber > 0 && !forceplus)
		{
			if (!idle)
			{
				if (!touchterrain)
				{
					forceplus = true;
					forceplusnumber--;
					PlayerPrefs.SetInt("forceplusnumber", forceplusnumber);
					if (vibrationmanager.GetComponent<vibration>().vibrate)
					{
						Handheld.Vibrate();
					}
				}
			}
		}
	}

	/// <summary>
	/// While forceplus is on, this overrides the other steps: speed is the starting speed plus 15,
	/// gravity and slowdown are off, and particles trail in world space.
	/// </summary>
	public virtual void spetialforce()
	{
		if (forceplus)
		{
			animation.CrossFade("rotate");
			rot(transform, forceplusvue, 5);
			touchterrain = false;
			speed = initialspeed + 15;
			applygravity = false;
			speeddecrese = false;
			engine1.particleSystem.simulationSpace = ParticleSystemSimulationSpace.World;
			engine2.particleSystem.simulationSpace = ParticleSystemSimulationSpace.World;
			power = 1.5f;
			if (PlayerPrefs.GetInt("theend") == 0)
			{
				sound.volume = 1;
				forcepluswait = 4;
				indicep = 0;
			}
			if (PlayerPrefs.GetInt("theend") == 1)
			{
				sound.volume -= 0.1f * Time.deltaTime;
				forcepluswait = 21;
				if (indicep == 0)
				{
					// Integer arithmetic: 21600 / 272 gives 79.
					forceplust = 6 * 3600 / (270 + 2);
					indicep = 1;
				}
			}
			// The timer drains 79 / forcepluswait per second. With wait 4 that is 19.75 per
			// second, so a boost from 79 ends at 0.4 after about 4 s (about 4.4 s from the initial
			// 86.6); in end mode, with wait 21, it lasts about 21 s while the sound fades.
			forceplust -= 6 * 3600 / (270 + 2) / forcepluswait * Time.deltaTime;
		}
		else
		{
			engine1.particleSystem.simulationSpace = ParticleSystemSimulationSpace.Local;
			engine2.particleSystem.simulationSpace = ParticleSystemSimulationSpace.Local;
		}
		// Ending the boost refills the timer to 79 and turns end mode off.
		if (forceplus && forceplust <= 0.4f)
		{
			forceplus = false;
			touchterrain = false;
			forceplust = 6 * 3600 / (270 + 2);
			applygravity = true;
			if (PlayerPrefs.GetInt("theend") == 1)
			{
				PlayerPrefs.SetInt("theend", 0);
			}
		}
		if (!forceplus && !touchterrain)
		{
			transform.rigidbody.isKinematic = false;
		}
	}

	public virtual void enginepower()
	{
		if (!forceplus)
		{
			// Outside a boost power stays within 0.05..0.6, but a boost leaves it at 1.5 until the
			// next non-boost frame.
			power = Mathf.Clamp(power, 0.05f, 0.6f);
		}
		if (speed >= 20 && speed <= 40 && !forceplus && !idle)
		{
			// Maps speed 20..40 to power 0..0.5 and volume 0.125..0.625; for example speed 30
			// gives power 0.25 and volume 0.375.
			power = (speed - 20) / 40;
			sound.volume = (speed - 15) / 40;
		}
		if (speed > 0)
		{
			engine1.particleSystem.startSize = power;
			engine2.particleSystem.startSize = power;
		}
		if (speed <= 0)
		{
			engine1.particleSystem.startSize = 0;
			engine2.particleSystem.startSize = 0;
		}
	}

	public virtual void backgroundterrain()
	{
		// The cloud layers scroll by speedf / 1500 per frame: speedf 30 moves them 0.02 in texture
		// space each frame, and they stop when the relevant speed reaches 0.
		Vector2 offset = new Vector2(speedf / 1500, 0);
		if (superdead && speed <= 0)
		{
			offset = Vector2.zero;
		}
		if (!superdead && speedf <= 0)
		{
			offset = Vector2.zero;
		}
		// The terrain follows the camera horizontally.
		float x = cam.position.x;
		Vector3 pos = terrain.position;
		pos.x = x;
		terrain.position = pos;
		nuagebackground1.renderer.material.mainTextureOffset = nuagebackground1.renderer.material.mainTextureOffset + offset;
		nuagebackground2.renderer.material.mainTextureOffset = nuagebackground2.renderer.material.mainTextureOffset + offset;
	}

	public virtual void otherthings()
	{
		// localEulerAngles.x is read in 0..360, so the clamp to 0..320 treats steep nose-up angles
		// as 320. Yaw, roll and local x position are reset each frame so the player stays on its
		// fixed plane.
		float x = transform.localEulerAngles.x;
		x = Mathf.Clamp(x, 0, 320);
		Vector3 eulery = transform.localEulerAngles;
		eulery.y = 0;
		transform.localEulerAngles = eulery;
		Vector3 eulerz = transform.localEulerAngles;
		eulerz.z = 0;
		transform.localEulerAngles = eulerz;
		float xposinit = 0.8299953f;
		Vector3 localpos = transform.localPosition;
		localpos.x = xposinit;
		transform.localPosition = localpos;
		Vector3 luncherrot = luncher.eulerAngles;
		luncherrot.y = 90;
		luncher.eulerAngles = luncherrot;
		Vector3 luncherrotz = luncher.eulerAngles;
		luncherrotz.z = 0;
		luncher.eulerAngles = luncherrotz;
		// A pitch of 80..90 degrees counts as a fatal nose-dive on landing.
		if (x >= 80 && x <= 90)
		{
			superdead = true;
		}
		else
		{
			superdead = false;
		}
		// chuttet follows the clock until pitch stays within 60..90 for 2 s; the player then
		// counts as falling and speeds up 1.5 per second with no slowdown.
		if (x < 60 || x > 90)
		{
			chutte = false;
			chuttet = Time.time;
		}
		if (x >= 60 && x <= 90 && Time.time >= chuttet + 2)
		{
			chutte = true;
		}
		if (chutte)
		{
			speed += 1.5f * Time.deltaTime;
			speeddecrese = false;
		}
		// In the air the jetpack is pinned back to its saved pose and made kinematic, speedf
		// mirrors speed, the board is hidden and the roulette flag is refreshed from PlayerPrefs.
		// Both ground timers keep following the clock so they start at the moment of landing.
		if (!touchterrain)
		{
			rigidbody.drag = 10;
			aille.parent.gameObject.transform.localPosition = posjetpack;
			aille.parent.gameObject.transform.localEulerAngles = rotjetpack;
			aille.parent.gameObject.transform.collider.isTrigger = true;
			aille.parent.gameObject.rigidbody.isKinematic = true;
			if (firstshoot)
			{
				rigidbody.useGravity = true;
			}
			if (firstshoot && !forceplus)
			{
				animation.CrossFade("fly");
			}
			dead = false;
			if (!soundmanager.GetComponent<sound>().mute)
			{
				sound.mute = false;
			}
			if (soundmanager.GetComponent<sound>().mute)
			{
				sound.mute = true;
			}
			speedf = speed;
			board.renderer.enabled = false;
			if (PlayerPrefs.GetString("roulette") == "true")
			{
				roulette = true;
			}
			if (PlayerPrefs.GetString("roulette") == "false")
			{
				roulette = false;
			}
			touchterraint = Time.time;
			roulettet = Time.time;
		}
		if (touchterrain)
		{
			rigidbody.useGravity = false;
			// The landing vibrates only during its first 0.5 s.
			if (Time.time <= touchterraint + 0.5f && vibrationmanager.GetComponent<vibration>().vibrate)
			{
				Handheld.Vibrate();
			}
			chutte = false;
			// Without a roulette the jetpack is released as a physics object that can collide.
			if (!roulette)
			{
				board.renderer.enabled = false;
				animation.Stop();
				aille.parent.gameObject.transform.collider.isTrigger = false;
				aille.parent.gameObject.rigidbody.isKinematic = false;
			}
			if (roulette)
			{
				// The pickup is used up when the player lands, but the roulette flag set in the
				// air keeps the roulette ride going for up to 6 s.
				PlayerPrefs.SetString("roulette", "false");
			}
			if (roulette && Time.time >= roulettet + 6)
			{
				roulette = false;
			}
			if (!superdead && roulette)
			{
				speedstop = initialspeed / 10;
				animation.CrossFade("roulette");
				transform.LookAt(roulettevue);
				board.renderer.enabled = true;
				speeddecrese = false;
			}
			if (superdead)
			{
				animation.Stop();
				roulette = false;
				speed = 0;
				speedf = 0;
			}
			// A plain landing zeroes speed and slides along local forward on speedf, which drops
			// by a third of the starting speed per second. From speedf 30 with starting speed 30
			// that is 10 per second, so the slide stops in 3 s and the player is then dead.
			if (!superdead && !roulette)
			{
				speed = 0;
				speedstop = initialspeed / 3;
				dir = Vector3.forward;
				transform.localPosition = transform.localPosition + dir * speedf * Time.deltaTime;
				if (speedf > 0)
				{
					speedf -= speedstop * Time.deltaTime;
				}
			}
			sound.mute = true;
			if (speed <= 0 && speedf <= 0)
			{
				dead = true;
			}
			else
			{
				dead = false;
			}
			rigidbody.drag = 0;
		}
	}

	public virtual void rot(Transform corps, Transform vue, int sp)
	{
		Quaternion lVisee = Quaternion.LookRotation(vue.position - corps.position);
		corps.rotation = Quaternion.Slerp(corps.rotation, lVisee, Time.deltaTime * sp);
	}

	/// <summary>
	/// Turns the forward axis toward dir scaled by x at rate speed per second; x = -1 aims against
	/// the velocity and x = 1 follows it.
	/// </summary>
	public virtual void rotate(float x, float speed, Vector3 dir)
	{
		transform.forward = Vector3.Slerp(transform.forward, x * dir.normalized, speed * Time.deltaTime);
	}

	public virtual void MakeKinematic(bool onOff)
	{
		// Sets every object tagged "bodyplayer" to kinematic and trigger together; Update calls
		// this with false every frame.
		GameObject[] balls = GameObject.FindGameObjectsWithTag("bodyplayer");
		if (balls != null)
		{
			int i = 0;
			for (int l = balls.Length; i < l; i++)
			{
				balls[i].rigidbody.isKinematic = onOff;
				balls[i].transform.collider.isTrigger = onOff;
			}
		}
	}
}
