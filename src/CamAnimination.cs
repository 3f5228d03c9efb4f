/*
 * Zooms the camera in on a point, holds it there while map dragging and level buttons are
 * disabled, then eases it back to the origin at orthographic size 5 and re-enables input. Ani
 * starts the sequence; Update does the easing only while the coroutine keeps moveNow true.
 */
using UnityEngine;
using System.Collections;

public class CamAnimination : MonoBehaviour {

    public bool moveNow;
    
    public CamControl map;
    public loadLevel[] bt;
    public LoadLevelBT back; 
   
    private float timePassed = 0;
    private float speed = 20;
    public float time = 1.5f;

    void Update()
    {
        if (moveNow)
        {
            MoveCamNow();
        }
    }

    public void Ani(Vector2 c)
    {
        transform.position = new Vector3(c.x, c.y, transform.position.z);
        GetComponent<Camera>().orthographicSize = 0.66f;

        StartCoroutine(ShowNewLevel());
    }

    private IEnumerator ShowNewLevel()
    {
        map.allowMove = false;

        foreach (loadLevel l in bt)
        {
            l.enabled = false;
        }

        back.enabled = false;

        // Two seconds of close-up, then 1.5 seconds of easing; the camera stays wherever the
        // easing has reached when moveNow turns off.
        yield return new WaitForSeconds(2f);
        moveNow = true;


        yield return new WaitForSeconds(1.5f);
        moveNow = false;


        foreach (loadLevel l in bt)
        {
            l.enabled = true;
        }

        back.enabled = true;
        map.allowMove = true;
    }

    private void MoveCamNow()
    {
        // timePassed only grows, so the lerp fraction rises over time: after one second each frame
        // covers 1/20 of the remaining gap.
        timePassed += Time.deltaTime;
        transform.position = Vector3.Lerp(transform.position, new Vector3(0, 0, transform.position.z), timePassed / speed);
        GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 5, timePassed / speed);
    }

}
