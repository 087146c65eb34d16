using UnityEngine;
using System;

/// <summary>
/// Drives the pause, quit, continue, lose and shop panels, the lose sound and the frame cap.
/// </summary>
[System.Serializable]
public class gui : MonoBehaviour        // le script du menu
{
	public GameObject pausemenu;	// l'image du menu pause
    public GameObject quitconfirme;	// l'image du menu quit confirmation
	public GameObject continuegame;	// l'image du menu continue playing
	public GameObject losegame;	// l'image du menu lose game	
    public GameObject shop; // l'image du shop
	public AudioClip soundlose;	// le son du losegame
    private bool shopshow; // le show du shop
    private GameObject playergame;	// le gameobject play du player
    private bool playerdead;	// le booleean du mort du player
	private float playerdeadt;	// le temps du player
	private int life;	// la variable int du life
    private GameObject soundmanager;	// le gameboject soundmanager
    
	private AudioSource source;	// le source du son
	private int n = 0;	// la variavle pour le fix du son
	
	public virtual void Start () 
	{
		playergame = GameObject.FindGameObjectWithTag("player"); // le gameobject play du player du tag player
		source = (AudioSource)gameObject.GetComponent("AudioSource");	// declare la source du son par game objec
        pausemenu.SetActive(false);	// setactive false au menu
        quitconfirme.SetActive(false);	// quit confirmation false au menu
        continuegame.SetActive(false);	// continue playing false au menu
        losegame.SetActive(false);	// lose game false au menu
        shop.SetActive(false);	// shop false au mernu
    }
    /// <summary>
    /// targetFrameRate takes effect only when vSyncCount is 0, which caps the game at 90 fps.
    /// </summary>
    public virtual void Awake()    // appeler pour gerer le fps
    {
        QualitySettings.vSyncCount = 0; // mettre les fps pas par défaut 60 mais 0 pour mettre la frameratetarget
        Application.targetFrameRate = 90;   // 90 fps
    }

    public virtual void Update() // la fonction de l'update
    {
        soundmanager = GameObject.FindGameObjectWithTag("sound");   // gameboject soundmanager

        playerdead = playergame.GetComponent<player>().dead;     // un boolean pour savoir si le player est mort ou non
		life = PlayerPrefs.GetInt("life"); // assigner dans life le int life dans playerpref
		// While the player is alive, playerdeadt follows the clock, so after death it holds the
		// death time. The panels appear 2 seconds later, and resetting n means the lose sound
		// plays once per death.
		if(playerdead == false) // condition de changer l variable n juste avant que le player meure
		{
			n = 0;	// la variable n à 0 sans la condition le son des gameover revient trop souvent
			playerdeadt = Time.time;	// la variable du temps sur le chrono
		}
		// With lives left, the continue panel shows, but never while the shop is open. With none
		// left, the lose panel shows even when the shop is open. Both run every frame.
		if (playerdead == true && life > 0 && shopshow == false && Time.time >= playerdeadt + 2) // si le player meure et que shopshow est pas shop show affiche le game continue 
		{
            gamecontinue();
			if (n == 0)
			{
				source.PlayOneShot(soundlose,1);	// jouer le son losegame
				n = 1;	// remettre n à 1 pour arrêter de jouer le son losegame
			}
		} if (playerdead == true && life <= 0 && Time.time >= playerdeadt + 2) //si le player meure et si la vie tombe à 0 gameover il lui reste plus de vies c'est le game over
		{
            gameover();
			if (n == 0)
			{
				source.PlayOneShot(soundlose,1);	// jouer le son losegame
				n = 1;	// remettre n à 1 pour arrêter de jouer le son losegame
			}
		} if (playerdead == false) // si il n'est pas mort on change rien il continue sa partie
		{
			continuegame.SetActive(false); // le boolean du menu continue reste small et false au menu
			losegame.SetActive(false); // le boolean du menu gameover reste small et false au menu
		}
		// Mirrors the sound manager's mute every frame.
		if (soundmanager.GetComponent<sound>().mute == true) // si le boolean mute est true alors le mute du son est à true aussi
			source.mute = true; // mute true
		if (soundmanager.GetComponent<sound>().mute == false)
			source.mute = false;
    }
	
	// function du bouton pause
	
	public virtual void pauseimage() // ne pas oublier d'appeler la fonction button par l'inspecteur de unity #tactactac
	{
		pausemenu.SetActive(true);	// mettre l'image du menu pause à true
	}
	
