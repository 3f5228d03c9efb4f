/*
 * A shield whose action on each target that ShieldBasic hands it is to destroy that target.
 */
using UnityEngine;

public class MagicShield : ShieldBasic
{
    protected override void ActionOntarget(GameObject tar)
    {
        Destroy(tar);
    }
}
