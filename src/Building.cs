using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;

/// <summary>
/// A falling building of floors, the bottom floor first. The player's attack hits the bottom floor;
/// the building bounces off the player or the ground and is destroyed when its last floor breaks.
/// </summary>
public class Building : MonoBehaviour
{
    public List<Floor> floorList = new List<Floor>();

    [HideInInspector] public Rigidbody2D rigidbody2D = null;

    /// <summary>
    /// The fastest the building may fall.
    /// </summary>
    public float limitVelocity = 30f;

    [SerializeField] private float bouncePower = 5f;

    private void Awake()
    {
        rigidbody2D = GetComponent<Rigidbody2D>();
        floorList = new List<Floor>(GetComponentsInChildren<Floor>());
    }

    private void FixedUpdate()
    {
        Fixed_Update();

        if (rigidbody2D.velocity.y < -limitVelocity)
        {
            rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, -limitVelocity);
        }
    }

    protected virtual void Fixed_Update()
    {
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        rigidbody2D.velocity = Vector2.up * bouncePower;
        if (floorList.Count > 0)
        {
            floorList[0].GetComponent<FloorBreakEffect>().OnGroundSound();
        }
        AfterBounce();
    }

    /// <summary>
    /// The player's attack: hits the bottom floor, then lets the building react. When no floor is
    /// left, the building is destroyed.
    /// </summary>
    public void Hit(BigInteger damage)
    {
        if (floorList[0].Hit(damage))
        {
            floorList.RemoveAt(0);
        }

        AfterHit();

        if (floorList.Count == 0)
        {
            BeforeDestroy();
            Destroy(gameObject);
        }
    }

    public void AllSetHp(BigInteger hp)
    {
        foreach (var floor in floorList)
        {
            floor.maxHp = hp;
            floor.nowHp = hp;
        }
    }

    public virtual void AfterHit()
    {
    }

    public virtual void AfterBounce()
    {
    }

    protected virtual void BeforeDestroy()
    {
    }
}
