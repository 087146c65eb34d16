using UnityEngine;

/// <summary>
/// A lid the player picks up in the air. It attaches to the player and grows to scale 5, and after
/// it touches terrain it is hidden and then destroyed.
/// </summary>
[System.Serializable]
public class couvercle : MonoBehaviour      // le script du couvercle
{

    public AudioClip soundtouch; // le son d'entré des couvercles quand on le touche
    public AudioClip sound;     // le son de sortie des couvercles quand on le ne touche plus
    private bool forceplus;     // la variable forceplus, true dedans
    private bool touchterrain; // la variable du player touchant le terrain
	private bool cancouvre; //variable pour empecher de se coincer sur un couvercle
	private bool couvre; //variable force du couvercle
	public bool highcouvre; //variable pour ramasser que un des couvercle un seul pouvoir à la fois
	private float couvret = 0.0f; //variable du temps du contact
	/// <summary>
	/// n becomes 1 on the first pickup and never resets. p limits the entry sound to once until the
	/// lid reaches terrain.
	/// </summary>
	private int n = 0;	// variable pour jouer les sons soit sortie du couvercle ou non
	private int p = 0;	// variable pour jouer les sons soit sortie du couvercle ou non
	
    private GameObject playergame;	// gameobject du player
    private GameObject soundmanager;	// gameboject soundmanager
    
    private AudioSource source;	            // variable source du son
	
	public virtual void Start () 
	{
		playergame = GameObject.FindGameObjectWithTag("player");
		source = (AudioSource)gameObject.GetComponent("AudioSource");	// declare la source du son par game objec
	}
	
	public virtual void Update ()
	{
        forceplus = playergame.GetComponent<player>().forceplus;    // le boolean du forceplus du fichier player.cs
        touchterrain = playergame.GetComponent<player>().touchterrain; // le boolean du touchterrain du fichier player.cs
		soundmanager = GameObject.FindGameObjectWithTag("sound");	// assigner le gameobject
        cancouvre = playergame.GetComponent<player>().couvre; // le boolean du couvre du fichier player.cs
		
		// couvre is set only by the triggers in OnTriggerEnter.
		if (couvre == true) // le boolean couvre est true en collidant avec le player sinon false
		{
            transform.collider.GetComponent<SphereCollider>().radius = 0.6f; // pour ajuster le collider si il y a un crash
			transform.parent = playergame.transform; // colle le couvercle au player tout le temps avec le parent 
			// Grows 50 per second, so from scale 1 it reaches the cap of 5 in about 0.08 seconds.
			transform.localScale = transform.localScale + 50 * new Vector3(1, 1, 1) * Time.deltaTime; // agrandir l'objet avec localscale
			
			if (transform.localScale.x >= 5) // taille du couvercle localscale
			transform.localScale = 5 * (new Vector3(1, 1, 1));
            if (forceplus)
				transform.localPosition = new Vector3 (-0.2f, 0.36f, 0.5f);	// replacer en position centre pour s'y mettre au centre du player avec le constructeur de vecteur 3
            if (!forceplus)
                transform.localPosition = new Vector3(0.14f, 0.67f, 0.52f); // replacer en position centre pour s'y mettre au centre du player avec le constructeur de vecteur 3
			
			// couvret follows the clock while covering, so it marks the moment the lid is
			// released.
			couvret = Time.time; // le temps du couvercle
		}
		
		// n != 0 keeps untouched lids visible: couvret starts at 0, so every lid would otherwise
		// hide at once. After release this runs every frame until destroy.
		if (couvre == false && n != 0 && Time.time >= couvret) // le boolean couvre est true en collidant avec le player
		{
			playergame.GetComponent<player>().endcouvre = true; // remettre endcouvre sur true pour attendre quand le temps du jumper au plus haut
			transform.renderer.enabled = false; // disparaitre le couvercle 
		}
		// The lid is destroyed one second after release.
		if (couvre == false && n == 1 && Time.time >= couvret + 1) // le temps du couvre + 1
		{
			Destroy(this.gameObject); // le destroy c'est plus propre avec un fixe temps.destroy
		}
		
	}
	
	public virtual void OnTriggerEnter (Collider other)	// le trigger en collidant le player
	{
		var sourcevolume = 1;
		
		// cancouvre, forceplus and touchterrain come from the last Update. No pickup happens while
		// the player already carries a lid, is in forceplus, or is on terrain.
		if (other.transform.tag == "player" && cancouvre == false && forceplus == false && touchterrain == false) // si le player collide avec le trigger du couvre et quand on est en forceplux et touchterrain
		{
			couvre = true; // le boolean du touch
			n = 1; // n est le boolean du temps pour pas que le couvercle disparaisse se soit lors du it de cylindre soit au début
			if (p == 0 && soundmanager.GetComponent<sound>().mute == false) 
			{
				source.PlayOneShot(soundtouch, sourcevolume); // jouer le son du couvercle en entrée
                p = 1;
            }
		}
		// Only a lid that is covering reacts to terrain. Resetting p lets the next pickup play its
		// entry sound again.
		if (other.transform.tag == "terrain" && couvre == true) // le boolean du touch
		{
			couvre = false; //le boolean se remet à false
			if (couvre == false && n != 0 && soundmanager.GetComponent<sound>().mute == false)
				source.PlayOneShot(sound, sourcevolume); // jouer le son du couvercle quand on le quitte
            p = 0;       // le remettre à 0 pour rejouer le son quand il va toucher le trigger
        }
	}
}
