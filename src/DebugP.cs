/*
 * Shows a running unit total on the attached GUIText every frame; DebugUnit adds a signed amount
 * to it.
 */
using UnityEngine;

public class DebugP : MonoBehaviour {
    
    private GUIText gui;
    private int curUnit;

    void Start()
    {
        gui = GetComponent<GUIText>();
    }

    void Update()
    {
        gui.text = curUnit + " : unit ";
    }

    public void DebugUnit( int u)
    {
        curUnit = curUnit + u; 
    }
}
