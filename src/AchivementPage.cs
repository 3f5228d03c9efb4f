/*
 * Builds a paged achievement list from _AchivementData. On enable it resets to page 1, gives
 * itself to the shared Achievement object, reorders the data by claim state, then fills the
 * on-screen slots; ChangePage moves between pages and redraws. Claim state comes from the
 * PlayerData on the "PlayerCustom" object: names in _AchievementIdWait can be claimed, and names
 * in _AchievementReceived have already been claimed. The Image, Text, Button and effect arrays are
 * parallel, with one entry per slot, and each must be at least as long as _Achivement.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable]
public class AchivementData
{
    public string _Name;
    public int _Gold;
    public bool _Diamon;
}

public class AchivementPage : MonoBehaviour
{
    public Sprite _Gold, _Diamon;
    public Color _UnlockColor, _UnlockDiamonColor, _UnlockedColor;
    public Sprite _WailtSprite, _NomalSprite;
    public Achievement _Achievement;
    public index _Index;
    public Image[] _AchivementIcon;
    public Image[] _AchivementBG;
    public GameObject[] _AchivementEffect;
    public Text[] _Achivement;
    public Text[] _AchivementGold;
    public Button[] _AchivementButton;
    public AchivementData[] _AchivementData;

    private PlayerData _Data;
	private Image i;
    
    void Awake()
    {
        // Runs in Awake so _Data is set before OnEnable sorts and draws, since both read its
        // lists.
        _Data = GameObject.Find("PlayerCustom").GetComponent<PlayerData>();
    }

    /// <summary>
    /// Reorders the array in place by comparing each slot j with every later slot k and swapping on
    /// three rules. A claimable k moves above a non-claimable j. A k that is neither claimable nor
    /// claimed moves above a claimed j. A cheaper k moves above j when both have the same wait and
    /// received state. Example: [A claimed 50, B claimable 100] swaps at j=0, k=1 to give [B, A].
    /// </summary>
    void CollocationAchivement()
    {
        //đưa các achivement chưa nhận thưởng lên trước, đã nhận thưởng xuống dưới
        for (int j = 0; j < _AchivementData.Length; j++)
        {
            for (int k = j; k < _AchivementData.Length; k++)
            {
                if(_Data._AchievementIdWait.Contains(_AchivementData[k]._Name) && !_Data._AchievementIdWait.Contains(_AchivementData[j]._Name))
                {
                    AchivementData saveA = _AchivementData[k];
                    _AchivementData[k] = _AchivementData[j];
                    _AchivementData[j] = saveA;
                }
                else if (!_Data._AchievementReceived.Contains(_AchivementData[k]._Name) && !_Data._AchievementIdWait.Contains(_AchivementData[k]._Name))
                {
                    if (_Data._AchievementReceived.Contains(_AchivementData[j]._Name))
                    {
                        AchivementData saveA = _AchivementData[k];
                        _AchivementData[k] = _AchivementData[j];
                        _AchivementData[j] = saveA;
                    }
                }
                else if (_AchivementData[k]._Gold < _AchivementData[j]._Gold)
                {
                    if (_Data._AchievementIdWait.Contains(_AchivementData[k]._Name) == _Data._AchievementIdWait.Contains(_AchivementData[j]._Name) &&
                    _Data._AchievementReceived.Contains(_AchivementData[k]._Name) == _Data._AchievementReceived.Contains(_AchivementData[j]._Name))
                    {
                        AchivementData saveA = _AchivementData[k];
                        _AchivementData[k] = _AchivementData[j];
                        _AchivementData[j] = saveA;
                    }
                }
            }
        }
    }

    void OnEnable()
    {
        // Pages are 1-based, and every enable starts again at page 1.
        _Index.indexs = 1;
        _Achievement.AchivementPage = this;
        CollocationAchivement();
        ShowAchivement();
    }

    public void ChangePage(int index)
    {
        // Page bounds are fixed at 1 to 7 whatever the data length; a step past either end is
        // ignored.
        if ((_Index.indexs == 1 && index == -1))
            return;

        if ((_Index.indexs == 7 && index == 1))
            return;
        _Index.indexs += index;
        // Effects from a claim on the previous page are switched off before the slots are redrawn.
        foreach (GameObject obj in _AchivementEffect)
        {
            obj.SetActive(false);
        }
        ShowAchivement();
    }

    public void ShowAchivement()
    {
        for (int i = 0; i < _Achivement.Length; i++)
        {
            // Maps slot i on the current page to a data index: with 4 slots on page 2, slot 0
            // shows entry 4.
            int _index = i + _Achivement.Length * (_Index.indexs - 1);

            if (_index < _AchivementData.Length)
            {
                _AchivementIcon[i].enabled = true;
                _AchivementButton[i].onClick.RemoveAllListeners();
                _AchivementBG[i].enabled = true;
                _Achivement[i].text = _AchivementData[_index]._Name;
                _AchivementGold[i].text = "" + _AchivementData[_index]._Gold;

                if (_Data._AchievementIdWait.Contains(_AchivementData[_index]._Name))
                {
                    _AchivementBG[i].sprite = _WailtSprite;
                    _AchivementButton[i].interactable = true;
                    _Achivement[i].color = _UnlockColor;
                    if(!_AchivementData[_index]._Diamon)
                    {
                        _AchivementGold[i].color = _UnlockColor;
                        _AchivementIcon[i].sprite = _Gold;
                    }
                    else
                    {
                        _AchivementGold[i].color = _UnlockDiamonColor;
                        _AchivementIcon[i].sprite = _Diamon;
                    }    

                    // These locals are declared per iteration, so each listener keeps its own
                    // button, effect and _index. The entry itself is read from the array at click
                    // time.
                    Button bt = _AchivementButton[i];
                    GameObject effect = _AchivementEffect[i];
                    bt.onClick.RemoveAllListeners();
                    bt.onClick.AddListener(() =>
                    {
                        _Achievement.GetGoldAchivement(_AchivementData[_index]._Name, _AchivementData[_index]._Gold, bt, effect, _AchivementData[_index]._Diamon);
                    });
                }
                else
                {
                    // Not claimable: claimed entries hide the reward icon and grey both texts with
                    // _UnlockedColor, while the others keep the reward icon and colours.
                    _AchivementBG[i].sprite = _NomalSprite;
                    if (_Data._AchievementReceived.Contains(_AchivementData[_index]._Name))
                    {
                        _AchivementIcon[i].enabled = false;
                        _AchivementGold[i].color = _Achivement[i].color = _UnlockedColor;
                        
                    }
                    else
                    {
                        _AchivementIcon[i].enabled = true;
                        _Achivement[i].color = _UnlockColor;
                        if (!_AchivementData[_index]._Diamon)
                        {
                            _AchivementGold[i].color = _UnlockColor;
                            _AchivementIcon[i].sprite = _Gold;
                        }
                        else
                        {
                            _AchivementGold[i].color = _UnlockDiamonColor;
                            _AchivementIcon[i].sprite = _Diamon;
                        }
                    }
                   
                }
            }
            else
            {
                // Slots past the end of the data are blanked and their buttons disabled.
                _AchivementBG[i].enabled = false;
                _Achivement[i].text = string.Empty;
                _AchivementGold[i].text = string.Empty;
                _AchivementButton[i].interactable = false;
                _AchivementIcon[i].enabled = false;
            }
        }
    }
}
