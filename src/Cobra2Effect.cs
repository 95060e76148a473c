/*
 * Gives a piece its feedback. Breaking spawns StageDesertInfo's Cobra02Particle here with the
 * value 14, and is skipped when no StageDesertInfo instance exists. Hit, break and landing each
 * play a sound.
 */
using Coffee.SlimeGameProject;
using UnityEngine;

public class Cobra2Effect : FloorBreakEffect
{
    public override void BrokenEffect()
    {
        if (StageDesertInfo.Instance)
        {
            StageDesertInfo.Instance.Cobra02Particle(transform.position, 14);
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
