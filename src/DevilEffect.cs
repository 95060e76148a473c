/*
 * Break feedback for this floor type: spawns the assigned effect prefab at this position and
 * shakes the camera by position, with wood hit and break sounds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class DevilEffect : FloorBreakEffect {

    [SerializeField] private GameObject effect;



    public override void BrokenEffect() {
        Instantiate(effect, transform.position, Quaternion.identity);

        GameManager.Instance.ShakePositionCamera(0.9f, 1.8f);
    }

    public override void BrokenSound() {
        AudioManager.Instance.PlaySFX("wood_break1");
    }

    public override void HitSound() {
        AudioManager.Instance.PlaySFX("wood_hit1");
    }
}
