/*
 * Break feedback for this floor type: the desert stage's boss particles at this position when that
 * stage exists, plus wood hit, break and building landing sounds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class TrainEffect : FloorBreakEffect {





    public override void BrokenEffect() {
        if(StageDesertInfo.Instance) StageDesertInfo.Instance.BossParticle(transform.position, 22);
    }

    public override void BrokenSound() {
        AudioManager.Instance.PlaySFX("wood_break1");
    }

    public override void HitSound() {
        AudioManager.Instance.PlaySFX("wood_hit1");
    }

    public override void OnGroundSound() {
        AudioManager.Instance.PlaySFX("building_down");
    }


}
