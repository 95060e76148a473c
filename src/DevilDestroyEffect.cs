/*
 * Bomb hides the assigned boss object and plays every assigned particle system; both are set in
 * the inspector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class DevilDestroyEffect : MonoBehaviour {
    [SerializeField] private ParticleSystem[] particles;
    [SerializeField] private GameObject bossObj;


    public void Bomb() {
        bossObj.SetActive(false);
        foreach (var item in particles) {
            item.Play();
        }
    }
}
