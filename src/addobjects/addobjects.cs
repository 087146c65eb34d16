using UnityEngine;
using System;

/// <summary>
/// Spawns one batch of pickups and obstacles beside the path every wait seconds, only after the
/// first launch and while the player is alive.
/// </summary>
[System.Serializable]
public class addobjects : MonoBehaviour     // le script qui gère le placement aléatoire des objets sur le côté du chemin
{
	public Transform cam;
	public GameObject speedplus;    // le prefab add speed
	public GameObject couvercle1;	// le prefab du couvercle 1
	public GameObject couvercle2;	// le prefab du couvercle 2
	public GameObject jumper;		// le prefab du i
	public GameObject pusher;		// le prefab du pousseur
	public GameObject roulette;		// le prefab de la roulette
	
	private float time1 = 0.0f;		// le temps sur le chronomètre principal
	/// <summary>
	/// Start resets this to 2, so the inspector value is not kept. Update then clamps it to 2..3.5.
	/// </summary>
	public float wait = 2;			// le temps d'attente pour la prochaine avec le temps moins le temps sur le chrono puisque Time.time ne revient jamais à 0 max 3.5 sec
	private GameObject parentaddspeed;				// le parent de la boîte/grille des objets add speed
	private GameObject[] objectsaddspeed= new GameObject[3];	// le tableau du nombre d'objetc add speed
	private GameObject parentcouvercle;             // le parent de la boîte des objets couvercle
	private GameObject[] objectscouvercle = new GameObject[3];  // le tablau des objets couvercle
	private GameObject parentpusher;                // le parent de la boîte des objets pousseurs
	private GameObject[] objectspusher = new GameObject[3];     // le tableau des objets pousseurs
	private GameObject parentroulette;					// le parent de la boîte/grille des objets roulette
	private GameObject[] objectsroulette = new GameObject[2]; 	// le tableau du nombre d'objetc roulette
	private GameObject[] objectsjumper = new GameObject[2]; 	// le tableau du nombre d'objetc jumper
	
	private Vector3[] posaddspeed = new Vector3[3];	// le tableau de position des objets speed
	private Vector3[] poscouvercle = new Vector3[3];	// le tableau de position des objets couvercle
	private Vector3[] pospusher = new Vector3[3];		// le tableau de position des objets pusher
	private Vector3[] posroulette = new Vector3[2];		// le tableau de position des objets roulette
	private Vector3[] posjumper = new Vector3[2];		// le tableau de position des objets jumper
	
	private GameObject playergame;		// le gameobject du player
    private bool firstshoot = false;    // le premier départ du lanceur
    private bool playerdead = false;    // boolean du mort du player
	private int u = 0;					// l'assignation de valeur height des objet droit en fonction du niveau(hauteur) du cylindre
	private int v = 0;					// l'assignation de valeur height des objet bas en fonction du niveau(hauteur) du cylindre
	private int w = 0;					// l'assignation de valeur height des objet gauche en fonction du niveau(hauteur) du cylindre
	private int x = 0;					// l'assignation de valeur height des objet haut en fonction du niveau(hauteur) du cylindre
	/// <summary>
	/// Camera height sets the band. Up to 60 gives 0, each further 45 units adds one, and above 420
	/// gives 8. For y = 130, ii is 2.
	/// </summary>
	private int ii = 0;					// l'indice pour classer la hauteur du cylindre, ce sera le même que o dans forceplusarc mais forceplusarc enleve des sections alors que la hauteur ici reste 0-8
	
