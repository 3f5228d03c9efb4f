/*
 * Toggles the sound flag on the PlayerCustom PlayerData. Start shows it as On/Off text or as a
 * sprite, depending on _ChangeSprite, and Turn or TurnSprite flip it. Unlike the music button, no
 * SoundControl is notified; the new value takes effect only where other code reads enableSound.
 */
using UnityEngine;
using UnityEngine.UI;

public class SOUNDButton : MonoBehaviour {

    public bool _ChangeSprite;
    public Text _Text;
    public Sprite _On;
    public Sprite _Off;
    public Image _Image;
    PlayerData _data;

    void Start()
    {
        _data = GameObject.Find("PlayerCustom").GetComponent<PlayerData>();

        if (!_ChangeSprite)
        {
            if (_data.enableSound)
            {
                _Text.text = "On";
            }
            else
            {
                _Text.text = "Off";
            }
        }
        else
        {
            if (_data.enableSound)
            {
                _Image.sprite = _On;
            }
            else
            {
                _Image.sprite = _Off;
            }
        }
    }

    public void Turn()
    {
        if (_data.enableSound)
        {
            _data.enableSound = false;
            _Text.text = "Off";
        }
        else
        {
            _data.enableSound = true;
            _Text.text = "On";
        }
    }

    /// <summary>
    /// Updates only _Image, so use it on sprite buttons and Turn on text buttons.
    /// </summary>
    public void TurnSprite()
    {
        if (_data.enableSound)
        {
            _data.enableSound = false;
            _Image.sprite = _Off;
        }
        else
        {
            _data.enableSound = true;
            _Image.sprite = _On;
        }
    }

}
