using UnityEngine;

/// <summary>
/// The player. Bosses aim at its position and fireballs hit its collider.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public static PlayerController Instance;

    private void Awake()
    {
        Instance = this;
    }
}
