/*
 * Break feedback for this floor type: asks the desert stage instance for scorpion-01 particles at
 * this position, and plays slime break and mushroom hit sounds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class ScorpionEffect : FloorBreakEffect {



    public override void BrokenEffect() {
        StageDesertInfo.Instance.Scorpion01Particle(transform.position, 14);
    }

    public override void BrokenSound() {
        AudioManager.Instance.PlaySFX("slime_break");
    }

    public override void HitSound() {
        AudioManager.Instance.PlaySFX("forest_mushroom_hit");
    }

}
