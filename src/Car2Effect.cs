/*
 * Break feedback for this floor type: a steampunk-stage Type02Particle2 burst at this position
 * when a stage instance exists, plus wood hit and break sounds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Car2Effect : FloorBreakEffect {



    public override void BrokenEffect() {
        if(StageSteamPunkInfo.Instance) StageSteamPunkInfo.Instance.Type02Particle2(transform.position,14);
    }

    public override void BrokenSound() {
        AudioManager.Instance.PlaySFX("wood_break1");
    }

    public override void HitSound() {
        AudioManager.Instance.PlaySFX("wood_hit1");
    }
}
