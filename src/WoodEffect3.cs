/*
 * Gives a piece its feedback. Breaking spawns StageForestInfo's WoodParticle3 here with the value
 * 22, and is skipped when no instance exists. Break, hit and landing play wood and building
 * sounds.
 */
using Coffee.SlimeGameProject;
using UnityEngine;

public class WoodEffect3 : FloorBreakEffect
{
    public override void BrokenEffect()
    {
        if (StageForestInfo.Instance)
        {
            StageForestInfo.Instance.WoodParticle3(transform.position, 22);
        }
    }

    public override void BrokenSound()
    {
        AudioManager.Instance.PlaySFX("wood_break1");
    }

    public override void HitSound()
    {
        // Random.Range with ints returns 0, 1 or 2, so each of the three hit sounds plays with
        // equal chance.
        switch (Random.Range(0, 3))
        {
            case 0:
                AudioManager.Instance.PlaySFX("wood_hit1");
                break;
            case 1:
                AudioManager.Instance.PlaySFX("wood_hit2");
                break;
            case 2:
                AudioManager.Instance.PlaySFX("wood_hit3");
                break;
        }
    }

    public override void OnGroundSound()
    {
        AudioManager.Instance.PlaySFX("building_down");
    }
}
