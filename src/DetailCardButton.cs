/*
 * Toggles a card between its normal view and a detail view with up to five description lines.
 * ShowDetail flips IsTurnOn and swaps _Show and _Hiden, _ShowDescription and the sprite camera
 * taken from the main camera's SpriteFontGUITexture. ChangeDescription writes and stacks the
 * texts. OnDisable clears the descriptions and closes an open detail view, so each enable starts
 * in the normal view.
 */
using UnityEngine;
using UnityEngine.UI;
public class DetailCardButton : MonoBehaviour
{
    public GameObject _ShowDescription;
    public Font Font;
	public string[] _Description;
	public Color c;
    public GameObject _Hiden;
    public GameObject _Show;
    [HideInInspector]
    public SpriteFontGUITexture unit;
    public Text[] _CardDescription = new Text[5];
	public string _CardInfo { get; set; }
	public Texture2D _BG { get; set; }
	
	
	void Start()
	{
		unit = Camera.main.GetComponent<SpriteFontGUITexture>();
	}

	void  OnDisable()
	{
		_Description = new string[5];

        if (IsTurnOn)
        {
            ShowDetail();
        }
	}

	void OnEnable()
	{
        _Hiden.SetActive(false);
        if (_Show)
        {
            _Show.SetActive(true);
        }
	}

    public void Enable()
    {
        
    }

    public void Disable()
    {
        
    }
	int _line;

    public void ChangeDescription()
    {
        _line = 0;
        // Lays lines out from slot 4 upward at y = _line * 8. Text over 25 characters adds one
        // extra step, and text over 50 adds two, before its own position is set. Example: slot 4
        // with 30 characters sits at y 8, and an empty slot 3 then sits at y 16.
        for (int i = 4; i >= 0; i--)
        {
            if (_Description[i] != null && _Description[i] != string.Empty)
            {
                _CardDescription[i].text = _Description[i];
                if (_Description[i].Length > 25)
                {
                    if (_Description[i].Length > 50)
                    {
                        _line += 2;
                    }
                    else
                    {
                        _line += 1;
                    }
                }
                
            }
            else
            {
                _CardDescription[i].text = string.Empty;
            }
            _CardDescription[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(1.6f, _line * 8);
            _line += 1;
        }

    }

	bool IsTurnOn ;

	public void ShowDetail()
	{
        if (IsTurnOn)
        {
            IsTurnOn = false;
            _Hiden.SetActive(false);
            // unit can be null before Start runs or when the main camera lacks the component.
            if (unit && unit.spriteCam)
            {
                unit.spriteCam.SetActive(true);
            }
            _Show.SetActive(true);
            _ShowDescription.SetActive(false);                        
        }
        else
        {
            IsTurnOn = true;
            _Hiden.SetActive(true);

            if (unit && unit.spriteCam)
            {
                unit.spriteCam.SetActive(false);
            }
            _Show.SetActive(false);
            _ShowDescription.SetActive(true);
        }
	}
}
