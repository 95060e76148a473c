using System.Numerics;
using UnityEngine;

/// <summary>
/// One storey of a building. A hit plays its effect's hit sound and takes hp, unless the floor is
/// invincible; at 0 hp the floor breaks and is gone.
/// </summary>
public class Floor : MonoBehaviour
{
    public BigInteger nowHp = 1;
    public BigInteger maxHp = 1;
    public bool isInvincible = false;

    [HideInInspector] public SpriteRenderer[] spriteRenderer;

    private FloorBreakEffect effect = null;

    protected virtual void Awake()
    {
        effect = GetComponent<FloorBreakEffect>();
        spriteRenderer = GetComponentsInChildren<SpriteRenderer>();
    }

    /// <summary>
    /// Returns true when this hit broke the floor.
    /// </summary>
    public bool Hit(BigInteger damage)
    {
        if (isInvincible)
        {
            return false;
        }

        effect.HitSound();
        nowHp -= damage;
        if (nowHp > 0)
        {
            return false;
        }

        nowHp = 0;
        effect.BrokenEffect();
        effect.BrokenSound();
        Destroy(gameObject);
        return true;
    }
}
