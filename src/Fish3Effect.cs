/*
 * Gives a piece its feedback. Breaking spawns StageDeepSeatInfo's Fish03Particle here with the
 * value 14, and is skipped when no instance exists. Break, hit and landing play wood and building
 * sounds.
 */
using Coffee.SlimeGameProject;
using UnityEngine;

public class Fish3Effect : FloorBreakEffect
{
    public override void BrokenEffect()
    {
        if (StageDeepSeatInfo.Instance)
        {
            StageDeepSeatInfo.Instance.Fish03Particle(transform.position, 14);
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
