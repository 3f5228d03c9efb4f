/*
 * Backs out of profile creation: rebuilds the profile slots, tells BGSlotSave to return its panel,
 * hides and clears the slot's input and buttons, and clears crPro.Creating.
 */
using UnityEngine;

public class cancel : MonoBehaviour {

	public GameObject _Keyboard{get;set;}

	public void ChoseBT(SlotProfile slot){

		Camera.main.GetComponent<CreateSlotPro>().CreateProfileSlot();
		FindObjectOfType<BGSlotSave>().MoveUp();
		slot._ButtonCr.SetActive(false);
		slot._ButtonCanel.SetActive(false);
		slot._InputField.GetComponent<UnityEngine.UI.InputField>().text = string.Empty;
		slot._InputField.SetActive(false);
		slot.Cancel();
		GetComponent<crPro>().Creating = false;
	}
}
