/*
 * Break feedback for this floor type: asks the desert stage instance for scorpion-02 particles at
 * this position, and plays slime break and mushroom hit sounds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Scorpion2Effect : FloorBreakEffect {



    public override void BrokenEffect() {
        StageDesertInfo.Instance.Scorpion02Particle(transform.position, 14);
    }

    public override void BrokenSound() {
        AudioManager.Instance.PlaySFX("slime_break");
    }

    public override void HitSound() {
        AudioManager.Instance.PlaySFX("forest_mushroom_hit");
    }

}
