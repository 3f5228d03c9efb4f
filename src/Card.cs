/*
 * Builds and maintains the on-screen UI for one card under the scene's Canvas. SetCard runs from
 * Start: it creates a text label from PlayerData.Data.CardInfo (cards only) and a button object
 * from the _CardEvent prefab, then sizes the button and places it with UpdateCardPosition. Each
 * UpdateCardPosition call raises _changePos, so the next Update calls base.Update once and moves
 * the label relative to centerHub. ShowCardLevel then fills the label with either the in-game cost
 * or the owned level. Both created objects live under the Canvas, so OnDestroy removes them by
 * hand.
 */
using UnityEngine;

using UnityEngine.UI;



public class Card : HUBControl {

	public string cardName="test";
	public Sprite disableTex;
	public bool IsCard= true;
	public GameObject _CardEvent;

	public bool isMagic{get;set;}

	protected PlayerIngame player;

	/// <summary>
	/// UI from Canvas must have RectTransform 
	/// 
	/// </summary>

	protected RectTransform _CardPositon;
	protected Image _CardImage;
	protected Button _Event;
	
	protected Transform _Canvas;

	protected GameObject _EventControl;

	

	//unit only
	protected string cardLVShow="Buy Now";
	protected Text _text;
	protected bool _showText= true;

	protected GameObject _cardInfo;

	protected GameObject _Object;

	RectTransform _rectTransform;
	/// <summary>
	/// Base scale for the card art; Start doubles it to 4 on larger screens.
	/// </summary>
	float _originScale= 2f;

	bool _HaveRect;

	/// <summary>
	/// Starts true so the first Update after the label exists positions it; UpdateCardPosition sets
	/// it again.
	/// </summary>
	bool _changePos= true;

	public bool allowUse = true;

	public Font Font{ get; set; }

	public bool _FirstBin{ get; set; }

	Vector2 _halfScreen;

	protected override void Start(){

		// Both dimensions must exceed the limits, so 1280x720 keeps scale 2 because its height is
		// not above 720.
		if(Screen.width>1110 && Screen.height > 720){
			_OriginScale= _originScale*2;
		}else{
			_OriginScale= _originScale;
		}

		// Captured once here; Update subtracts it so label positions are measured from the screen
		// centre.
		_halfScreen= new Vector2(Screen.width/2f,Screen.height/2f);

		base.Start();

	
		
		
		// A Canvas assigned beforehand is kept; otherwise the object named "Canvas" is looked up.
		if(!_Canvas){
		_Canvas= GameObject.Find("Canvas").transform;
		}

		//create Magic card
		SetCard();
		
		// SetCard has to run first, because ShowCardLevel writes to the _text and _CardImage it
		// creates.
		if(IsCard){
		//unit + spell	
		player= Camera.main.GetComponent<PlayerIngame>();
		ShowCardLevel();
		}
	}

	protected override void OnGUI(){
		
	}
	





	protected override void Update(){


			// The body runs once per UpdateCardPosition call, and only after the label has been
			// made. base.Update is also called only on that frame.
			if(_changePos && _HaveRect){
			_changePos= false;
			base.Update();


					// The label goes below centerHub, with the y axis flipped by Screen.height
					// minus y. For 1920x1080, _halfScreen is (960,540) and the drop is
					// (scaleY+10)*1080/532. Widths strictly between 1280 and 1920 use scaleY-20
					// instead.
					if(Screen.width>1280 && Screen.width < 1920){
					_rectTransform.anchoredPosition = new Vector2(centerHub.x - _halfScreen.x , Screen.height - centerHub.y - _halfScreen.y  - (scaleY-20)* Screen.height/532);
					}else if(Screen.width>= 1920){
						_rectTransform.anchoredPosition = new Vector2(centerHub.x - _halfScreen.x , Screen.height - centerHub.y - _halfScreen.y  - (scaleY+10)* Screen.height/532);
						_text.fontSize= 28 ;
					}
					else{
					_rectTransform.anchoredPosition = new Vector2(centerHub.x - _halfScreen.x , Screen.height - centerHub.y - _halfScreen.y  - (scaleY+10)* Screen.height/532);
					}
			}



	}

