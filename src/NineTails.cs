/*
 * Grows a unit's damage as the kill count rises. Start records a baseline: Achievement.EnemyKilled
 * for the player side, battlelog.lost for the other. Each physics step where the counter has risen
 * adds bonus damage once, however many kills happened. When the total since start exceeds
 * _EnemyDieToChangeAni, the attack animation range switches to 1 to 50 and the component removes
 * itself.
 */
using UnityEngine;

public class NineTails : MonoBehaviour
{

    public SpriteMelee _SpriteMelee;
    public Animator _Animator;
    public int _EnemyDieToChangeAni = 9;
    public UnitAttack _UnitAttack;
    public InforUnitBar _InforUnitBar;

    private int _beginEnemyDie;
    private Battlelog _battlelog;
    private int _curEnemyDie;
    private bool _isPlayerHero;

	void Start ()
    {
        if(CompareTag("Player"))
        {
            _isPlayerHero = true;
            _beginEnemyDie = _curEnemyDie = Achievement.EnemyKilled;
        }
        else
        {
            _battlelog = GameObject.FindObjectOfType<Battlelog>();
            _beginEnemyDie = _curEnemyDie = _battlelog.lost;
        }

        // The range starts at 51 to 100 and drops to 1 to 50 at the end.
        _SpriteMelee.atkRandomMin = 51;
        _SpriteMelee.atkRandomMax = 100;
	}

    void FixedUpdate()
    {
        if(_isPlayerHero)
        {
            if(Achievement.EnemyKilled - _curEnemyDie > 0)
            {
                _curEnemyDie = Achievement.EnemyKilled;
                _UnitAttack._BuffDamage += 1;
                // The test is strictly greater, so with the default of 9 the tenth kill triggers
                // the switch.
                if(Achievement.EnemyKilled - _beginEnemyDie > _EnemyDieToChangeAni)
                {
                    _SpriteMelee.atkRandomMin = 1;
                    _SpriteMelee.atkRandomMax = 50;
                    Destroy(this);
                }
            }
        }
        else
        {
            if(_battlelog.lost - _curEnemyDie > 0)
            {
                _curEnemyDie = _battlelog.lost;
                // The enemy side gains level × 10 per step; level 3 adds 30.
                _UnitAttack._BuffDamage += _InforUnitBar.level * 10;
                if(_battlelog.lost - _beginEnemyDie > _EnemyDieToChangeAni)
                {
                    _SpriteMelee.atkRandomMin = 1;
                    _SpriteMelee.atkRandomMax = 50;
                    Destroy(this);
                }
            }
        }
    }
}
