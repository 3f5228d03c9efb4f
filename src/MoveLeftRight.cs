/*
 * Moves the object along local x by speed per second when called each frame.
 */
using UnityEngine;

public class MoveLeftRight : MonoBehaviour {

    public void MoveRight(float speed)
    {
        transform.Translate(new Vector2(speed * Time.deltaTime, 0));
    }
}
