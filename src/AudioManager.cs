using UnityEngine;

/// <summary>
/// Plays the game's sound effects by clip name.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    [SerializeField] private AudioClip[] clips;

    private AudioSource audioSource = null;

    private void Awake()
    {
        Instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    public void PlaySFX(string clipName)
    {
        foreach (var clip in clips)
        {
            if (clip.name == clipName)
            {
                audioSource.PlayOneShot(clip);
                return;
            }
        }
    }
}
