/*
 * Tracks one combatant's hit points and drives its health bar, its hit handling and its death.
 * Start caches the main camera's TextDisplay and InteractionControl, then SetupHUB fills curHP
 * and, for anything but a Base, builds two pooled sprites under the unit as the bar fill and its
 * background. Damage is applied elsewhere: callers lower curHP and then call RefrestHealthBar,
 * which rescales the bar, shows the damage number and calls Die once curHP reaches zero. Die runs
 * once, guarded by hadDie; for a Base it opens an end screen, and for other types it pays out,
 * plays effects and returns pooled objects.
 */
using UnityEngine;

public class InforUnitBar : MonoBehaviour {
	
	public GameObject _MiniMapIcon;
	public enum Type {Base, Tower, Unit, Akaran, Train};
	public Type type = Type.Unit;
	public GameObject _DeadEffect;
	public Unit Properties;
	public int score = 100;
	public int maxHP;
	public int defense;
	public int armor;
	public int curHP;
	public int _BuffArmor;
	
	private SpriteRenderer _healthBar;
	private SpriteRenderer _healthBarBG;
	public Sprite HealthTex{get{return healthTex;}}
	private Sprite healthTex;
	public bool hadDie{get;set;}
	private Vector3 worldPosition;
	private Transform Cam;
	private Transform _transform;
	private TextDisplay _damageDisplay;
	private InteractionControl _intertac;
	public GameObject healthBarObj{get;set;}
	public GameObject healthBarObjBG{get;set;}
	public Transform healthBarTran{get;set;}
	public Transform healthBarTranBG{get;set;}
	public GameObject BlockEffect{get;set;}
	public int level{get;set;}
	public int magicRes{get;set;}
	public UnitCard cardCreate{get;set;}
	public int gold{get;set;}
	public bool deadEffect{get;set;}
	public float _PositionY = 0.8f;
 	public bool firstHit{get;set;}
	public int _BuffDefense{get;set;}
	public int _BuffMagicRes{get;set;}
	public int _ShieldNumber{get;set;}
	private Transform child;
	// Use this for initialization
	void Start () {
		Cam = Camera.main.transform;
		_transform = transform;
		// Strips the "(Clone)" suffix that Instantiate adds, because Die and RefrestHealthBar
		// compare name against "baseE" and EnemyDie receives the name.
		name = name.Replace("(Clone)",string.Empty).Trim();
	
		_damageDisplay = Cam.GetComponent<TextDisplay>();
		_intertac = Cam.GetComponent<InteractionControl>();
		SetupHUB();
	}
	int oldCurHP;
	InitializeIngame initializeInfo;
	void SetupHUB(){
		// A curHP preset above zero is kept, so a unit can start wounded; zero means full health.
		if(curHP == 0){
			curHP = maxHP;
		}
		deadEffect = true;
		// PlayerData.Data.InitializeIngame must already be set, which InitializeIngame.Awake does,
		// or the sprite lookups below fail.
		initializeInfo = PlayerData.Data.InitializeIngame;
		if(type == Type.Base){
		}
		else{
			
			// Non-Base objects need at least one child: its SpriteMelee receives the bar renderers
			// and first-hit flag, and Die spawns most dead effects at its position.
			child = transform.GetChild(0).transform;
			CreateHealthBar();

		}
	}
	
	
	
