/*
 * Showers bullets down around the hero's cast position. SetHeroSetting fires an opening volley of
 * _FirstBullet bullets at once. CreateBullet then adds one bullet per wait until three seconds
 * have passed since the cast or the hero is gone. Each bullet spawns 3.5 to 5 units above the
 * hero's starting y, within six units ahead of it, and is passed the hero and its
 * ForestGuardianSkillTwo.
 */
using UnityEngine;
using System.Collections;

public class ForestGuardianZone : MonoBehaviour
{
    #region Pubilc member
    public GameObject _Bullet;
    public int _FirstBullet = 8;
    #endregion
    #region Private member
    private int _curFirst;
    private Vector2 _tranPos;
    private Vector2 _spawnPos;
    private Transform _tran;
    private ForestGuardianSkillTwo _skill;
    private float _startTime;
    private float _damage;
    private bool _player;
    #endregion

    void SetHeroSetting(Transform hero)
    {
        _skill = hero.GetComponent<ForestGuardianSkillTwo>();
        // The position is captured once, so later bullets still fall around the cast point if the
        // hero moves.
        _tranPos = new Vector2(hero.position.x, hero.position.y);
        _tran = hero;
        _startTime = Time.time;
        _damage = hero.GetComponent<UnitAttack>().damage;
        if (hero.tag == "Player") _player = true;
        while (_curFirst < _FirstBullet)
        {
            _curFirst++;
            if (_player)
            {
                _spawnPos = new Vector2(Random.Range(_tranPos.x, _tranPos.x + 6), _tranPos.y + Random.Range(3.5f, 5f));
            }
            else
            {
                _spawnPos = new Vector2(Random.Range(_tranPos.x -6, _tranPos.x), _tranPos.y + Random.Range(3.5f, 5f));
            }
            var clone = ObjectPoolManager.CreatePooled(_Bullet, _spawnPos, Quaternion.identity).GetComponent<ForestGuadianBullet>();
            // Each bullet deals a fifth of the hero's damage: 20 gives 4.
            clone.damage = MathP.Rounding(_damage/5.0f);
            clone.tag = tag;
            clone.CreateBullet(_tran, _skill, null, 0, true);
            clone.SetSpecSkill();
        }
        StartCoroutine("CreateBullet");
    }
    IEnumerator CreateBullet()
    {
        while (Time.time - _startTime < 3 && _tran)
        {
            // The 0.01 s wait resumes at most once per frame, so the spawn rate follows the frame
            // rate.
            yield return new WaitForSeconds(0.01f);


            if (_player)
            {
                _spawnPos = new Vector2(Random.Range(_tranPos.x, _tranPos.x + 6), _tranPos.y + Random.Range(3.5f, 5f));
            }
            else
            {
                _spawnPos = new Vector2(Random.Range(_tranPos.x - 6, _tranPos.x), _tranPos.y + Random.Range(3.5f, 5f));
            }
            var clone = ObjectPoolManager.CreatePooled(_Bullet, _spawnPos, Quaternion.identity).GetComponent<ForestGuadianBullet>();
            clone.damage = MathP.Rounding(_damage / 5.0f);
            clone.tag = tag;
            clone.CreateBullet(_tran, _skill, null, 0, true);
            clone.SetSpecSkill();
        }
    }
}
