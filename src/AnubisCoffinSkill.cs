/*
 * Active copies the hero's damage, level and rotation. After 2.667 s, a pooled bullet spawns at
 * this object's x and a fixed height. It is linked back to this skill, given this object's tag,
 * and launched.
 */
using UnityEngine;
using System.Collections;

public class AnubisCoffinSkill : MonoBehaviour
{

    public GameObject _Bullet;
    public Animator _Animator;

    public float _damage { get; set; }
    public int _level { get; set; }
    public Quaternion _rotation { get; set; }

    public void Active(InforUnitBar hero)
    {
        _damage = hero.GetComponent<UnitAttack>().damage;
        _level = hero.level;
        _rotation = hero.transform.rotation;
        StartCoroutine("CreateBullet");
    }

    /// <summary>
    /// Only sets the animator's oho flag, and only when the skill was hit and an animator is
    /// assigned.
    /// </summary>
    public void Disable(bool attacked)
    {
        if (attacked && _Animator)
        {
            _Animator.SetBool("oho", true);
        }
    }

    IEnumerator CreateBullet()
    {
        yield return new WaitForSeconds(2.667f);
        AnubisCoffinBullet bullet = ObjectPoolManager.CreatePooled(_Bullet, new Vector2(transform.position.x,1.203f), transform.rotation).GetComponent<AnubisCoffinBullet>();
        bullet.skill = this;
        bullet.gameObject.tag = tag;
        bullet.Flight();
    }
}
