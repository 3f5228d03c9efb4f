/*
 * Keeps the two currency labels in step with PlayerData. It also opens purchase panels under the
 * canvas and starts in-app purchasing setup on every request.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gold : MonoBehaviour
{
    public RectTransform _Canvas;
    public GameObject _CashPanel;
    public GameObject _CashDiamonPanel;
    public Text _Gold;
    public Text _GoldBuy;
    private PlayerData _data;
    /// <summary>
    /// These hold the last values written to the labels, so text is rebuilt only when a value
    /// changes. Because they start at 0, a balance of 0 leaves its label untouched until it
    /// changes.
    /// </summary>
    int _oldGold;
    int _oldGoldBuy;
    UltimateMobileScripts ulti;
    void Start()
    {
        _data = GameObject.Find("PlayerCustom").GetComponent<PlayerData>();

        ulti = GameObject.Find("PlayerCustom").GetComponent<UltimateMobileScripts>();
    }
    void Update()
    {
        if (_data.gold != _oldGold)
        {
            _Gold.text = _data.gold + "";
            _oldGold = _data.gold;
        }
        if (_data._GoldBuy != _oldGoldBuy)
        {
            _GoldBuy.text = _data._GoldBuy + "";
            _oldGoldBuy = _data._GoldBuy;
        }
    }

    public void ShowCashPanel()
    {
        if (Achievement.Tutorial)
        {
            // The panel is created, centered and drawn last only while Achievement.Tutorial is
            // true; InitIAP runs either way.
            RectTransform a = Instantiate(_CashPanel).GetComponent<RectTransform>();
            a.SetParent(_Canvas);
            a.anchoredPosition = Vector2.zero;
            a.SetAsLastSibling();
        }
        ulti.InitIAP();
        
    }

    public void ShowCashDiamonPanel()
    {
        if (Achievement.Tutorial)
        {
            RectTransform a = Instantiate(_CashDiamonPanel).GetComponent<RectTransform>();
            a.SetParent(_Canvas);
            a.anchoredPosition = Vector2.zero;
            a.SetAsLastSibling();
        }
        ulti.InitIAP();
    }
}
