/*
 * Fades the attached UI Text: each frame starts a coroutine that, 0.2 s later, lowers its alpha by
 * 0.015.
 */
using UnityEngine;
using System.Collections;

public class DamageAlpha : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        StartCoroutine("Delay");
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.2f);
        var text = gameObject.GetComponent<UnityEngine.UI.Text>();
        text.color -= new Color(0, 0, 0, 0.015f);
    }
}
