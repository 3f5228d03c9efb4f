using UnityEngine;
using System.Security.Cryptography;
using UnityEngine.UI;


/// <summary>
/// Opens the delete confirmation for this slot's profile name.
/// </summary>
public class DeleteProfile : MonoBehaviour {
	public crPro _CrPro;
	public GameObject _InputField;
	public CreateSlotPro cr;
	public GameObject delPro;
	public RectTransform _Canvas;
	string proName;
	public void SetUpDelete(string name){
		proName = name;
	}
	
	public void ChoseBT(){
		// Blocked while the name input is open or while a profile is being created.
		if(!_InputField.activeSelf && !_CrPro.Creating){
			GameObject temp = (GameObject)Instantiate(delPro);
			temp.transform.SetParent(_Canvas);
			temp.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
			temp.GetComponent<DeleteProfileNow>().namee = proName;
			temp.GetComponent<DeleteProfileNow>().Slot = GetComponent<SlotProfile>();
			temp.AddComponent<DestroyOnLoad>();
		}
	}
}
