/*
 * Runs a boss that, each time its hp fraction falls to targetRatio, rises briefly, hangs in place
 * and drops three poison floors. AfterHit starts the pattern when none is running. The coroutine
 * saves and zeroes gravity, ramps the vertical velocity to 20, spawns the floors, lowers
 * targetRatio past the current fraction and then restores physics. Destroying the boss pays out 35
 * to 44 diamonds.
 */
using Coffee.SlimeGameProject;
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class BuildingBossSubmarine : Building
{
    private bool isStop;
    private float prevGravityScale;

    [SerializeField] private GameObject poisonBuildSrc;
    [SerializeField] private Transform spawnPosTrans;
    private bool isSkilling;

    private float targetRatio = 0.85f;
    private float decreaseTargetRatio = 0.25f;

    /// <summary>
    /// Spawns one poison floor at zero scale, frozen with gravityScale 1.5. The prefab must carry a
    /// FloorPoison component or the GetComponent chain fails.
    /// </summary>
    private void PatternBomb(out Transform bombTrans)
    {
        GameObject newGo = Instantiate(poisonBuildSrc, spawnPosTrans.position, Quaternion.identity);
        newGo.transform.localScale = Vector3.zero;
        FloorPoison poison  = newGo.GetComponent<FloorPoison>();
        poison.GetComponent<Rigidbody2D>().isKinematic = true;
        poison.GetComponent<Rigidbody2D>().gravityScale = 1.5f;
        poison.GetComponent<Rigidbody2D>().velocity = Vector3.zero;

        bombTrans = newGo.transform;
    }

    protected override void BeforeDestroy()
    {
        int sumDia = Random.Range(35, 45);
        PlayerInfo.Instance.AddDiamond(sumDia, true, 1.6f, 0.6f);
        GameManager.Instance.DiamondEffect(transform.position);
        UIGameManager.Instance.GetDiamond(sumDia);
        UIGameManager.Instance.getItemDirectionManager.GetDiamond();
    }

    public override void AfterHit()
    {
        if (floorList.Count > 0 && !isSkilling)
        {
            float ratio = ((floorList[0].nowHp * 100) / floorList[0].maxHp).IntValue() / 100.0f;

            if (ratio <= targetRatio)
            {
                PartternStart();
            }
        }
    }

    private void PartternStart()
    {
        // Set before the coroutine starts, so later hits can't start a second pattern while this
        // one runs.
        isSkilling = true;
        StartCoroutine(PartternCoroutine());
    }

    private IEnumerator PartternCoroutine()
    {
        // 서서히 올라가서 체공시간을 잠시동안 유지한다.
        // 폭탄을 발사한다.
        prevGravityScale = rigidbody2D.gravityScale;
        rigidbody2D.gravityScale = 0.0f;
        float startPower = rigidbody2D.velocity.y;
        float endPower = 20.0f;
        float totalTime = 0.0f;
        float duration = 0.2f;

        // Kinematic bodies still move by their velocity, so the ramp below lifts the boss while
        // gravity and collisions can't push it.
        rigidbody2D.isKinematic = true;
        WaitForFixedUpdate wait = new WaitForFixedUpdate();

        while (true)
        {
            totalTime += Time.fixedDeltaTime;
            // Ramps from the current vertical speed to 20 over 0.2 s; with a 0.02 s fixed step
            // that takes ten physics steps.
            float ratio = Mathf.Clamp01(totalTime / duration);
            rigidbody2D.velocity = new Vector2(0, Mathf.Lerp(startPower, endPower, ratio));
            if (ratio >= 1.0f)
            {
                break;
            }

            yield return wait;
        }

        rigidbody2D.velocity = Vector3.zero;
        yield return new WaitForSeconds(0.2f);

        for (int i = 0; i < 3; i++)
        {
            PatternBomb(out Transform bombTrans);
            bombTrans.DOScale(1, 0.4f);
            yield return new WaitForSeconds(1.2f);
            // The floor may be destroyed during the 1.2 s wait; Unity's null check on destroyed
            // objects skips it then.
            if (bombTrans != null)
            {
                bombTrans.GetComponent<Rigidbody2D>().isKinematic = false;
            }


            yield return new WaitForSeconds(0.8f);
        }

        // Read after the bombs, so damage taken during the pattern counts toward skipping
        // thresholds.
        float hpRatio = ((floorList[0].nowHp * 100) / floorList[0].maxHp).IntValue() / 100.0f;

        // Steps the threshold down by 0.25 until it is below current hp, so a large hit
        // skips thresholds. For example, hp 0.40 and target 0.85 give 0.60, then 0.35.
        if (hpRatio <= targetRatio)
        {
            targetRatio -= decreaseTargetRatio;
            Debug.Log(targetRatio);
            while (hpRatio <= targetRatio)
            {
                Debug.Log(targetRatio);
                targetRatio -= decreaseTargetRatio;
                yield return null;
            }
        }

        isSkilling = false;
        rigidbody2D.isKinematic = false;
        rigidbody2D.gravityScale = prevGravityScale;
    }
}
