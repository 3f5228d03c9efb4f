/*
 * Launches four pooled bullets from the attacking unit, 0.1 seconds apart, then returns this skill
 * object to the pool. Each bullet's position is offset by a _StartPos entry, mirrored in x by
 * side. Its damage is the unit's damage plus its buff, and its tag is the owner's tag plus Bullet.
 */
using UnityEngine;
using System.Collections;

public class AirfencerAtk : MeleeSkill
{
    public GameObject _AirfencerBullet;

    public Vector2[] _StartPos;

    private Quaternion _quaternion;
    private Vector2 _tranPos;
    private Vector2 _startPos;

    protected override void StartSkill()
    {
        StartCoroutine("CreateBullet");
    }

    IEnumerator CreateBullet()
    {
        _quaternion = Quaternion.identity;
        _tranPos = unitAtk.transform.position;

        _quaternion.y = transform.rotation.y + 180f;
        int i = 0;
        _quaternion.x = 50;
        // _StartPos must have at least four entries.
        while (i < 4)
        {
            _startPos.y = _tranPos.y + _StartPos[i].y;
            if (unitAtk.CompareTag("Player"))
            {
                _startPos.x = _tranPos.x - _StartPos[i].x;
            }
            else
            {
                _startPos.x = _tranPos.x + _StartPos[i].x;
            }

            AirfencerBullet b = ObjectPoolManager.CreatePooled(_AirfencerBullet, _startPos, _quaternion).GetComponent<AirfencerBullet>();
            b.SetUp(unitAtk.damage + unitAtk._BuffDamage);
            b.tag = unitAtk.tag + "Bullet";
            _quaternion.x -= 14;
            yield return new WaitForSeconds(0.1f);
            i++;
        }
        ObjectPoolManager.DestroyPooled(gameObject);
    }
}
