using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class blackscreen : MonoBehaviour        // le script du fondu au noir en apparaissant quand on meurt
{
	public Image r;	// l'image du fondu noir

	public virtual void Start ()
	{
		r.enabled = true;        // l'image du fondu noir enable true
		r.color = Color.black;   // couleur noire
		int change = 1;	// 1 pour le fondu noire
		// The fade starts fully opaque, with alpha 1.
		Color c = r.color; c.a = change; r.color = c;	// le changement de couleur
        PlayerPrefs.SetInt("theend", 0);	// mettre à 0 le theend sinon il peut pas single score(level 10)
	}
	
	public virtual void Update ()	// le fondu au noir
	{
		// At 0.5 per second the fade takes 2 seconds to go from alpha 1 to 0.
		r.color = new Color(r.color.r, r.color.g, r.color.b, r.color.a - (0.5f * Time.deltaTime));	// le fondu à 0.5f
		// Update keeps running after the fade, so alpha is pinned back to 0 every frame.
		if (r.color.a <= 0)	// quand a arrive à 0 le fondu est fini 
		{
			int change = 0;	// garde les valeurs normal r1 g1 b1
			Color c = r.color; c.a = change; r.color = c;	// la couleur
			r.enabled = false;	// enable false pour pas faire d'erreur de couleur + optimisation
		}
	}
}
