using UnityEngine;

[System.Serializable]
public class forceplus : MonoBehaviour      // le script du forceplus
{
	private bool canforceplus; // variabale forceplus
    public bool pickedup; // variabale b
    /// <summary>
    /// The countdown budget. At 44 / forcepluswait per second, 86.6 lasts about 1.97 seconds when
    /// forcepluswait is 1.
    /// </summary>
    private float forceplust = 86.6f; // variabale temps forceplus 86.6f
    private GameObject playergame; // le gameobject du player
    private Transform luncher; // le gameobject du lanceur
    private int n = 0; // variable pour destroy le forceplus
    public float forcepluswait = 1;	// temps du forceplus
    public float speed; // vitesse du forceplus
	
	public virtual void Start ()
	{
		playergame = GameObject.FindGameObjectWithTag("player");    // le gameobject du player trouvé par le tag player
        luncher = playergame.transform.parent; // le lanceur code le parent du player
    }

    public virtual void LateUpdate()
    {
        canforceplus = playergame.GetComponent<player>().forceplus; // assigner le boolean du forceplus du player

        if (pickedup && forceplust <= 0)   // la variable destroy le forceplus quand il arrive à 0
            Destroy(this.gameObject);   // le détruire
        // Sets the player's forceplus every frame while the countdown runs. This script never
        // clears it.
        if (pickedup && forceplust > 0) // la variable pour commencer le friend start se détruit pour mettre en boolean forceplus.
        {
            playergame.GetComponent<player>().forceplus = true; // mettre le boolean canforceplus en true
			playergame.GetComponent<player>().forcepluswait = forcepluswait; // passer forcepluswait dans forceplus dans player
			// forcepluswait scales the duration, so a value of 2 gives about 3.9 seconds. It must
			// not be 0.
			forceplust -= (44/forcepluswait) * Time.deltaTime; // mettre un - sur forceplust implique que l'objet se détruise
        }
    }
	
	public virtual void OnTriggerEnter (Collider other) // la fonction du trigger
	{
		// n allows a single pickup, and only the playerjump tag triggers it. canforceplus is from
		// the last LateUpdate, so nothing is picked up while forceplus is already active.
		if ( other.transform.tag == "playerjump" && n == 0 && canforceplus == false) // si on colle le bonus et que c'est pas en mode forceplus
		{
			forceplust = 86.6f; // passer 86.6f au temps forceplus
            pickedup = true; // la variable de friend start, togerther in forceplus boolean container
            n = 1; // n variable pour destroy le forceplus
        }

    }
}
