/*
 * Gives a piece its feedback. Breaking spawns StageSkyInfo's Bird01Particle here with the value
 * 14, and is skipped when no StageSkyInfo instance exists. Hit, break and landing each play a
 * sound.
 */
using Coffee.SlimeGameProject;
using UnityEngine;

public class BirdEffect : FloorBreakEffect
{
    public override void BrokenEffect()
    {
        if (StageSkyInfo.Instance)
        {
            StageSkyInfo.Instance.Bird01Particle(transform.position, 14);
        }
    }

    public override void BrokenSound()
    {
        AudioManager.Instance.PlaySFX("slime_break");
    }

    public override void HitSound()
    {
        AudioManager.Instance.PlaySFX("forest_mushroom_hit");
    }

    public override void OnGroundSound()
    {
        AudioManager.Instance.PlaySFX("building_down");
    }
}
