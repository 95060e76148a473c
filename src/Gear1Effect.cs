/*
 * Break feedback for this floor type: steampunk-stage level-01 particles at this position when a
 * stage instance exists, plus wood hit and break sounds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Gear1Effect : FloorBreakEffect {



    public override void BrokenEffect() {
        if(StageSteamPunkInfo.Instance) StageSteamPunkInfo.Instance.Level01Particle(transform.position, 14);
    }

    public override void BrokenSound() {
        AudioManager.Instance.PlaySFX("wood_break1");
    }

    public override void HitSound() {
        AudioManager.Instance.PlaySFX("wood_hit1");
    }
}
