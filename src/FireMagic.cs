/*
 * On explosion, plays _Sound through the main camera's SoundControl. It then deals ranged physical
 * damage to every _TargetTag object that has an InforUnitBar and lies within 4 units (2D
 * distance), before the base explosion runs.
 */
using UnityEngine;

public class FireMagic : forwardBu
{
    public string _TargetTag;
    public AudioClip _Sound;

    protected override void CreateExp()
    {
        Camera.main.GetComponent<SoundControl>().PlayOneSound(_Sound);
        Vector2 p = (Vector2)transform.position;

        GameObject[] caster = GameObject.FindGameObjectsWithTag(_TargetTag);
        // Tìm mã nhân vát
        foreach (GameObject c in caster)
        {
            if (c.GetComponent<InforUnitBar>())
            {
                if (Vector2.Distance(p, (Vector2)c.transform.position) < 4f)//nếu vào vùng nổ
                {
                    MathP.PhysicRangeDamage(damage, c.GetComponent<InforUnitBar>(), false, true);
                }
            }
        }
        base.CreateExp();
    }
}
