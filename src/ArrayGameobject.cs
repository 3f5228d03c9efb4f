/*
 * Holds an inspector-filled array of GameObjects that other scripts read by index.
 */
using UnityEngine;

public class ArrayGameobject : MonoBehaviour
{

    public GameObject[] _GameObject;

}
