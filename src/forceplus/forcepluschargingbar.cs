using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class forcepluschargingbar : MonoBehaviour   // le script du forceplus temps jauge
{

    private Image chargeforceplus;  // l'image de la jauge forceplus
    private float timewait;   // le temps d'attente pour le retour à 94
    /// <summary>
    /// Drains from 94 at 44 / forcepluswait per second, the same rate that forceplus spends its
    /// 86.6 budget.
    /// </summary>
    private float charge = 94; // la taille de la jauge à 94
    /// <summary>
    /// n is 0 while the gauge sits full and idle, and 1 while a drain runs.
    /// </summary>
    private int n; // la variable pour le reset de la jauge
    private GameObject playergame;  // le gameobject du player
    private bool playerdead;    // boolean de mort du player

    public virtual void Start ()
	{
		playergame = GameObject.FindGameObjectWithTag("player");    // l'affilier player à l'objet playergame

        chargeforceplus = gameObject.GetComponent<Image>(); // comme je peux pas drag and drop en csharp je dois le declarer dans start
        chargeforceplus.rectTransform.sizeDelta = new Vector2(94, 20);  // par défaut la taille de la jauge est 94 pour corriger le "0f" bug
    }

    public virtual void Update ()
	{
        playerdead = playergame.GetComponent<player>().dead;    // update de la variable playerdead

        // The gauge freezes while the player is dead.
        if (playerdead == false)
        forcepluschargement();  // quand le player n'est pas mort, on appel la fonction forceplus jauge
    }

	public virtual void forcepluschargement () // la fonction forceplus charging bar
    {
        // Refills once forceplus has ended, then stays idle until the next forceplus.
        if (playergame.GetComponent<player>().forceplus == false && n == 1) // si il n'est pas en forceplus et n à 1 on remet les valeurs par défaut et n à 0
            {
                chargeforceplus.rectTransform.sizeDelta = new Vector2(94, 20);   // le sizedelta le image.sizedelta
                charge = 94;
                n = 0;
            }
			
        if (playergame.GetComponent<player>().forceplus) // le boolean forceplus est true dans player.cs donc on commence la jauge
            {
                timewait = playergame.GetComponent<player>().forcepluswait; // le temps dans player script le temps du forceplus

                if (n == 0) // si c'est 0 la variable n on remet les 94 de la taille de la jauge
                {
                    chargeforceplus.rectTransform.sizeDelta = new Vector2(94, 20);    // le sizedelta le image.sizedelta
                    charge = 94;    
                    n = 1;  
                }
                        
                // Width and charge drop by the same amount, so they stay in step. With
                // forcepluswait 1, the 86.6 budget ends after about 1.97 seconds with charge near
                // 7.4.
                if (charge > 0) // si la variable de la jauge est supérieur à 0
                {
				chargeforceplus.rectTransform.sizeDelta -= new Vector2((44/ timewait) * Time.deltaTime, 0); // le sizedelta le image.sizedelta
					charge -= (44 / timewait) * Time.deltaTime; // la variable de la jauge baisse en fonction du temps d'attente
                }

                // If charge reaches 0 while forceplus is still on, the width snaps back to 94.
                // charge stays at or below 0, so no further draining happens until the reset.
                if (charge <= 0) // si la variable charge est inférieur au montant à baisser on le remet à 94
                    chargeforceplus.rectTransform.sizeDelta = new Vector2(94, 20);    // le sizedelta le image.sizedelta
            }
    }
}