	public virtual void pauseimageclose() // ne pas oublier d'appeler la fonction button par l'inspecteur de unity #tactactac
	{
		pausemenu.SetActive(false); // mettre l'image du menu pause à false
	}
	
	/// <summary>
	/// Does nothing unless adcharge is above 0 and at least one life remains.
	/// </summary>
	public virtual void replaylevel() // ne pas oublier d'appeler la fonction button par l'inspecteur de unity #tactactac
	{
        if (PlayerPrefs.GetFloat("adcharge") > 0 && PlayerPrefs.GetInt("life") > 0)
        {
            Application.LoadLevel(Application.loadedLevel); // charger le level en cours
            // Resets run state: traj to 1600, trajindice removed, forceplusnumber raised to at
            // least 1, score and sc removed, and roulette set to the string "false".
            PlayerPrefs.SetFloat("traj", 1600); // le trajectoire au niveau 5 et plus rempratura(le endless) pour pas que le lanceur change trajectoire et reste au meme niveau
            PlayerPrefs.DeleteKey("trajindice"); // supprimer le trajindice au cas il y aurait eu reset de traj sur l'unity editor
			if (PlayerPrefs.GetInt ("forceplusnumber") <= 0)
			PlayerPrefs.SetInt ("forceplusnumber", 1); // passer la valeur de 0 à 1 au mode forceplusnumbre, la valeur sert dans le gameroundcontrol bouton du forceplus
			PlayerPrefs.DeleteKey ("score");		// supprime le score 
			PlayerPrefs.DeleteKey ("sc");		// supprime le score total level
            PlayerPrefs.SetString("roulette", "false"); // enlever la roulette en mode temporaire
        }
	}
	
	// fin du bouton pause
	// bouton menu Pause
	
	public virtual void quitconfirmeaffich() // ne pas oublier d'appeler la fonction button par l'inspecteur de unity #tactactac
	{
        quitconfirme.SetActive(true); // afficher le menu comfirmation
	}
	
	public virtual void quitconfirmeclose() // ne pas oublier d'appeler la fonction button par l'inspecteur de unity #tactactac
	{
		quitconfirme.SetActive(false);	// fermeture du menu quitconfirme
	}

    // fin du bouton menu pause

	// bouton close du sous menu Quit
	
    public virtual void mainmenu() // ne pas oublier d'appeler la fonction button par l'inspecteur de unity #tactactac
	{
        Application.LoadLevel("mainmenu"); // charger la scene mainmenu
	}
	
	//fin du bouton close du sous menu Quit
	
	//bouton Lose Game
	
	public virtual void gamecontinue() // ne pas oublier d'appeler la fonction button par l'inspecteur de unity #tactactac
	{
		// Update also calls this every frame while the player is dead with lives left.
		continuegame.SetActive(true);	// affiche le menu continue playing qui est un menu game over normalement
        losegame.SetActive(false);  // quand on a presser sur le bouton shop il ne faut pas afficher le menu losegame
	}
	
	/// <summary>
	/// Update also calls this every frame once lives reach 0.
	/// </summary>
	public virtual void gameover() // ne pas oublier d'appeler la fonction button par l'inspecteur de unity #tactactac
	{
        losegame.SetActive(true); // afficher le lose game
        continuegame.SetActive(false); // pas d'affichage du continue game
    }

    // fin du menu lose game
    // menu shop
    public virtual void shopmenu()
    {
        // shopshow keeps the continue panel from reappearing over the shop. coinsshop resets to 0
        // each time the shop opens.
        shop.SetActive(true);
        shopshow = true;
        PlayerPrefs.SetInt("coinsshop", 0);
    }

    public virtual void shopmenuclose() // ne pas oublier d'appeler la fonction button par l'inspecteur de unity #tactactac
    {
        shop.SetActive(false);
        shopshow = false;
    }
    // fin du menu shop

	public virtual void continueplaying () // ne pas oublier d'appeler la fonction button par l'inspecteur de unity #tactactac
	{
		// Unlike replaylevel, this checks only adcharge and leaves life, score, sc and traj
		// untouched.
		if(PlayerPrefs.GetFloat("adcharge") > 0) // charger le level en cours
		{
            Application.LoadLevel(Application.loadedLevel);
            PlayerPrefs.SetString("roulette", "false"); // enlever la roulette en mode temporaire
        }
    }
	
	//Fin du bouton continue playing -------------------------------------------
}