	public virtual void Start () 
	{
		// Update indexes these arrays up to 3 entries (2 for roulette and jumper), so the scene
		// needs at least that many objects with each tag. FindGameObjectsWithTag returns an empty
		// array, not null, when nothing matches.
		playergame = GameObject.FindGameObjectWithTag("player");
		parentaddspeed = GameObject.FindGameObjectWithTag("parentaddspeed");     // parent avec lesS
		objectsaddspeed = GameObject.FindGameObjectsWithTag("objectsaddspeed");  // tag des objets add avec les S à la fin
		parentcouvercle = GameObject.FindGameObjectWithTag("parentcouvercle");
		objectscouvercle = GameObject.FindGameObjectsWithTag("objectscouvercle");
		parentpusher = GameObject.FindGameObjectWithTag("parentpusher");
		objectspusher = GameObject.FindGameObjectsWithTag("objectspusher");
		parentroulette = GameObject.FindGameObjectWithTag("parentroulette");     // parent avec les S
		objectsroulette = GameObject.FindGameObjectsWithTag("objectsroulette");  // tag des objets
		objectsjumper = GameObject.FindGameObjectsWithTag("addobjectsjumper"); // objets avec les S 
        wait = 2;
	}

    /// <summary>
    /// Reads touchcontroller when the player has one. Otherwise the player must carry a
    /// webcontroller, and always a player component.
    /// </summary>
    public virtual void Update ()
	{
        // le script secondaire player/webcontroller
        if (playergame.GetComponent<touchcontroller>())
        firstshoot = playergame.GetComponent<touchcontroller>().firstshoot;     // touche gauche souris pour demarrer la partie
        else
        firstshoot = playergame.GetComponent<webcontroller>().firstshoot;       // touche gauche souris pour demarrer la partie    

        playerdead = playergame.GetComponent<player>().dead;                    // boolean pour le mort

        // la hauteur des murs hauteur du player coord Y
        if (this.cam.position.y <= 60) ii = 0;
        if (this.cam.position.y > 60) if (this.cam.position.y <= 105) ii = 1;
        if (this.cam.position.y > 105) if (this.cam.position.y <= 150) ii = 2;
        if (this.cam.position.y > 150) if (this.cam.position.y <= 195) ii = 3;
        if (this.cam.position.y > 195) if (this.cam.position.y <= 240) ii = 4;
        if (this.cam.position.y > 240) if (this.cam.position.y <= 285) ii = 5;
        if (this.cam.position.y > 285) if (this.cam.position.y <= 330) ii = 6;
        if (this.cam.position.y > 330) if (this.cam.position.y <= 375) ii = 7;
        if (this.cam.position.y > 420) ii = 8;
        
        // Each side sits a fixed offset above the band base of ii * 45. With ii = 2 this gives u =
        // 120, v = 115, w = 125 and x = 110.
        u = 30 + ii * 45;
        v = 25 + ii * 45;
        w = 35 + ii * 45;
        x = 20 + ii * 45;

        // assignation de chaque objet de chaque tableau
        float r = UnityEngine.Random.Range(0, 4);
        // Spawn points are read from the children before posy moves the parents, so a batch uses
        // the heights set by the previous batch. z is always forced to 47.3.
        if (objectsaddspeed != null)
            for (int i = 0; i < 3; i++)
                posaddspeed[i] = new Vector3(objectsaddspeed[i].transform.position.x, objectsaddspeed[i].transform.position.y, 47.3f);
        if (objectscouvercle != null)
            for (int i = 0; i < 3; i++)
                poscouvercle[i] = new Vector3(objectscouvercle[i].transform.position.x, objectscouvercle[i].transform.position.y, 47.3f);
        if (objectspusher != null)
            for (int i = 0; i < 3; i++)
                pospusher[i] = new Vector3(objectspusher[i].transform.position.x, objectspusher[i].transform.position.y, 47.3f);
        if (objectsroulette != null)
            for (int i = 0; i < 2; i++)
                posroulette[i] = new Vector3(objectsroulette[i].transform.position.x, objectsroulette[i].transform.position.y, 47.3f);

        // Jumper spawns ignore the child height and always use y = 2.63.
        if (objectsjumper != null)
            for (int i = 0; i < 2; i++)
                posjumper[i] = new Vector3(objectsjumper[i].transform.position.x, 2.63f, 47.3f);

        // la randomisation des objets
        int u1 = UnityEngine.Random.Range(0, 3);

        int u2 = UnityEngine.Random.Range(0, 3);

        float randomjump = UnityEngine.Random.Range(0, 2);

        int u3 = UnityEngine.Random.Range(0, 3);

        int u4 = UnityEngine.Random.Range(0, 2);

        int u5 = UnityEngine.Random.Range(0, 2);

        // l'instantiate des objets
        if (firstshoot && !playerdead && Time.time >= time1)               // je le mets dans firstshoot&&!dead car je veux pas que ça 
        {
            // Integer Random.Range excludes its max, so r is exactly 0..3 and one rotation always
            // runs. Rotating the four heights puts each kind of object on a different side from
            // batch to batch.
            if (r == 0)
                posy(u, v, w, x);
            if (r == 1)
                posy(x, u, v, w);
            if (r == 2)
                posy(w, x, u, v);
            if (r == 3)
                posy(v, w, x, u);

            // u1, u2 and u3 fall in 0..2, and u4, u5 and randomjump fall in 0..1. Every range
            // check here passes, so each batch spawns one object of every kind.
            if (u1 >= 0 && u1 <= 2)                                     // l'instantiate de l'objet u1 random entre 0 et 3
                GameObject.Instantiate(speedplus, posaddspeed[u1], Quaternion.identity);
            if (u2 >= 0 && u2 <= 2)                                     // l'instantiate de l'objet u2 random entre 0 et 3
            {
                // u5 chooses between the two lid prefabs with equal odds.
                if (u5 == 0)
                    GameObject.Instantiate(couvercle1, poscouvercle[u2], Quaternion.identity);
                if (u5 == 1)
                    GameObject.Instantiate(couvercle2, poscouvercle[u2], Quaternion.identity);
            }
            if (u3 >= 0 && u3 <= 2)                                         // l'instantiate de l'objet u3 random entre 0 et 3
                GameObject.Instantiate(pusher, pospusher[u3], Quaternion.identity);
            if (u4 >= 0 && u4 <= 1)                                     // l'instantiate de l'objet u4 random entre 0 et 2
                GameObject.Instantiate(roulette, posroulette[u4], Quaternion.Euler(new Vector3(-90, -90, 0)));
            if (randomjump >= 0 && randomjump <= 1)
                GameObject.Instantiate(jumper, posjumper[(int)randomjump], Quaternion.identity);

            // This gates the spawn block above, so at most one batch spawns per wait interval.
            time1 = Time.time + wait;                                   // le chrono plus le temps d'attente
        }

        // Because the clamp comes before the increment, the value read on the next spawn can
        // exceed 3.5 by one frame's increment. At 0.01 per second of play, going from 2 to 3.5
        // takes 150 seconds.
        wait = Mathf.Clamp(wait, 2, 3.5f);                               // de 2 à 3.5 le temps
        if (firstshoot && !playerdead)                      // le + est mieux il augmente plus en fonction du random time
            wait += 0.01f * Time.deltaTime;                 // +wait de 0.01
    }

    /// <summary>
    /// Only the y of each parent changes and x and z are kept. The parameters map in order a, b, c,
    /// d to addspeed, couvercle, pusher and roulette.
    /// </summary>
    public void posy(float a, float b, float c, float d)        // l'assignation du parent de chaque boîte en fonction de la hauteur du player
    {
        parentaddspeed.transform.position = new Vector3(parentaddspeed.transform.position.x, a, parentaddspeed.transform.position.z);    // le parent des objets droit

        parentcouvercle.transform.position = new Vector3(parentcouvercle.transform.position.x, b, parentcouvercle.transform.position.z);    // le parent des objets bas

        parentpusher.transform.position = new Vector3(parentpusher.transform.position.x, c, parentpusher.transform.position.z);    // le parent des objets gauche

        parentroulette.transform.position = new Vector3(parentroulette.transform.position.x, d, parentroulette.transform.position.z);    // le parent des objets haut

    }
}
