/*
 * Builds a card shop for either skill or unit cards. On the first Update after it is enabled,
 * SetItem orders the cards with owned first, then unlocked, then all the rest, and pairs each name
 * with its shop prefab. CreateShop then clears the selection UI and instantiates the cards in a
 * grid under booth. Menu and start locks follow Achievement.Tutorial. OnDisable resets page,
 * selection and displays, so enabling the shop again rebuilds everything.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class Shop : MonoBehaviour {

	public LoadMenu[] _LoadMenu;
	public GameObject _LikePanel;
	
	/// <summary>
	/// Names in display order. _allShopCard only gets entries for names that match a prefab, so the
	/// two lists can differ in length.
	/// </summary>
	[HideInInspector]
	public List<string> cardNames;
	public RectTransform _CardChosse { get; set;}
	private CardUpgraInfo _cardUpgraInfo;
	private DetailCardButton _detailCardButton;
	public ShopSlot[] _Inventory;
	public Button _UpgraButton;
	public Button _BuyButton;
	public Text _ShowCardName;
	public RuntimeAnimatorController _ChooseClip;

	public string _CardChosseName;
	public Material _NotBuyMaterial;
	public Transform booth;
	public int row;

	private float curPosX;
	private float curPosY;
	private List<GameObject> _allShopCard = new List<GameObject>();
	public bool isSkillShop = true;

	Transform _canvas;
	public GameObject unknowCard;
	public Sprite _CardSelectedSprite;
	[HideInInspector]
	public int pageIndex = 1;
	
	/// <summary>
	/// Grid origin as screen ratios: cards step 0.14 across and 0.22 down per row.
	/// </summary>
	Vector2 starPos = new Vector2(0.027f,0.125f);

	[HideInInspector]
	public bool readOnly;
	public Image _StartGameBT;
	public Text _UpgraDisplay;
	public Text _BuyDisplay;
	public Image[] dacTinh;
	public Sprite[] dacTinhSprite;

	bool isStart = true;
	void Start(){
		_canvas = GameObject.Find("Canvas").transform;
		_cardUpgraInfo = GetComponent<CardUpgraInfo>();
		_detailCardButton = GameObject.Find("InfoButton").GetComponent<DetailCardButton>();
		SetUpPosition();
		CreateCardChoose();
	}
	void Update(){
		// Setup runs once per enable, because OnDisable sets isStart back to true.
		if(enabled && isStart){
			SetItem();
			isStart = false;
			if(_LikePanel)
				_LikePanel.SetActive(true);
			// Menus and StartLevel stay locked while Achievement.Tutorial is false and are
			// unlocked when it is true.
			if(!Achievement.Tutorial){
				foreach(LoadMenu item in _LoadMenu)
					item.Lock = true;
				if(GetComponent<StartLevel>())
					GetComponent<StartLevel>().Lock = true;
			}else{
				foreach(LoadMenu item in _LoadMenu)
					item.Lock = false;
				if(GetComponent<StartLevel>())
					GetComponent<StartLevel>().Lock = false;
			}
			CreateShop();
		}
	}
	void OnDisable(){
		pageIndex = 1;
		isStart = true;
		_CardChosseName = string.Empty;
		_ShowCardName.text = _BuyDisplay.text = _UpgraDisplay.text = string.Empty;
		_CardChosse.anchoredPosition = new Vector2(-1000,-1000);
		HienDacTinhUnit(new int[0]);

	}
	/// <summary>
	/// Sets the vertical scroll limit. Rows are the card count divided by row, rounded up, so 14
	/// cards with row 4 gives 3.5, which becomes 4 rows.
	/// </summary>
	void SetUpPosition () {

		int _row = 0; 

		float _numberCol = 0;

		if(isSkillShop){
			_numberCol = (float)PlayerData.Data._ShopSkillCard.Length/row;
		}
		else{
			_numberCol = (float)PlayerData.Data._ShopUnitCard.Length/row;
		}
		
		if((_numberCol - (int)_numberCol) * 1.0f == 0 ){
			_row = (int)_numberCol;
		}else{
			_row = (int)_numberCol + 1;
		}
		ScrollVertical scrollV = booth.GetComponent<ScrollVertical>();
		
		// deltaY works out to 0.22 times (height minus 72), or minus 144 on screens 1920 wide or
		// more. A height of 1080 gives 221.76.
		float deltaY = 0;
		float miniY;
		if(Screen.width < 1920){
			miniY = starPos.y * Screen.height - Screen.height/2f - (starPos.y) * 36 * 2 + 36;
			deltaY =( (starPos.y + 0.22f) * Screen.height - Screen.height/2f - (starPos.y + 0.22f) * 36 * 2 + 36 - miniY);
		}else{
			miniY = starPos.y * Screen.height - Screen.height/2f - (starPos.y) * 72 * 2 + 72;
			deltaY =( (starPos.y + 0.22f) * Screen.height - Screen.height/2f - (starPos.y + 0.22f) * 72 * 2 + 72 - miniY);
		}
		// Scrolling covers every row past the first three, so 4 rows at deltaY 221.76 allow a
		// maximum of 221.76.
		scrollV.miniY = 0;
		 scrollV.maxY = ( _row - 3 ) * deltaY ;
	}

	/// <summary>
	/// Creates the animated selection glow under the canvas, parked off-screen at (-1000,-1000)
	/// until a card is chosen, and doubled in scale on screens 1920 wide or more.
	/// </summary>
	void CreateCardChoose () {
		GameObject _glow = new GameObject();
		_glow.name ="CardSelectGlow";
		_CardChosse = _glow.AddComponent<RectTransform>();
		_glow.AddComponent<RectTranformResolution>();
		_CardChosse.SetParent(_canvas);
		_CardChosse.anchoredPosition = new Vector2(-1000,-1000);
		_glow.AddComponent<Image>();
		var animator = _glow.AddComponent<Animator>();
		animator.runtimeAnimatorController = _ChooseClip;
		if(Screen.width < 1920)
			_CardChosse.localScale = Vector3.one;
		else
			_CardChosse.localScale = new Vector2(2,2);
	}

	/// <summary>
	/// Clears the selection, names, prices, traits and stat bars, and disables the buy and upgrade
	/// buttons before placing the cards.
	/// </summary>
	public void CreateShop(){
		
		curPosX = starPos.x;
		curPosY = starPos.y;
		int _row = 1;
		_cardUpgraInfo.cardSelectName = string.Empty;
		
		_ShowCardName.text = _BuyDisplay.text = _UpgraDisplay.text = string.Empty;
		_detailCardButton._Description = new string[5];
		_CardChosseName = string.Empty;
		HienDacTinhUnit(new int[0]);
		_UpgraButton.interactable = _BuyButton.interactable = false;
		_CardChosse.anchoredPosition = new Vector2(Screen.width * 2f, Screen.height * 2f);
		_cardUpgraInfo.coolDownBar.DisableShow();
		_cardUpgraInfo.powerBar.DisableShow();
		_cardUpgraInfo.rangeBar.DisableShow();
		_cardUpgraInfo.durationSpeedBar.DisableShow();
		_cardUpgraInfo.costBar.DisableShow();
		// The unit shop also hides the unit-only stat bars. The skill shop instead greys the start
		// button with _NotBuyMaterial while no unit card is equipped.
		if(!isSkillShop){
			_cardUpgraInfo.maxHPBar.DisableShow();
			_cardUpgraInfo.defenseBar.DisableShow();
			_cardUpgraInfo.armorBar.DisableShow();
			_cardUpgraInfo.magicResBar.DisableShow();
			_cardUpgraInfo.speedAtk.DisableShow();
			
		}
		else{
			if(PlayerData.Data.cardUnitUse.Count == 0)
				_StartGameBT.material = _NotBuyMaterial;
			else
				_StartGameBT.material = null;

		}
		// _row counts cards in the current row; when it reaches row, y moves down 0.22 and x goes
		// back to the start. With row 4, cards 0 to 3 sit at x 0.027, 0.167, 0.307 and 0.447, and
		// card 4 starts the next row.
		for (int i = 0; i < _allShopCard.Count; i++){
			if(i < cardNames.Count){
				var target = Instantiate(_allShopCard[i],transform.position,transform.rotation) as GameObject;
				ShopCard shopCard = target.GetComponent<ShopCard>();				

				shopCard.ShowCardName = _ShowCardName;
			
				shopCard.depth = 3;
				shopCard.ratioX = curPosX;
				shopCard.ratioY = curPosY;
				shopCard.isMagic = isSkillShop;
				shopCard.Booth = booth.GetComponent<RectTransform>();
				target.transform.parent = booth;
				target.AddComponent<DestroyOnLoad>();
			}
			
			curPosX += 0.14f;
			if(_row == row){
				curPosY += 0.22f;
				curPosX = starPos.x;
				_row = 0;
			}
			_row ++;
		}
		
		// The equip slots refill from the player's equipped lists after the grid is rebuilt.
		foreach(ShopSlot item in _Inventory)
			item.Enable();
	}
	/// <summary>
	/// Hides every trait icon, then shows one icon per code in order, taking the sprite at that
	/// code in dacTinhSprite. An empty array leaves all icons hidden. It needs no more codes than
	/// dacTinh has icons.
	/// </summary>
	public void HienDacTinhUnit(int[] maDacTinh){
		for(int i = 0 ; i < dacTinh.Length; i++){
			dacTinh[i].sprite = null;
			dacTinh[i].enabled = false;
		}
		if(maDacTinh.Length != 0){
			int z = 0;
			for(int i = 0; i < maDacTinh.Length; i ++){
				dacTinh[z].enabled = true;
				dacTinh[z].sprite = dacTinhSprite[maDacTinh[i]];
				z++;
			}
		}
	}

	/// <summary>
	/// Shows a price in one label and blanks the other. Upgrade prices go to _UpgraDisplay; buy
	/// prices go to _BuyDisplay, tinted blue when buyGold is true and yellow otherwise.
	/// </summary>
	public void DisPlayGold(bool upgra,int gold,bool buyGold){
		if(upgra){
			_UpgraDisplay.text = gold.ToString();
			_BuyDisplay.text = string.Empty;
		}
		else
		{
			if(buyGold)
				_BuyDisplay.color = new Color(0.15f,0.54f,0.68f);
			else 
				_BuyDisplay.color = Color.yellow;
			_BuyDisplay.text = gold.ToString();
			_UpgraDisplay.text = string.Empty;
		}
	}
	/// <summary>
	/// Three passes fill both lists, and cardNames.Contains skips names already added, so a card
	/// that is both owned and unlocked appears once, among the owned ones.
	/// </summary>
	void SetItem(){

		cardNames.Clear();
		_allShopCard.Clear();
		
		if(isSkillShop){
			foreach(MyCard item in PlayerData.Data.mySkillCard){
				foreach(GameObject prefab in PlayerData.Data._ShopSkillCard)
					if(item.cardName == prefab.name)
						_allShopCard.Add(prefab);
				cardNames.Add(item.cardName);
			}

			foreach(string item in PlayerData.Data.skillCardUnlocked){
				if(!cardNames.Contains(item))
				{
				foreach(GameObject prefab in PlayerData.Data._ShopSkillCard)
						if(item == prefab.name)
							_allShopCard.Add(prefab);
					cardNames.Add(item);
				}
			}

			foreach(string item in PlayerData.Data._AllSkill){
				if(!cardNames.Contains(item)){
					foreach(GameObject prefab in PlayerData.Data._ShopSkillCard)
						if(item == prefab.name)
						_allShopCard.Add(prefab);
					cardNames.Add(item);
				}
			}

		}else{
			foreach(MyCard item in PlayerData.Data.myUnitCard){
				foreach(GameObject prefab in PlayerData.Data._ShopUnitCard)
					if(item.cardName == prefab.name)
						_allShopCard.Add(prefab);
				cardNames.Add(item.cardName);
			}

			foreach(string item in PlayerData.Data.unitCardUnlocked){
				if(!cardNames.Contains(item)){
					foreach(GameObject prefab in PlayerData.Data._ShopUnitCard)
						if(item == prefab.name)
							_allShopCard.Add(prefab);
					cardNames.Add(item);
				}
			}
			foreach(Unit item in PlayerData.Data.AllUnits){
				// Units whose names start with "No" are left out. Substring needs every unit name
				// to have at least two characters.
				if(item.UnitName.Substring(0,2) != "No"){
					if(!cardNames.Contains(item.UnitName)){
						foreach(GameObject prefab in PlayerData.Data._ShopUnitCard)
							if(item.UnitName == prefab.name) 
								_allShopCard.Add(prefab);
						cardNames.Add(item.UnitName);
					}
				}
			}
		}
	}
}
