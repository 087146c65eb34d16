using UnityEngine;

/// <summary>
/// buttonactivate uses state cached by Update, so Update must run once before it for soundmanager
/// to be set.
/// </summary>
[System.Serializable]
public class audioactivation : MonoBehaviour    // le script qui donne le son en collidant avec le player sur les trigger des objets add.
{
	public AudioClip sound;		// source du son
	private bool touchterrain;	// le boolean du player collant le terrain
	private bool forceplus;     // le boolean du player en forceplus
    private bool firstshoot;    // le premier départ du lanceur
    private GameObject playergame;	// le gameobject du player
	private GameObject soundmanager;	// le gameboject soundmanager
    
	private AudioSource source;	// source du son

	public virtual void Start ()
	{
		playergame = GameObject.FindGameObjectWithTag("player");
		// The AudioSource must be on this same object.
		source = (AudioSource)gameObject.GetComponent("AudioSource");     // declaration du son avec source
	}
	
	public virtual void Update ()
	{
        touchterrain = playergame.GetComponent<player>().touchterrain;  // boolean de la player
        forceplus = playergame.GetComponent<player>().forceplus;        // boolean du forceplus

        firstshoot = playergame.GetComponent<player>().firstshoot;      // la variable pour commencer la platform

        // This is looked up by tag every frame, so an object tagged sound with a sound component
        // must exist.
        soundmanager = GameObject.FindGameObjectWithTag("sound");       // soundmanager avec le fichier sound.cs
	}

	/// <summary>
	/// Plays only while the player is airborne, not in forceplus, launched, and not muted.
	/// </summary>
	public virtual void buttonactivate ()     // la fonction du son
	{
        var sourcevolume = 1;
		if(!touchterrain && !forceplus && firstshoot && !soundmanager.GetComponent<sound>().mute)
		source.PlayOneShot(sound, sourcevolume);                        // joue le son avec le playoneshot
	}
}
