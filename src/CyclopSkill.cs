/*
 * Sets TargetTag on the UnInvisibility base to "Enemy" for a Player-tagged unit and to "Player"
 * otherwise, before the base Start runs.
 */
using UnityEngine;

public class CyclopSkill : UnInvisibility {

    protected override void Start()
    {
        if (this.CompareTag("Player"))
        {
            TargetTag = "Enemy";
        }
        else
        {
            TargetTag = "Player";
        }

        base.Start();
    }
}
