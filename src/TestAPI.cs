/*
 * On Awake, requests url and stores the response text in value once the download finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TestAPI : MonoBehaviour
{

    public string url;

    public string value;

    private WWW www;

    private void Awake()
    {
        StartCoroutine("Wait");


    }

    IEnumerator Wait()
    {
        www = new WWW(url); yield return www;
        value = www.text;
    }

}
