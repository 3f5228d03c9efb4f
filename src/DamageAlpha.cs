using UnityEngine;
using System.Collections;

public class DamageAlpha : MonoBehaviour
{
    public DamageAlpha()
    {
    }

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
        var textColor = gameObject.GetComponent<UnityEngine.UI.Text>();
        textColor.color -= new Color(0, 0, 0, 0.015f);
    }
}
