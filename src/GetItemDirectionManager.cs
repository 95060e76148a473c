using UnityEngine;

/// <summary>
/// Plays the direction shown when the player gets an item.
/// </summary>
public class GetItemDirectionManager : MonoBehaviour
{
    [SerializeField] private Animator diamondAnim;

    public void GetDiamond()
    {
        diamondAnim.Play("GetDiamond");
    }
}
