/*
 * Destroys the parent GameObject 2.75 seconds after Destroy is called, through a coroutine started
 * by name.
 */
using UnityEngine;
using System.Collections;

public class DestroyDelay : MonoBehaviour {

    public void Destroy()
    {
        StartCoroutine("Delay");
    }

    private IEnumerator Delay()
    {
        yield return new WaitForSeconds(2.75f);
        Destroy(transform.parent.gameObject);
    }
}
