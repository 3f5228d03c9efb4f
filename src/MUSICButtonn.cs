/*
 * Toggles the music flag on the PlayerCustom PlayerData and calls SoundControl.SoundChange after
 * each flip. Start shows the stored state as On/Off text or as a sprite, depending on
 * _ChangeSprite. Turn and TurnMusic each update only their own widget, so a button must call the
 * one that matches its setup.
 */
using UnityEngine;
using UnityEngine.UI;

public class MUSICButtonn : MonoBehaviour
{

    public bool _ChangeSprite;
    public Text _Text;
    public Image _Image;
    public Sprite _On;
    public Sprite _Off;
    public SoundControl _soundControl;

    PlayerData _data;

    void Start()
    {
        _data = GameObject.Find("PlayerCustom").GetComponent<PlayerData>();
        // Falls back to the SoundControl on the main camera when none is assigned in the
        // inspector.
        if (!_soundControl)
        {
            _soundControl = Camera.main.GetComponent<SoundControl>();
        }

        if (!_ChangeSprite)
        {
            if (_data.enableMusic)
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
            if (_data.enableMusic)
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
        if (_data.enableMusic)
        {
            _data.enableMusic = false;
            _Text.text = "Off";
            _soundControl.SoundChange();
        }
        else
        {
            _data.enableMusic = true;
            _Text.text = "On";
            _soundControl.SoundChange();
        }
    }

    /// <summary>
    /// This is the sprite version of Turn. It never touches _Text, so it suits buttons that have
    /// _ChangeSprite set.
    /// </summary>
    public void TurnMusic()
    {
        if (_data.enableMusic)
        {
            _data.enableMusic = false;
            _Image.sprite = _Off;
            _soundControl.SoundChange();
        }
        else
        {
            _data.enableMusic = true;
            _Image.sprite = _On;
            _soundControl.SoundChange();
        }
    }

}
