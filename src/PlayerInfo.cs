using UnityEngine;

/// <summary>
/// The player's belongings.
/// </summary>
public class PlayerInfo : MonoBehaviour
{
    public static PlayerInfo Instance;

    public int diamond = 0;

    private void Awake()
    {
        Instance = this;
    }

    public void AddDiamond(int count, bool isEffect, float effectDelay, float effectTime)
    {
        diamond += count;
    }
}
