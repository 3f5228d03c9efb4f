/*
 * Awake lays out a horizontal row of copies of the Slot prefab under Canvas, ten slots or five
 * when SkillInven is set, starting near the top-left and stepping right by a spacing derived from
 * the screen width.
 */
using UnityEngine;

public class InventorySlot : MonoBehaviour {

	public bool SkillInven;
	public Transform Canvas;
	public RectTransform Slot;
	Vector2 _anchoredPosition;
	float _disX;
	int _slotNumber;

	void Awake(){
		_anchoredPosition.y = Screen.height/2f - Slot.rect.height ;
		_anchoredPosition.x = Slot.rect.width - Screen.width/2f;
		_disX = Screen.width/10f + (Screen.width/10f - 72f)/10f;
		if(!SkillInven)
			_slotNumber = 10;
		else{
			_slotNumber = 5;
			// Moving the start right by two and a half spacings puts five slots on the same center
			// as ten would have, since both rows then center at start plus 4.5 spacings.
			_anchoredPosition.x += _disX * 5/2;
		}
		while(_slotNumber>0){
			RectTransform slot = (RectTransform)Instantiate(Slot);
			slot.SetParent(Canvas);
			slot.anchoredPosition = _anchoredPosition;
			_anchoredPosition = new Vector2(_anchoredPosition.x + _disX,_anchoredPosition.y);
			_slotNumber --;
		}
	}
}
