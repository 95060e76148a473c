/*
 * A boss built on Building that has no spawn stop, since Fixed_Update does nothing. When a hit
 * finds percent health at or below targetRatio, the pattern rises to targetY, plays Attack, then
 * drops at 50 under physics. The landing in AfterBounce lowers the threshold, tweens the boss back
 * up and returns it to Idle, and isSkilling blocks new patterns from the start of a pattern until
 * that landing.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class BuildingBossTrain : Building {    //기차 보스는 강제 하강은 하지 않고 턴이 무조건 진행됨

    private bool isStop = false;
    private float prevGravityScale = 0f;

    private Animator anim = null;

    private float targetY =7f;    //isBossDrop일때 이동해야 할 위치. DOTween을 사용해서 구현하였음


    /// <summary>
    /// Example: landing at 0.5 health lowers 0.9 to 0.75, 0.6, then 0.45, so the next dive needs
    /// health at or below 0.45.
    /// </summary>
    private float targetRatio = 0.9f;
    private float decreaseTargetRatio = 0.15f;

    bool isSkilling = false;

    bool isDropDown = false;

    bool isDownSkill = false;



    void Start() {
        anim = floorList[0].GetComponentInChildren<Animator>();
    }

    protected override void BeforeDestroy() {
        // Integer range with an exclusive upper bound: 65 to 74 diamonds.
        int diaCount = UnityEngine.Random.Range(65, 75);
        PlayerInfo.Instance.AddDiamond(diaCount, true, 1.6f, 0.6f);
        GameManager.Instance.DiamondEffect(transform.position);
        UIGameManager.Instance.GetDiamond(diaCount);
        UIGameManager.Instance.getItemDirectionManager.GetDiamond();
    }

    protected override void Fixed_Update() {
    }

    public override void AfterBounce() {    //벽 체크 없이 해야됨

        // Before the first dive, a bounce changes nothing.
        if (isDownSkill == false) return ;

        if (isDropDown == true) {
            isDropDown = false;
            isSkilling = false;


            //기차는 약발판에 충돌하지 않고 바로 정지하고 원위치로 회귀해야됨
            float ratio = (floorList[0].nowHp * 100 / floorList[0].maxHp).IntValue() / 100f;


            // The threshold is lowered here, when the dive lands, rather than when the pattern
            // starts.
            if (ratio <= targetRatio) {
                targetRatio -= decreaseTargetRatio;

                while (ratio <= targetRatio) {
                    Debug.Log(targetRatio);
                    targetRatio -= decreaseTargetRatio;
                }
            }


            transform.DOMoveY(targetY, 0.6f);

            isDownSkill = false;

            anim.CrossFade("Idle", 0.3f);

            return;
        }

        rigidbody2D.isKinematic = true;
        rigidbody2D.velocity = Vector2.zero;
    }

    IEnumerator DeleteGravityVelocity() {


        rigidbody2D.velocity = Vector2.zero;
        rigidbody2D.isKinematic = true;
        transform.DOMoveY(targetY, 0.4f);

        yield return null;
    }



    public override void AfterHit() {

        if (floorList.Count > 0) {
            //현재 체력 체크하여 패턴 진행시키기
            if (isSkilling == false) {
                Debug.Log("여기에 또 들어오면 안됨");


                float ratio = (floorList[0].nowHp * 100 / floorList[0].maxHp).IntValue() / 100f;

                if (ratio <= targetRatio) {
                    PartternStart();
                }
            }
        }




    }


    void PartternStart() {
        StartCoroutine(PartternCoroutine());
    }



    IEnumerator PartternCoroutine() {

        isDownSkill = true;
        isSkilling = true;
        rigidbody2D.isKinematic = true;
        transform.DOMoveY(targetY, 0.6f);
        anim.CrossFade("Attack", 0.3f);

        // After 1.1 s of rising it starts a slight drift down, then 0.3 s later switches to
        // physics at a downward speed of 50 and marks the fall for AfterBounce.
        yield return new WaitForSeconds(1.1f);
        rigidbody2D.velocity = Vector3.up * -0.2f;

        yield return new WaitForSeconds(0.3f);
        isDropDown = true;


        rigidbody2D.isKinematic = false;

        limitVelocity = 50f;
        rigidbody2D.velocity = Vector3.up * -50f;
    }
}
