/*
 * Spawns a fire bone unit from a tower after every _NumberToCreate observed increases in a death
 * counter: Achievement.EnemyKilled for an Enemy-tagged tower, Battlelog.lost otherwise.
 * FixedUpdate compares the counter with the last value seen, and CreateFireBone shows a pooled
 * rise effect, then builds the unit with stats from a CardInventory at the tower's level.
 */
using UnityEngine;
using System.Collections;

public class TowerFireSkill : MonoBehaviour {

    public TowerFallPoint _TowerFallPoint;
    public int _NumberToCreate;

    public GameObject _FireBone;
    public GameObject _FireBoneRise;
    private int _count;

    private int _curEnemyDie;
    private Battlelog _battlelog;
    private bool _player;
    private Quaternion _boneRolation;
    private Vector2 _spawnPos;

	void Start () 
    {
        if (CompareTag("Enemy"))
        {
            // The quaternion (0, 1, 0, 0) is a 180 degree turn about Y, so enemy bones face the
            // other way.
            _boneRolation = new Quaternion(0, 1, 0, 0);
            _curEnemyDie = Achievement.EnemyKilled;
        }
        else
        {
            _player = true;
            _boneRolation = Quaternion.identity;
            _battlelog = Object.FindObjectOfType<Battlelog>();
            _curEnemyDie = _battlelog.lost;
        }

        // Both the rise effect and the unit appear 0.394 below the tower's position.
        _spawnPos = new Vector2(transform.position.x, transform.position.y - 0.394f);
	}

    void FixedUpdate()
    {
        if (CompareTag("Enemy"))
        {
            // Any rise counts once per step: if the counter jumps by 3 in one FixedUpdate, _count
            // grows by only 1.
            if (Achievement.EnemyKilled - _curEnemyDie > 0)
            {
                ++_count;
                if (_count >= _NumberToCreate)
                {
                    _count = 0;
                    StartCoroutine("CreateFireBone");
                }

                _curEnemyDie = Achievement.EnemyKilled;
            }
        }
        else
        {
            if (_battlelog.lost - _curEnemyDie > 0)
            {
                ++_count;
                _curEnemyDie = _battlelog.lost;

                if (_count >= _NumberToCreate)
                {
                    StartCoroutine("CreateFireBone");
                    _count = 0;
                }
            }
        }

    }

    IEnumerator CreateFireBone()
    {
        ObjectPoolManager.CreatePooled(_FireBoneRise, _spawnPos, _boneRolation);

        // The unit appears 1.75 seconds after the rise effect.
        yield return new WaitForSeconds(1.75f);

        CardInventory Info = new CardInventory("NoFireBone", _TowerFallPoint.TowerLevel, false);
      
        GameObject unit = Instantiate(_FireBone, _spawnPos , _boneRolation) as GameObject;

        AIMove move = unit.GetComponent<AIMove>();
        move.OriginArange = Info.range;
        move.speed = Info.durationSpeed;

        unit.tag = tag;

        if (_player == false)
        {
            // Enemy bones go on layer 9 and search with mask 256, which is layer 8 alone,
            // targeting Player-tagged units.
            unit.layer = 9;
            move.mask.value = 256;
            move.targetTag = "Player";
        }
        else
        {
            move.targetTag = "Enemy";
        }

        UnitAttack at = unit.GetComponent<UnitAttack>();
        at.damage = MathP.Rounding(Info.power);

        InforUnitBar infoH = unit.GetComponent<InforUnitBar>();
        infoH.maxHP = Info.maxHP;
        infoH.defense = MathP.Rounding(Info.defense);
        infoH.armor = MathP.Rounding(Info.armor);
        infoH.magicRes = MathP.Rounding(Info.magicRes);

        unit.transform.GetChild(0).GetComponent<SpriteMelee>().idieTime = Info.idieTime;
       
    }
}
