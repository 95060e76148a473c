/*
 * Floor break feedback for this piece: on breaking it asks the steampunk stage, when one exists,
 * for its type-03 particles here, and plays wood hit, break and landing sounds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class AirShip1Effect : FloorBreakEffect {



    public override void BrokenEffect() {
        if(StageSteamPunkInfo.Instance) StageSteamPunkInfo.Instance.Type03Particle(transform.position, 14);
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
