/*
 * Break feedback for this floor type: the desert stage's boss particles at this position when that
 * stage exists, plus slime break, mushroom hit and building landing sounds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class SphinxEffect : FloorBreakEffect {



    public override void BrokenEffect() {
        if(StageDesertInfo.Instance) StageDesertInfo.Instance.BossParticle(transform.position, 22);
    }

    public override void BrokenSound() {
        AudioManager.Instance.PlaySFX("slime_break");
    }

    public override void HitSound() {
        AudioManager.Instance.PlaySFX("forest_mushroom_hit");
    }

    public override void OnGroundSound() {
        AudioManager.Instance.PlaySFX("building_down");
    }


}
