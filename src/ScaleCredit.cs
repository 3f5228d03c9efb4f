/*
 * Doubles the RectTransform size once at Start when the screen width is at least the fixed pixel
 * threshold, and leaves it unchanged otherwise.
 */
using UnityEngine;

public class ScaleCredit : MonoBehaviour
{
    private void Start()
    {
        if (Screen.width >= 1920)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = gameObject.GetComponent<RectTransform>().sizeDelta * 2f;
        }
    }

    private void Update()
    {
    }
}
