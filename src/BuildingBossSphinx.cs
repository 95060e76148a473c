/*
 * Runs a boss whose first health threshold starts a sprite fade phase and whose later thresholds
 * start dives. AfterHit checks the hp fraction against targetRatio whenever no skill is running.
 * The fade phase holds until the dive that follows it has landed, then restores the sprites. Each
 * dive ends in AfterBounce, which lowers targetRatio, tweens back to targetY and fades a third
 * sprite out.
 */
using Coffee.SlimeGameProject;
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class BuildingBossSphinx : Building
{
    private bool isStop;
    private float prevGravityScale;
    private float targetY = 7.0f;

    [SerializeField] private Sprite originalSphinxSprite;
    [SerializeField] private Sprite goldSphinxSprite;
    [SerializeField] private Sprite invinsibleSphinxSprite;
    private bool isSkilling;
    private bool isInvinsible;
    private bool isDropDown;
    /// <summary>
    /// Covers the whole dive, windup included; the fade phase waits for it to clear before
    /// restoring its sprites.
    /// </summary>
    private bool isDownSkill;

    private float targetRatio = 0.9f;
    private float decreaseTargetRatio = 0.2f;

    private void Start()
    {
    }

    protected override void BeforeDestroy()
    {
        int sumDia = Random.Range(55, 65);
        PlayerInfo.Instance.AddDiamond(sumDia, true, 1.6f, 0.6f);
        GameManager.Instance.DiamondEffect(transform.position);
        UIGameManager.Instance.GetDiamond(sumDia);
        UIGameManager.Instance.getItemDirectionManager.GetDiamond();
    }

    protected override void Fixed_Update()
    {
    }

    public override void AfterBounce()
    {
        // Bounces outside a dive are ignored entirely.
        if (!isDownSkill)
        {
            return;
        }

        // A bounce during the windup, before the fast fall, pins the boss in place instead of
        // ending the dive.
        if (!isDropDown)
        {
            rigidbody2D.isKinematic = true;
            rigidbody2D.velocity = Vector3.zero;
            return;
        }

        isDropDown = false;
        isSkilling = false;
        // For example, 450 of 1000 hp gives 0.45. Against a target of 0.9 the loop stops at about
        // 0.3, so one big hit starts only one dive.
        float ratio = ((floorList[0].nowHp * 100) / floorList[0].maxHp).IntValue() / 100.0f;
        if (ratio <= targetRatio)
        {
            targetRatio -= decreaseTargetRatio;
            while (ratio <= targetRatio)
            {
                Debug.Log(targetRatio);
                targetRatio -= decreaseTargetRatio;
            }
        }

        transform.DOMoveY(targetY, 0.6f);
        isDownSkill = false;
        floorList[0].spriteRenderer[2].DOColor(new Color(1, 1, 1, 0), 0.3f);
    }

    private IEnumerator DeleteGravityVelocity()
    {
        rigidbody2D.velocity = Vector3.zero;
        rigidbody2D.isKinematic = true;
        transform.DOMoveY(targetY, 0.4f);
        yield return null;
    }
    public override void AfterHit()
    {
        if (floorList.Count > 0 && !isSkilling)
        {
            Debug.Log("여기에 또 들어오면 안됨");
            float ratio = ((floorList[0].nowHp * 100) / floorList[0].maxHp).IntValue() / 100.0f;

            if (ratio <= targetRatio)
            {
                PartternStart();
            }
        }
    }

    private void PartternStart()
    {

        // isInvinsible is never cleared, so only the first crossing runs the fade phase. That
        // phase leaves targetRatio alone, so the first hit after it frees isSkilling starts a
        // dive.
        if (!isInvinsible)
        {

            StartCoroutine(PatternInvinsibleCoroutine());
        }
        else
        {
            StartCoroutine(PartternCoroutine());
        }
    }

    private IEnumerator PartternCoroutine()
    {
        isDownSkill = true;
        isSkilling = true;
        rigidbody2D.isKinematic = true;

        transform.DOMoveY(targetY, 0.6f);
        // spriteRenderer needs at least three entries; index 2 fades in just before the fall
        // starts.
        floorList[0].spriteRenderer[2].DOColor(new Color(1, 1, 1, 1), 0.3f).SetDelay(0.8f);
        yield return new WaitForSeconds(1.1f);

        rigidbody2D.velocity = Vector3.up * -0.2f;

        yield return new WaitForSeconds(0.3f);

        isDropDown = true;
        rigidbody2D.isKinematic = false;
        limitVelocity = 50;
        rigidbody2D.velocity = Vector3.up * -50;
    }

    private IEnumerator PatternInvinsibleCoroutine()
    {
        isInvinsible = true;
        isSkilling = true;
        Debug.Log("스킬 시작함");
        transform.DOMoveY(targetY, 0.6f);
        rigidbody2D.velocity = Vector3.zero;
        rigidbody2D.isKinematic = true;
        // Index 0 fades out while index 1 fades to half alpha; the restore step below reverses
        // both.
        floorList[0].spriteRenderer[0].DOColor(new Color(1, 1, 1, 0), 0.8f).SetDelay(0.7f);
        floorList[0].spriteRenderer[1].DOColor(new Color(1, 1, 1, 0.5f), 0.8f).SetDelay(0.7f);

        yield return new WaitForSeconds(2.0f);

        rigidbody2D.isKinematic = false;
        // Hits are accepted again from here, which lets a dive start while this coroutine keeps
        // waiting.
        isSkilling = false;
        yield return new WaitForSeconds(7.0f);

        // Restoring waits at least 7 s and until any running dive has landed.
        yield return new WaitUntil(() => !isDownSkill);

        isSkilling = true;
        transform.DOMoveY(targetY, 0.6f);
        rigidbody2D.isKinematic = true;
        rigidbody2D.velocity = Vector3.zero;
        floorList[0].spriteRenderer[0].DOColor(new Color(1, 1, 1, 1), 0.8f).SetDelay(0.7f);
        floorList[0].spriteRenderer[1].DOColor(new Color(1, 1, 1, 0), 0.8f).SetDelay(0.7f);
        yield return new WaitForSeconds(2.0f);
        rigidbody2D.isKinematic = false;
        isSkilling = false;
    }
}
