/*
 * Builds text in _Input: input appends the pressed key's label, and Del removes the last character
 * and does nothing when the text is empty.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI; 

public class VirtualKeyboard : MonoBehaviour {

    public Text _Input;

    public void input(Text key)
    {
        _Input.text += key.text;
    }

    public void Del()
    {
        if (_Input.text.Length != 0)
        {
            _Input.text = _Input.text.Remove(_Input.text.Length - 1);
        }
        
    }
}
