/*
 * Gives a piece its break and hit feedback: breaking spawns StageSkyInfo's Cloud02Particle here
 * with the value 14, and both break and hit play slime sounds.
 */
using Coffee.SlimeGameProject;
using UnityEngine;

public class Cloud2Effect : FloorBreakEffect
{
    public override void BrokenEffect()
    {
        StageSkyInfo.Instance.Cloud02Particle(transform.position, 14);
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