	void CreateHealthBar(){
		// Player-tagged units get the left bar sprite; every other tag gets the right one.
		if(CompareTag("Player")){
			healthTex = initializeInfo.LeftUnitHealthBar;
		}
		else{
			healthTex = initializeInfo.RightUnitHealthBar;
		}
		healthBarObj = ObjectPoolManager.CreatePooled(initializeInfo.EmptySprite ,Vector2.zero,Quaternion.identity);
		healthBarObj.name = name + "healthBar";
		healthBarObjBG = ObjectPoolManager.CreatePooled(initializeInfo.EmptySprite ,Vector2.zero,Quaternion.identity);
		healthBarObjBG.name = name + "healthBG";
		healthBarTran = healthBarObj.transform;
		healthBarObjBG.transform.parent = _transform;
		_healthBarBG = healthBarObjBG.GetComponent<SpriteRenderer>();
		// Sorting order 1 for the background and 2 for the fill keeps the fill drawn above its
		// frame.
		_healthBarBG.sortingOrder = 1;
		_healthBarBG.sprite = initializeInfo.LayoutUnitHealthBar;
		
		healthBarTran.parent = _transform;
		healthBarTranBG = healthBarObjBG.transform;
		_healthBar = healthBarObj.GetComponent<SpriteRenderer>();
		_healthBar.sortingOrder = 2;
		
		Vector2 vr2 = Vector2.zero;
		vr2 = new Vector2(0,_PositionY);

		// The 106x12 background frames the 100x6 fill by 3 scale units on each side; an x scale of
		// 100 on the fill stands for full health, which RefrestHealthBar relies on.
		healthBarTranBG.localScale = new Vector2(106,12);
		healthBarTran.localScale = new Vector2(100,6);
		healthBarTranBG.localPosition = vr2;
		healthBarTran.localPosition = vr2;

		
		_healthBar.sprite = healthTex;
		// Units other than towers keep both bars hidden until their first hit; towers show them at
		// once.
		if(type != Type.Tower){
			SpriteMelee melee = child.GetComponent<SpriteMelee>();
			melee.HealthBar = _healthBar;
			melee.HealthBarBG = _healthBarBG;
			healthBarObj.SetActive(false);
			healthBarObjBG.SetActive(false);
		}   
	}
	[HideInInspector] public bool _Visible = true;
	public bool _IsPool{get;set;}
	public bool HitMelee{get;set;}
	/// <summary>
	/// While _Visible is false, set by InviHealhBar, bullets are ignored. Only a bullet with the
	/// opposing tag counts, and it receives OnDesBullet with this component only while curHP is
	/// above zero.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if (!_Visible) {
				return;
		}
		bool hit = false;
		if(CompareTag("Player") && other.tag == "EnemyBullet"){
			hit = true;
		}
		else if(CompareTag("Enemy") && other.tag == "PlayerBullet"){
			hit = true;
		}
		
		if(hit && curHP > 0){
			other.SendMessage("OnDesBullet",this);
		}
	}
	/// <summary>
	/// hadDie turns repeat calls into no-ops, so several callers can trigger death in the same
	/// frame.
	/// </summary>
	public void Die(){
		if(!hadDie){
			hadDie = true;
			if(type == Type.Base){
				// When "baseE" falls, the "Award" prefab opens on the Canvas with
				// EnemyInstantiate's LevelAI and every GameObject gets OnPauseGame; this branch
				// leaves timeScale unchanged.
				if(name == "baseE"){
					Cam.GetComponent<Camera>().SendMessage("VibrationDevice");
	
					GameObject obj = Resources.Load("Award") as GameObject;
					GameObject spawn = (GameObject) Instantiate(obj);
					spawn.transform.SetParent(GameObject.Find("Canvas").GetComponent<RectTransform>());
					spawn.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
					spawn.GetComponent<Medal>().LVInfo = GetComponent<EnemyInstantiate>().LevelAI;
					object[] componets = Object.FindObjectsOfType(typeof(GameObject));			
					foreach (GameObject go in componets) {
						go.SendMessage("OnPauseGame", SendMessageOptions.DontRequireReceiver);
					}
					if(PlayerData.Data.levelToPlay == 998){
						spawn.GetComponent<Medal>().Tutorial = true;
					}
					
				}
				else{
					// Any other Base freezes time with timeScale 0, pauses everything, then opens
					// "Award" when levelToPlay is 999 or 997 and "DropDownDefeat" otherwise.
					Cam.GetComponent<Camera>().SendMessage("VibrationDevice");
					Time.timeScale = 0;
					object[] componets = Object.FindObjectsOfType(typeof(GameObject));			
					foreach (GameObject go in componets) {
						go.SendMessage("OnPauseGame", SendMessageOptions.DontRequireReceiver);
					}
					
					if(PlayerData.Data.levelToPlay == 999 || PlayerData.Data.levelToPlay == 997 ){
						GameObject obj = Resources.Load("Award") as GameObject;
						GameObject spawn = (GameObject) Instantiate(obj);
						spawn.transform.SetParent(GameObject.Find("Canvas").GetComponent<RectTransform>());
						spawn.transform.localPosition = Vector2.zero;
					}else{
						GameObject obj = Resources.Load("DropDownDefeat") as GameObject;
						GameObject spawn = (GameObject) Instantiate(obj);
						spawn.transform.SetParent(GameObject.Find("Canvas").GetComponent<RectTransform>());
						spawn.transform.localPosition = Vector2.zero;
					}
				}
			}
			else{
				// Rewards and losses are counted only when the camera has ReceiveMoney: enemies
				// pay gold and score, and player units report the loss and notify the UnitCard
				// that created them, if any.
				if(Cam.GetComponent<ReceiveMoney>()){
					ReceiveMoney Money = Cam.GetComponent<ReceiveMoney>();
					if(CompareTag("Enemy")){
						Money.AddMoney(gold,score);
					}
					else{
						Money.lostUnit();
						if(cardCreate){
							cardCreate.UnitDie();
						}
					}
				}
				
				// Only non-Base objects reach this branch, so healthBarObj and healthBarObjBG were created in
				// CreateHealthBar.
				ObjectPoolManager.DestroyPooled(healthBarObj);
				ObjectPoolManager.DestroyPooled(healthBarObjBG);
				if(_DeadEffect){
					GameObject obj;
					// The effect named "FlashBallTW Dead" spawns at the root position and every
					// other one at the first child's position; the copied tag keeps the effect on
					// the dead unit's side.
					if(_DeadEffect.name != "FlashBallTW Dead"){
						obj = ObjectPoolManager.CreatePooled(_DeadEffect,_transform.GetChild(0).position,_transform.rotation); 						
					}else{
						obj = ObjectPoolManager.CreatePooled(_DeadEffect,_transform.position,_transform.rotation); 
					}
					obj.tag = tag;
				}
				Cam.GetComponent<SoundControl>().ScreamRandom();
				// deadEffect is set true in SetupHUB; the flash appears 0.5 above the unit at z -1
				// and is subject to InteractionControl's half-second throttle.
				if(deadEffect){
					_intertac.CreateFlashEffect(new Vector3(_transform.position.x,_transform.position.y + 0.5f,-1),null);
				}

				if(CompareTag("Enemy")){
					PlayerData.Data.EnemyInstantiate.EnemyDie(name);
				}
			}
			
			// Objects flagged _IsPool go back to the pool; all others are destroyed.
			if(!_IsPool){
				Destroy(gameObject);
			}
			else{
				ObjectPoolManager.DestroyPooled(gameObject);
			}

		}
	}
	
	
	/// <summary>
	/// The caller lowers curHP first, and this method only reflects it; zero damage does nothing.
	/// On the first nonzero hit, baseE calls Berlin and ordinary units reveal their bars at 70%
	/// alpha. On later hits against a Building, baseE calls LastStand while at or below half of
	/// maxHP.
	/// </summary>
	public void RefrestHealthBar(int damage,bool specical=false){
	
		if(damage != 0){
			if(!firstHit){
					if(name == "baseE"){
						GetComponent<EnemyInstantiate>().Berlin();
					}
					else if(type != Type.Base && type != Type.Tower){
						child.GetComponent<SpriteMelee>().firstHit = true;
						healthBarObjBG.SetActive(true);
						healthBarObj.SetActive(true);
						healthBarObjBG.GetComponent<SpriteRenderer>().color =  new Vector4(1f, 1f, 1, 0.7f);
						_healthBar.color =  new Vector4(1f, 1f, 1, 0.7f);
					}
				firstHit = true;
			}
			else{
				if(Properties.Building){
					if(name == "baseE" && curHP <= maxHP/2f){
						GetComponent<EnemyInstantiate>().LastStand();
					}
				}
			}
			if(healthBarTran){
				// Example: curHP 30 of maxHP 120 gives sc 25, so the fill is a quarter of its full
				// 100 width. The offset (1 - 0.25) * 0.5 = 0.375 shifts the shortened fill right
				// for enemies and left for player units.
				float sc = curHP*100f/(float)maxHP;
				healthBarTran.localScale = new Vector2(sc,6);
				if(CompareTag("Enemy")){
					sc = (1f - 1f*curHP/maxHP)*0.5f ;
					
				}
				else{
					sc = -(1f - 1f*curHP/maxHP)*0.5f ;
				}
				healthBarTran.localPosition = new Vector2(sc,healthBarTran.localPosition.y);
			}
			else if(type != Type.Base && type != Type.Tower){
				Debug.LogWarning("miss healthBar");
			}
			if(damage != 0){
				// The number appears at the unit's x and at the fixed height _PositionY, not at
				// its world y.
				_damageDisplay.ShowText(damage,new Vector2(_transform.position.x,_PositionY),specical);
			}
			if(curHP <= 0 && !hadDie){
				Die();
			}
		}
	}
	/// <summary>
	/// Player-side block effects are turned 180 degrees about the y axis by quaternion (0,1,0,0);
	/// enemy ones use the identity rotation.
	/// </summary>
	public void BlockAttack(){
		if(BlockEffect){
			if(CompareTag("Player")){
				ObjectPoolManager.CreatePooled(BlockEffect,_transform.position,new Quaternion(0,1,0,0));
			}
			else{
				ObjectPoolManager.CreatePooled(BlockEffect,_transform.position,new Quaternion(0,0,0,1));
			}
		}
	}
	public void ChangeHealhBar(Sprite sprite){
		_healthBar.sprite = sprite;		
	}
	/// <summary>
	/// Hiding also sets _Visible to false, so OnTriggerEnter2D ignores bullets; the renderers are
	/// toggled only when a bar was built.
	/// </summary>
	public void InviHealhBar(bool invi){
		if (invi) {
			_Visible = false ;
			if(_healthBar){
				_healthBarBG.enabled = false;
				_healthBar.enabled = false;
			}
		}else{
			_Visible = true;
			if(_healthBar){
				_healthBarBG.enabled = true;
				_healthBar.enabled = true;
			}
			
		}
	}
}