	protected virtual void SetCard(){
	
		// Nothing is built without a Canvas or when this object carries a Camera.
		if(_Canvas && !GetComponent<Camera>()){


			if(IsCard ){

				// The label starts off-screen at (-100,-100) until Update moves it.
				_cardInfo= Instantiate( PlayerData.Data.CardInfo, new Vector2(-100,-100),Quaternion.identity) as GameObject;
				_cardInfo.name= (name + "info");
				_cardInfo.transform.SetParent(_Canvas);
				_cardInfo.transform.localScale= Vector3.one;
				_rectTransform= _cardInfo.GetComponent<RectTransform>();
				_text= _cardInfo.GetComponent<Text>();
				_HaveRect= true;

				// Putting it first among the siblings draws it behind later Canvas children.
				if(_FirstBin){
				_cardInfo.transform.SetAsFirstSibling();
				}
			}
			_EventControl = Instantiate(_CardEvent) as GameObject;
			_EventControl.transform.SetParent(_Canvas);
			_CardPositon= _EventControl.GetComponent<RectTransform>();
			
			_CardImage= _EventControl.GetComponent<Image>();
			_Event= _EventControl.GetComponent<Button>();
			
			// The sprite is built from the whole texture with a centred pivot. SetNativeSize then
			// sizes the button to the texture's pixels before the 2 or 4 scale applies.
			if(originImage){	
			_CardImage.sprite= UnityEngine.Sprite.Create(originImage,new Rect(0,0,originImage.width, originImage.height), new Vector2(0.5f, 0.5f)); 
				// On screens larger than 1110x720 the button scale is 4, otherwise 2, matching the
				// doubled _OriginScale.
				if(Screen.width>1110 && Screen.height > 720){
					_CardPositon.localScale= new Vector3(4f,4f,1);
				}else{
					_CardPositon.localScale= new Vector3(2f,2f,1);
				}
			_CardImage.SetNativeSize();
			}else{
			Debug.LogWarning("Missing image : " + cardName);
			}

				UpdateCardPosition();
				if(_FirstBin){
				_EventControl.transform.SetAsFirstSibling();
				}
			
		}else{
			if(!GameObject.Find("Canvas")){
			Debug.LogWarning("no Canvas");
			}
		}
		
		
	}

	public void UpdateCardPosition(){

		//1280 720 Png 128
		//1920  1080

		if(Screen.width>1110 && Screen.height > 720){

			// Offsets are taken from the screen centre, with y negated so that ratioY 0 is the
			// top. For 1280x720 (the smaller branch), x = ratioX*1280 - 640 - ratioX*2w + w.
			// ratioX 0 gives -640+w, the left edge. ratioX 1 gives 640-w, the right edge. The
			// image scaled by 2 therefore stays on screen.
			_CardPositon.anchoredPosition= new Vector2( ratioX*Screen.width - (Screen.width/2f) - ratioX*(originImage.width*4) + originImage.width*2, - (ratioY*Screen.height - (Screen.height/2f) - ratioY*(originImage.height*4) + originImage.height*2 ));
		}else{

			_CardPositon.anchoredPosition= new Vector2(  ratioX*Screen.width - (Screen.width/2f) - ratioX*(originImage.width*2) + originImage.width, - (ratioY*Screen.height - (Screen.height/2f) - ratioY*(originImage.height*2) + originImage.height) ); 
		}

		_changePos= true;
	}
	
	//for unit only
	public void ShowCardLevel(){


		// Shows the default "Buy Now" at first; the owned-card search below may replace it.
		if(_showText){
		_text.text= cardLVShow;
		}else if(_text){
		_text.text= string.Empty;
		}
		
		
		// Searches the owned skill or unit cards by cardName.
		if(isMagic){
			foreach (MyCard m in PlayerData.Data.mySkillCard)
			{
				if(m.cardName==cardName){
					// In scene "1" the cost comes from the matching inventory entry. Elsewhere the
					// label shows "LV : " plus the level, and the image material is cleared.
					if(Application.loadedLevelName=="1"){
					
						foreach(CardInventory card in PlayerData.Data._SkillCardData){
							if(card.cardName == m.cardName){
								cardLVShow= card.costIngame.ToString();
								if(_showText){
								_text.text= cardLVShow;
								}else{
								_text.text= string.Empty;
								}
							}
						}
					}else{
						
						cardLVShow= "LV : " + m.level;
						if(_showText){
						_text.text= cardLVShow;
						}else{
						_text.text= string.Empty;
						}

						_CardImage.material = null;

						
					}
					// Stops at the first match. An unowned card keeps the "Buy Now" text.
					return;
				}
			}
			
		}else{
			foreach (MyCard m in PlayerData.Data.myUnitCard)
			{
				if(m.cardName== cardName){
					if(Application.loadedLevelName=="1"){
						foreach(CardInventory card in PlayerData.Data._UnitCardData){
							if(card.cardName == m.cardName){
								cardLVShow = card.costIngame.ToString();
								if(_showText){
								_text.text= cardLVShow;
								}else{
								_text.text= string.Empty;
								}
							}
						}
					}else{
						cardLVShow= "LV : " + m.level;
						if(_showText){
						 _text.text= cardLVShow;
						}else{
						_text.text= string.Empty;
						}


						_CardImage.material = null;
					}
				return;
				}
			}
		}
		
	
		
	}
	public void SetAsLastSibling(){
	
		// _cardInfo is only created for cards, so it is only moved when IsCard is set.
		if(IsCard){
			_cardInfo.transform.SetAsLastSibling();
		}
		_EventControl.transform.SetAsLastSibling();

	}
	protected virtual void OnDestroy(){
	
		// Both objects are parented to the Canvas, not to this object, so they do not go away with
		// it.
		Destroy(_cardInfo);
		Destroy(_EventControl);

	}



	/// <summary>
	/// Get is very usefull for who need call it to know event already run.
	/// </summary>
			/// <returns>The card image rect.</returns>
	public RectTransform GetCardImageRect()
	{
		// Stays null until SetCard has built the button.
		return _CardPositon;
	}

	public Button GetCardButton()
	{
		return _Event;
	}

}
