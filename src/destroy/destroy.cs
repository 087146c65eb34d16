/*
 * Destroys its own GameObject 0.1 seconds after it starts.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[System.Serializable]
public class destroy : MonoBehaviour	// le script du destroy
{
    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine.
    /// </summary>
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(0.1F);
        Destroy(this.gameObject);
    }

    public virtual void Update()
    {
    }
}
