/*
 * Break feedback for this floor type: desert-stage cobra particles at this position when a desert
 * stage instance exists, plus slime break, mushroom hit and building landing sounds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class CobraEffect : FloorBreakEffect {



    public override void BrokenEffect() {
        if(StageDesertInfo.Instance) StageDesertInfo.Instance.Cobra01Particle(transform.position, 14);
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
