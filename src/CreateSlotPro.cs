/*
 * Fills the three profile slots of the start menu and slides the logo up. Slot creation runs on
 * the first Update after enabling, and OnDisable clears the flag so it reruns on the next enable.
 * Each named profile loads its stored record, whose entries 4, 5 and 6 name gem arrays. The slot
 * shows the first map value and the sum of the other two. Slots with empty names disable their
 * delete button and show zeros.
 */
using UnityEngine;

using System.Security.Cryptography;
using UnityEngine.UI;

public class CreateSlotPro : MonoBehaviour {
	public GameObject _BlockPanel;
	public RectTransform _Canvas;
	public SlotProfile[] _Slot;
	public Transform slotControl;
	public RectTransform _Logo;
	public RectTransform _LogoImage;
	public Image[] _ButtonDel;
	public Button[] _ButtonDelButton;
	PlayerData data;
	bool hadCreate;
	bool _movingLogo;
	Vector2 tar;

    void Start(){
		data = GameObject.Find("PlayerCustom").GetComponent<PlayerData>();
		// The logo's target height is 600 on screens at least 1920 pixels wide and 300 otherwise.
		if(Screen.width >= 1920) tar = new Vector2(0,600);
		else tar = new Vector2(0,300);

		// Reparenting to the canvas, zeroing, then reparenting to the logo places the image at the
		// canvas centre, first in the logo's child order.
		_LogoImage.SetParent(_Canvas);
		_LogoImage.anchoredPosition = Vector2.zero;
		_LogoImage.SetParent(_Logo);
		_LogoImage.SetAsFirstSibling();
	}

    void Update(){
		if(enabled){
			if(!hadCreate){
				hadCreate = true;
				CreateProfileSlot();
				Debug.Log("1");
			}
			if(_movingLogo){
				// Moves 5 units a frame, then snaps to the target, so a target off a multiple of 5
				// is still hit exactly.
				if(_Logo.anchoredPosition.y < tar.y ){
					_Logo.anchoredPosition += new Vector2(0,5);
				}else{
					_Logo.anchoredPosition = tar;
					}
			}
		}
	}

    void OnDisable(){
		_BlockPanel.SetActive(false);
		hadCreate = _movingLogo = false;
		_Logo.anchoredPosition = Vector2.zero;
	}

    public void EnableMoveLogo(){
		_movingLogo = true;
	}

    public void CreateProfileSlot()
	{
		string[] profileslotLst = new string[] { string.Empty, string.Empty, string.Empty };
		// Stored names are used only when the array is non-empty; otherwise three empty names
		// leave every slot empty.
		if (PlayerPrefsX.GetStringArray("profileNames").Length != 0)
		{
			profileslotLst = PlayerPrefsX.GetStringArray("profileNames");
		}
		
		data.profiles = profileslotLst;
		
		// Exactly three slots are filled, so _Slot, _ButtonDel and _ButtonDelButton need at least
		// three entries each.
		for (int i = 0; i < 3; i++)
		{
			SlotProfile _profile = this._Slot[i];
			
			_profile.displayName = profileslotLst[i];
			_profile.GetComponent<DeleteProfile>().SetUpDelete(_profile.displayName);
			if (_profile.displayName != string.Empty)
			{
				string[] _profileData = PlayerPrefsX.GetStringArray(i.ToString());
				
				int[] _gemMapMode = PlayerPrefsX.GetIntArray(_profileData[4]);
				int[] _gemVsMode = PlayerPrefsX.GetIntArray(_profileData[5]);
				int[] _gemUniqMode = PlayerPrefsX.GetIntArray(_profileData[6]);
				int _totalStar = 0;
				
				foreach(int gem in _gemVsMode){
					_totalStar += gem;
				}
				foreach(int gem in _gemUniqMode){
					_totalStar += gem;
				}
				_ButtonDel[i].enabled = true;
				_ButtonDelButton[i].interactable = true;
				_profile.SetUpSlot(_gemMapMode[0], _totalStar);
			}
			else
			{
				_ButtonDel[i].enabled = false;
				_ButtonDelButton[i].interactable = false;
				_profile.SetUpSlot(0,0);
			}
		}
		EnableSlot(true);
	}

    public void EnableSlot(bool status){
		
		if(!status){
			foreach(SlotProfile _profile in _Slot){
				_profile._button.interactable = false;
			}
		}else{
			foreach(SlotProfile _profile in _Slot){
				_profile._button.interactable = true;
			}
		}
	}
}
