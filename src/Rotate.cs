/*
 * Spins the object about its Y axis at 100 degrees per second, starting from the Euler angles it
 * had at Start.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
    private Vector3 angle;

    private void Start()
    {
        this.angle = transform.eulerAngles;
    }

    private void Update()
    {
        this.angle.y += Time.deltaTime * 100f;
        transform.eulerAngles = this.angle;
    }
}
