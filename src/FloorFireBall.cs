/*
 * A falling, spinning floor hazard that breaks once: any trigger contact counts as hitting the
 * character, and a bottom edge below y -2.9 breaks it without a hit. Both paths set isBroken
 * first, destroy the object, run the break effect and shake the camera.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class FloorFireBall : Floor {


    [HideInInspector] public Rigidbody2D rigidbody2D = null;
    [HideInInspector] public Transform transform = null;
    [HideInInspector] public Transform pivotTrans = null;

    private FloorBreakEffect effect = null;
    private Collider2D collider2D = null;
    private CircleCollider2D circleCollider = null;
    private bool isBroken = false;


    protected override void Awake() {
        base.Awake();

        effect = GetComponent<FloorBreakEffect>();
        transform = GetComponent<Transform>();
        rigidbody2D = GetComponent<Rigidbody2D>();
        collider2D = GetComponentInChildren<Collider2D>();
        circleCollider = GetComponentInChildren<CircleCollider2D>();
    }

    private void OnTriggerEnter2D(Collider2D col) {
        if (isBroken) return;
        isBroken = true;
        // Destroy takes effect after the current frame, so Effect can still use this object's
        // transform and components.
        Destroy(gameObject);
        Effect();
        UIGameManager.Instance.HitCharacter();
        UIGameManager.Instance.HitBloodScreen();
        GameManager.Instance.ShakeRotateCamera(2.5f, 0.4f);
    }



    private void Update() {
        // 1080 degrees per second is three full turns each second.
        transform.Rotate(0, 0, 1080 * Time.deltaTime);
    }


    private void FixedUpdate()
    {
        // The bottom edge uses half the scaled radius: radius 0.5 at scale 1 puts it 0.25 below
        // centre, so a centre at y -2.7 already counts.
        if (!isBroken && transform.position.y - circleCollider.radius * transform.localScale.x / 2f < -2.9f)
        {
            isBroken = true;
            Destroy(gameObject);
            Effect();
            GameManager.Instance.ShakeRotateCamera(2.5f, 0.4f);
        }
    }



    private void Effect()
    {
        if (effect)
        {
            effect.BrokenEffect();
            effect.BrokenSound();
        }
    }







}
