/*
 * Shows floating damage and buff numbers. ShowText takes a text object from the pool, then sizes,
 * colors and places it on the canvas below the world point and queues it in allDisplay. Each popup
 * is removed 0.42 seconds later. Because every popup uses the same delay, DestroyDisplay takes the
 * front entry. Update detaches every popup from the canvas when the time scale drops to zero.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class DisplayText
{
    public RectTransform _Rect;
    public Vector2 _WorldPosition;

    public DisplayText(RectTransform _Rect, Vector2 _WorldPosition)
    {
        this._Rect = _Rect;
        this._WorldPosition = _WorldPosition;
    }
}

public class TextDisplay : MonoBehaviour
{
    public Color _Attack;
    public Color _Buff;

    public GameObject _DamageDisplay;
    public RectTransform _Canvas;

    bool _pause;

    Vector2 _normalScale;
    Vector2 _specicalScale;

    int _moveText;

    List<DisplayText> allDisplay = new List<DisplayText>();

    void Start()
    {
        // Screens 1920 pixels wide or more get a scale of 0.2, smaller screens 0.1; special popups
        // are three times larger.
        if (Screen.width >= 1920)
        {
            _normalScale = 0.2f * Vector2.one;
            _specicalScale = 0.2f * Vector2.one * 3f;
        }
        else
        {
            _normalScale = 0.1f * Vector2.one;
            _specicalScale = 0.1f * Vector2.one * 3f;
        }
    }

    public void ShowText(int amount, Vector2 tranPos, bool Special)
    {
        RectTransform rect = ObjectPoolManager.CreatePooled(_DamageDisplay, Vector2.zero, Quaternion.identity).GetComponent<RectTransform>();
        rect.SetParent(_Canvas);
        rect.SetAsFirstSibling();
        Text text = rect.GetComponent<Text>();

        if (Special)
        {
            rect.localScale = _specicalScale;
        }
        else
        {
            rect.localScale = _normalScale;
        }
        // Positive amounts use the attack color. Zero or negative amounts use the buff color and
        // show the absolute value, e.g. -15 shows 15.
        if (amount > 0)
        {
            text.color = _Attack;
            text.text = amount.ToString();
        }
        else
        {
            text.color = _Buff;
            text.text = (-amount).ToString();
        }
        Vector2 wordToScreen = Camera.main.WorldToScreenPoint(tranPos);
        if (Special)
        {
            // x is measured from the screen centre, e.g. screen x 1200 on a 1920-wide screen gives
            // 240. Special popups sit at y -20 instead of 20.
            rect.anchoredPosition = new Vector2(wordToScreen.x - Screen.width / 2f, -20f);
        }
        else
        {
            rect.anchoredPosition = new Vector2(wordToScreen.x - Screen.width / 2f, 20f);
        }

        allDisplay.Add(new DisplayText(rect, tranPos));
        Invoke("DestroyDisplay", 0.42f);
    }

    void DestroyDisplay()
    {
        allDisplay[0]._Rect.SetParent(null);
        ObjectPoolManager.DestroyPooled(allDisplay[0]._Rect.gameObject);
        allDisplay.RemoveAt(0);
    }

    void PauseGame()
    {
        foreach (DisplayText d in allDisplay)
        {
            d._Rect.SetParent(null);
        }
    }

    void Update()
    {
        if (Time.timeScale == 0 && !_pause)
        {
            _pause = true;
            PauseGame();
        }
        else if (Time.timeScale != 0 && _pause)
        {
            _pause = false;
        }
    }

    void FixedUpdate()
    {
        // Raises every stored world position by 0.32 once every four physics steps.
        if (_moveText == 0)
        {
            _moveText++;
            for (int i = 0; i < allDisplay.Count; i++)
            {
                allDisplay[i]._WorldPosition.y += 0.32f;
            }
        }
        else if (_moveText == 3)
        {
            _moveText = 0;
        }
        else
        {
            _moveText++;
        }
    }
}
