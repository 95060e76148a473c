/*
 * Break feedback for this floor type: hell-stage level-03 particles at this position when a hell
 * stage instance exists, plus wood hit and break sounds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Skull3Effect : FloorBreakEffect {



    public override void BrokenEffect() {
        if(StageHellInfo.Instance) StageHellInfo.Instance.Level03Particle(transform.position, 14);
    }

    public override void BrokenSound() {
        AudioManager.Instance.PlaySFX("wood_break1");
    }

    public override void HitSound() {
        AudioManager.Instance.PlaySFX("wood_hit1");
    }
}
