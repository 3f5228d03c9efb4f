/*
 * Opens a delete panel for one profile slot. SetUpDelete stores the slot's name. When the name
 * input is hidden and no profile is being created, ChoseBT spawns the panel at the canvas centre
 * and hands it that name and this SlotProfile.
 */
using UnityEngine;
using System.Security.Cryptography;
using UnityEngine.UI;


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
		if(!_InputField.activeSelf && !_CrPro.Creating){
			GameObject panel = (GameObject)Instantiate(delPro);
			panel.transform.SetParent(_Canvas);
			panel.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
			panel.GetComponent<DeleteProfileNow>().namee = proName;
			panel.GetComponent<DeleteProfileNow>().Slot = GetComponent<SlotProfile>();
			panel.AddComponent<DestroyOnLoad>();
		}
	}
}
