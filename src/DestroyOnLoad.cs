/*
 * Marker component: ApLoadLevel.LoadMenu destroys marked objects under the menu being left.
 */
using UnityEngine;

public class DestroyOnLoad : MonoBehaviour
{
}
