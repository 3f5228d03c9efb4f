/*
 * One equip slot in the shop. It finds its index in the shop's _Inventory array, positions itself
 * by that index, and shows the card at the same index in the player's equipped skill or unit list.
 * RemoveSlot works only when Achievement.Tutorial is true; it drops the slot's card from that list
 * and empties the slot.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

public class ShopSlot : MonoBehaviour {
	public RectTransform _Inven;
	public bool _Center;
	public string CardName { get; set; }

	public ShopCard ShopCard { get; set; }
	public Shop _shop;
	public Sprite _NullSprite;
	public Image _Image;
	private PlayerData _data;

	private int _index;
	void Awake () {
		_data = GameObject.Find("PlayerCustom").GetComponent<PlayerData>();
		// Left layout puts slot 0 at x 45 and steps by 77. Centered layout with 5 slots gives x
		// -154, -77, 0, 77 and 154.
		_index = _shop._Inventory.ToList().IndexOf(this);
		if(!_Center)
			GetComponent<RectTransform>().anchoredPosition = new Vector2(45 + _index * 77,43);
		else
			GetComponent<RectTransform>().anchoredPosition = new Vector2( _index * 77 - ( _shop._Inventory.Length - 1) * 77 / 2f,43);
	}
	
	public void Enable(){
		if(_shop.isSkillShop){
			// Slots past the end of the equipped list keep their current name and image.
			if(_data.cardSkillUse.Count >= _index + 1){
				CardName = _data.cardSkillUse[_index].CardName;
				_Image.sprite = _data.cardSkillUse[_index].CardImage;
			}
		}else{
			if(_data.cardUnitUse.Count >= _index + 1){
				CardName = _data.cardUnitUse[_index].CardName;
				_Image.sprite = _data.cardUnitUse[_index].CardImage;
			}
		}		
	}

	public void RemoveSlot(){
		if(Achievement.Tutorial && CardName != null && CardName != string.Empty){
			if(_shop.isSkillShop){
				foreach(CardUse item in  _data.cardSkillUse){
					if(item.CardName == CardName) {
						// Breaking right after Remove stops the foreach from going on over the
						// changed list.
						_data.cardSkillUse.Remove(item);
						break;
					}
				}
			}
			else{
				foreach(CardUse item in  _data.cardUnitUse){
					if(item.CardName == CardName){
						_data.cardUnitUse.Remove(item);
						break;
					}
				}
			}
			ShopCard.CardInUse = false;
			ShopCard._SelectImage.enabled =false;
			CardName = null;
			_Image.sprite = _NullSprite;
		}
	}
	/// <summary>
	/// Disabling empties the slot's image and name without touching the player's lists.
	/// </summary>
	void OnDisable(){
		Reset();
	}
	public void Reset(){
		_Image.sprite = _NullSprite;
		CardName = null;
	}
}
