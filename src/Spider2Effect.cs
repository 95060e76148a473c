/*
 * Break feedback for this floor type: hell-stage Type03Particle2 at this position when a hell
 * stage instance exists, plus wood hit, break and landing sounds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Spider2Effect : FloorBreakEffect {



    public override void BrokenEffect() {
        if(StageHellInfo.Instance) StageHellInfo.Instance.Type03Particle2(transform.position, 14);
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
