/*
 * Draws an on-screen text field at button, keeping up to 7 typed characters in Parameter.
 */
using UnityEngine;

public class CheatInbox : MonoBehaviour {

    public string Parameter;
    public Vector2 button;
    void OnGUI()
    {
        Parameter = GUI.TextField(new Rect(button.x,button.y,Screen.width / 2f,Screen.height / 20f), Parameter, 7);
    }
    

}
