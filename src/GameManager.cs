using System.Collections;
using UnityEngine;

/// <summary>
/// Scene-wide effects: the diamond burst and the camera shakes.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    [SerializeField] private ParticleSystem diamondParticle;

    private void Awake()
    {
        Instance = this;
    }

    public void DiamondEffect(Vector3 position)
    {
        diamondParticle.transform.position = position;
        diamondParticle.Play();
    }

    /// <summary>
    /// Rolls the camera by up to angle degrees, less and less over duration seconds.
    /// </summary>
    public void ShakeRotateCamera(float angle, float duration)
    {
        StartCoroutine(ShakeCoroutine(angle, 0f, duration));
    }

    /// <summary>
    /// Moves the camera by up to power units, less and less over duration seconds.
    /// </summary>
    public void ShakePositionCamera(float power, float duration)
    {
        StartCoroutine(ShakeCoroutine(0f, power, duration));
    }

    private IEnumerator ShakeCoroutine(float angle, float power, float duration)
    {
        Transform cameraTrans = CameraFollow.Instance.GetComponentInChildren<Camera>().transform;
        Vector3 startPos = cameraTrans.localPosition;
        for (float time = 0f; time < duration; time += Time.deltaTime)
        {
            float left = 1f - time / duration;
            cameraTrans.localRotation = Quaternion.Euler(0, 0, Random.Range(-angle, angle) * left);
            cameraTrans.localPosition = startPos + new Vector3(Random.Range(-power, power), Random.Range(-power, power), 0) * left;
            yield return null;
        }

        cameraTrans.localRotation = Quaternion.identity;
        cameraTrans.localPosition = startPos;
    }
}
