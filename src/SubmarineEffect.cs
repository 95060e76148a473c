/*
 * Gives a boss piece its break and hit feedback: breaking spawns StageDeepSeatInfo's BossParticle
 * here with the value 22, and both break and hit play slime sounds.
 */
using Coffee.SlimeGameProject;
using UnityEngine;

public class SubmarineEffect : FloorBreakEffect
{
    public override void BrokenEffect()
    {
        StageDeepSeatInfo.Instance.BossParticle(transform.position, 22);
    }

    public override void BrokenSound()
    {
        AudioManager.Instance.PlaySFX("slime_break");
    }

    public override void HitSound()
    {
        AudioManager.Instance.PlaySFX("forest_mushroom_hit");
    }
}
