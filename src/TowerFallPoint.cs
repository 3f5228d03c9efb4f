/*
 * Tower that drops from above to a ground line at y 2.09 and takes its side from Left. Start adds
 * TowerLevel × _HPUp to max HP and refills health, e.g. level 3 with 50 adds 150, so TowerLevel
 * must be set before Start. Update moves the tower down at 20 units per second. On reaching 2.09
 * it spawns the landing effect, shakes the ground and snaps into place, once.
 */
using UnityEngine;

public class TowerFallPoint : MonoBehaviour {
	public InforUnitBar _Info;
	public bool Left = false;
	public bool HaveFall = true;
	public int _HPUp = 50;
	private float curSpeed = 20;
	public UnInvisibility detect;
	public GameObject _FallEffect;
	private bool Falling = true;
	public AudioClip _Sound;
	private Transform tran;

	public int TowerLevel {
		get;
		set;
	}

	public float TowerPower{
		get;
		set;
	}
	// Use this for initialization
	void Start () {
		tran = transform;

		_Info.maxHP += TowerLevel * _HPUp;
		_Info.curHP = _Info.maxHP;
		// Left towers belong to the player and are turned a half turn about y; all others are
		// enemy towers on layer 9.
		if (Left) {
			detect.TargetTag = "Enemy";
			tag = "Player";

			Quaternion quat = Quaternion.identity;
			quat.eulerAngles = new Vector3 (0,180,0);
			tran.rotation = quat;
		} else {
			tag = "Enemy";
			gameObject.layer = 9;
			detect.TargetTag = "Player";

		}
		// Towers without a fall are placed straight on the ground.
		if (!HaveFall) {
			transform.position = new Vector3(transform.position.x , 2.09f , 1 );

		}

		if (_Sound) {
			Camera.main.GetComponent<SoundControl>().PlayOneSound(_Sound);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		if (HaveFall && Falling) {
			if (tran.position.y > 2.09f) {
				tran.Translate (0 , - curSpeed * Time.deltaTime , 0);
			}else {
				Ground _g = GameObject.Find("BG").GetComponent<Ground>();
				ObjectPoolManager.CreatePooled (_FallEffect , new Vector2 (tran.position.x , 1.28f) , tran.rotation);

				_g.Earthquake(1);
				// Snapping removes any overshoot from the last frame's step.
				tran.position = new Vector3(tran.position.x , 2.09f , 1.5f );
				Falling = false;
			}
		}
	}
}
