/*
 * Gives a piece its feedback. Breaking spawns StageForestInfo's WoodParticle2 here with the value
 * 22, skipped when no instance exists. Every hit plays wood_hit1, and break and landing play their
 * own sounds.
 */
using Coffee.SlimeGameProject;
using UnityEngine;

public class WoodEffect2 : FloorBreakEffect
{
    public override void BrokenEffect()
    {
        if (StageForestInfo.Instance)
        {
            StageForestInfo.Instance.WoodParticle2(transform.position, 22);
        }
    }

    public override void BrokenSound()
    {
        AudioManager.Instance.PlaySFX("wood_break1");
    }

    public override void HitSound()
    {

        AudioManager.Instance.PlaySFX("wood_hit1");

    }

    public override void OnGroundSound()
    {
        AudioManager.Instance.PlaySFX("building_down");
    }
}
