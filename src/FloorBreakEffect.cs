using UnityEngine;

/// <summary>
/// What a floor shows and plays when it is hit, broken or lands. Each floor kind overrides it.
/// </summary>
public abstract class FloorBreakEffect : MonoBehaviour
{
    public abstract void BrokenEffect();

    public abstract void BrokenSound();

    public abstract void HitSound();

    public virtual void OnGroundSound()
    {
    }
}
