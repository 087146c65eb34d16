using UnityEngine;

[System.Serializable]
public class cam : MonoBehaviour	// le script de la caméra qui suit le player
{
	public Vector3 offset = new Vector3(15, 0, -30);	// l'écart entre la caméra et le player, x à 15 pour le plan large du début
	public float playdistance = 8;	// l'écart x pendant le jeu
	public float closespeed = 2;	// la vitesse du rapprochement
	private GameObject playergame;	// le gameobject du player

	public virtual void Start ()
	{
		playergame = GameObject.FindGameObjectWithTag("player");
	}

	public virtual void LateUpdate ()	// après le mouvement du player
	{
		// Going from 15 to 8 at 2 per second, the close-in lasts 3.5 s; Max stops it exactly at
		// playdistance.
		if (offset.x > playdistance)	// le rapprochement du plan large à la distance de jeu
			offset.x = Mathf.Max(playdistance, offset.x - closespeed * Time.deltaTime);
		transform.position = playergame.transform.position + offset;	// la caméra suit le player
	}
}
