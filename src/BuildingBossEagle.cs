/*
 * Runs a boss that falls in, parks in the air and dives whenever its health crosses a threshold.
 * Fixed_Update watches the first floor's height, and at y 8 or below it freezes the body, tweens
 * it to targetY and sets isStop. After that, AfterHit starts a dive when the hp fraction is at or
 * below targetRatio. The bounce that ends the dive lowers the threshold and sends the boss back
 * up. Destroying it pays out diamonds.
 */
using Coffee.SlimeGameProject;
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class BuildingBossEagle : Building
{
    /// <summary>
    /// Set once the boss has parked: Fixed_Update then stops checking height, and AfterHit starts
    /// answering hits.
    /// </summary>
    private bool isStop;
    private float prevGravityScale;

    [SerializeField] private GameObject eggSrc;
    [SerializeField] private Transform spawnPosTrans;
    private bool isSkilling;

    private Animator eagleAnim;

    private float targetY = 4.0f;
    /// <summary>
    /// This is the hp fraction at or below which the next dive starts. Each finished dive lowers it
    /// by decreaseTargetRatio until it sits below the current fraction.
    /// </summary>
    private float targetRatio = 0.9f;
    private float decreaseTargetRatio = 0.2f;

    /// <summary>
    /// True only while a dive is falling, so AfterBounce can tell the dive's landing from any other
    /// bounce.
    /// </summary>
    private bool isDropDown;

    private void Start()
    {
        eagleAnim = floorList[0].GetComponentInChildren<Animator>();
    }

    protected override void BeforeDestroy()
    {
        // Random.Range with ints excludes the upper bound, so the reward is 45 to 54 diamonds.
        int sumDia = Random.Range(45, 55);
        PlayerInfo.Instance.AddDiamond(sumDia, true, 1.6f, 0.6f);
        GameManager.Instance.DiamondEffect(transform.position);
        UIGameManager.Instance.GetDiamond(sumDia);
        UIGameManager.Instance.getItemDirectionManager.GetDiamond();
    }

    protected override void Fixed_Update()
    {
        if (isStop)
        {
            return;
        }

        if (floorList.Count > 0)
        {
            if (floorList[0].transform.position.y <= 8.0f)
            {
                StartCoroutine(DeleteGravityVelocity());
                isStop = true;

            }
        }
    }

    public override void AfterBounce()
    {
        if (!isDropDown)
        {
            rigidbody2D.isKinematic = true;
            rigidbody2D.velocity = Vector3.zero;
            return;
        }

        isDropDown = false;
        isSkilling = false;
        // Turns hp into a fraction in hundredths: 450 of 1000 hp gives 45000 / 1000 = 45, then
        // 0.45.
        float ratio = ((floorList[0].nowHp * 100) / floorList[0].maxHp).IntValue() / 100.0f;
        // Lowers the threshold past the current fraction so one big hit starts only one dive. For
        // example, 0.45 against 0.9 steps to 0.7, then 0.5, and stops at about 0.3.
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
        rigidbody2D.isKinematic = true;
        rigidbody2D.velocity = Vector3.zero;
        eagleAnim.Play("SkillOver");
    }

    private IEnumerator DeleteGravityVelocity()
    {
        rigidbody2D.velocity = Vector3.zero;
        rigidbody2D.isKinematic = true;
        transform.DOMoveY(targetY, 0.4f);
        yield return null;
    }

    private void EggSpawn(out Transform bombTrans)
    {
        // The egg starts at zero scale, frozen and with one hp, so the caller can grow it in and
        // then release it by clearing isKinematic.
        GameObject newGo = Instantiate(eggSrc, spawnPosTrans.position, Quaternion.identity);
        newGo.transform.localScale = Vector3.zero;
        Building egg = newGo.GetComponent<Building>();
        egg.GetComponent<Rigidbody2D>().isKinematic = true;
        egg.GetComponent<Rigidbody2D>().gravityScale = 2.0f;
        egg.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        egg.AllSetHp(1);

        bombTrans = newGo.transform;
    }

    private IEnumerator PatternSpawnEggCoroutine()
    {
        isSkilling = true;
        rigidbody2D.isKinematic = true;
        eagleAnim.Play("Skill");

        yield return new WaitForSeconds(1.2f);
        for (int i = 0; i < 12; i++)
        {
            EggSpawn(out Transform eggTrans);
            eggTrans.DOScale(1, 0.4f);
            yield return new WaitForSeconds(0.3f);

            eggTrans.GetComponent<Rigidbody2D>().isKinematic = false;

            yield return new WaitForSeconds(0.2f);
        }
        eagleAnim.Play("SkillOver");
        isSkilling = false;
    }

    public override void AfterHit()
    {
        if (!isStop)
        {
            return;
        }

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
        StartCoroutine(PartternCoroutine());
    }

    private IEnumerator PartternCoroutine()
    {
        isSkilling = true;
        rigidbody2D.isKinematic = true;
        // Kinematic bodies still move by their velocity, so the boss sinks slowly through the 1.2
        // s windup before the fast fall.
        rigidbody2D.velocity = Vector3.up * -0.2f;
        eagleAnim.Play("Skill");

        yield return new WaitForSeconds(1.2f);

        isDropDown = true;
        rigidbody2D.isKinematic = false;
        limitVelocity = 50;
        rigidbody2D.velocity = Vector3.up * -50;
    }
}
