/*
 * A boss built on Building whose first floor holds the devil's animator, ghost trail and attack
 * sprite. Fixed_Update ends the spawn fall once that floor reaches y 8 and tweens the boss to
 * targetY. A hit that finds percent health at or below a falling threshold randomly starts either
 * a fireball rain under a magic circle or a teleport dive at the player. The dive ends in
 * AfterBounce, which warps the boss back above and tweens it down, and OnDisable removes any
 * circle or fireballs still alive.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class BuildingBossDevil : Building
{

    private bool isStop = false;
    private float prevGravityScale = 0f;

    private Animator anim = null;

    private float targetY = 2.6f;    //isBossDrop일때 이동해야 할 위치. DOTween을 사용해서 구현하였음


    /// <summary>
    /// Pattern threshold on the health fraction, starting at 0.8 and lowered in steps of
    /// decreaseTargetRatio.
    /// </summary>
    private float targetRatio = 0.8f;
    private float decreaseTargetRatio = 0.25f;



    /// <summary>
    /// Set by the dive and cleared when it lands; while true, AfterHit starts nothing.
    /// </summary>
    bool isSkilling = false;

    bool isDropDown = false;

    /// <summary>
    /// True from dive start until landing; while false, any bounce just freezes the body.
    /// </summary>
    bool isDownSkill = false;


    [SerializeField] private GameObject fireballSrc;
    [SerializeField] private GameObject magicCirlceSrc;
    [SerializeField] private GameObject teleportSmokeSrc;


    private GameObject magicObj = null;

    private GhostSprites myGhostSprite;
    private SpriteRenderer attackSprite;

    [SerializeField] private GameObject[] sparkParticles;



    /// <summary>
    /// Every fireball spawned, so OnDisable can destroy those still alive; destroyed ones compare
    /// equal to null.
    /// </summary>
    private List<GameObject> spawnFireballs = new List<GameObject>();






    /// <summary>
    /// Needs floorList filled before Start and an attack overlay at Sprite/Attack under the first
    /// floor; the overlay starts fully transparent.
    /// </summary>
    void Start() {
        anim = floorList[0].GetComponentInChildren<Animator>();
        myGhostSprite = floorList[0].GetComponentInChildren<GhostSprites>();
        myGhostSprite.trailSize = 20;
        var attackChild = floorList[0].transform.Find("Sprite").Find("Attack");
        Debug.Log(attackChild);
        attackSprite = attackChild.GetComponent<SpriteRenderer>();
        attackSprite.color = new Color(1f, 1f, 1f, 0f);
        Debug.Log("attackSprite loading success");
    }


    /// <summary>
    /// Integer Random.Range excludes its upper bound, so the payout is 75 to 84 diamonds.
    /// </summary>
    protected override void BeforeDestroy()
    {
        int diaCount = Random.Range(75, 85);
        PlayerInfo.Instance.AddDiamond(diaCount, true, 1.6f, 0.6f);
        GameManager.Instance.DiamondEffect(transform.position);
        UIGameManager.Instance.GetDiamond(diaCount);
        UIGameManager.Instance.getItemDirectionManager.GetDiamond();
    }



    /// <summary>
    /// Fires the first time the first floor is at or below y 8: it freezes the body, tweens it into
    /// place and plays the spawn sound, and isStop keeps it from running again.
    /// </summary>
    protected override void Fixed_Update()
    {
        if (isStop) return;

        if (floorList.Count > 0)
        {
            if (floorList[0].transform.position.y <= 8f)
            {
                StartCoroutine(DeleteGravityVelocity());

                AudioManager.Instance.PlaySFX("devil_boss_spawn");
                isStop = true;
            }
        }
    }



    /// <summary>
    /// Before any dive it just freezes the body; on a dive landing it clears the pattern flags,
    /// hides the attack look, warps to x 0, y 16 and tweens down to targetY over 1.1 s.
    /// </summary>
    public override void AfterBounce() {    //벽 체크 없이 해야됨


        if (isDownSkill == false) {
            rigidbody2D.isKinematic = true;
            rigidbody2D.velocity = Vector2.zero;
            return;
        }

        if (isDropDown == true) {
            isDropDown = false;
            isSkilling = false;


            rigidbody2D.isKinematic = true;
            rigidbody2D.velocity = Vector2.zero;
            Instantiate(teleportSmokeSrc, transform.position, Quaternion.identity);

            anim.Play("Idle");
            attackSprite.color = new Color(1f, 1f, 1f, 0f);
            myGhostSprite.isEnable = false;

            transform.position = new Vector3(0,16,0);
            transform.DOMoveY(targetY, 1.1f);


            isDownSkill = false;
           
            return;
        }

        rigidbody2D.isKinematic = true;
        rigidbody2D.velocity = Vector2.zero;
    }


    IEnumerator DeleteGravityVelocity()
    {
        rigidbody2D.velocity = Vector2.zero;
        rigidbody2D.isKinematic = true;
        transform.DOMoveY(targetY, 0.4f);

        yield return null;
    }



    public override void AfterHit()
    {

        if (floorList.Count > 0)
        {
            if (isSkilling == false)
            {
                //현재 체력 체크하여 패턴 진행시키기

                float ratio = (floorList[0].nowHp * 100 / floorList[0].maxHp).IntValue() / 100f;

                // Example: nowHp 40 of maxHp 50 gives 80 percent, 0.8, which starts a pattern at
                // the first threshold because equality counts.
                if (ratio <= targetRatio)
                {
                    PartternStart();

                    // Drops the threshold below the current health. Example: at 30% health, 0.8
                    // falls to 0.55, 0.3, then 0.05, so a later hit at that health starts nothing.
                    if (ratio <= targetRatio) {
                        targetRatio -= decreaseTargetRatio;

                        while (ratio <= targetRatio) {
                            targetRatio -= decreaseTargetRatio;
                        }
                    }

                }
            }
        }




    }


    void PartternStart() {

        int rand = Random.Range(0, 2);
        if (rand == 0) {
            StartCoroutine(FireBallCoroutine());
        }
        else {
            StartCoroutine(PartternCoroutine());
        }
    }

    /// <summary>
    /// The boss stays invincible and held at targetY while the circle fades in, sparks run, ten
    /// fireballs fall 0.4 s apart and the circle fades out, about 5.8 s in all.
    /// </summary>
    private IEnumerator FireBallCoroutine() {
        anim.CrossFade("Magic",0.3f);

        floorList[0].isInvincible = true;
       

       
        rigidbody2D.velocity = Vector3.zero;
        rigidbody2D.isKinematic = true;
        yield return null;

        transform.DOMoveY(targetY, 1f);

        magicObj = Instantiate(magicCirlceSrc, new Vector3(0, 6.3f,0), Quaternion.identity);
        var srs = magicObj.GetComponentsInChildren<SpriteRenderer>();
        foreach (var item in srs) {
            item.color = new Color(1, 1, 1, 0);
            item.DOColor(Color.white, 0.6f);
        }


        yield return new WaitForSeconds(1.2f);
        // Started by name because Unity's StopCoroutine with a string, used at the end, only stops
        // coroutines that were started that way.
        StartCoroutine("MagicSpark");
        WaitForSeconds wait = new WaitForSeconds(0.4F);
        for (int i = 0; i < 10; i++) {
            // Lane index 0, 1 or 2 puts the fireball at x -2.8, 0 or 2.8, at height 14, moving
            // down at 20.
            var obj = Instantiate(fireballSrc, new Vector3(-2.8f + 2.8f * Random.Range(0,3), 14, 0), Quaternion.identity);
            FloorFireBall fireball = obj.GetComponent<FloorFireBall>();
            spawnFireballs.Add(obj);
            fireball.transform.localScale = Vector3.one;
            fireball.rigidbody2D.velocity = Vector3.down * 20f;
            yield return wait;
        }

        foreach (var item in srs) {
            item.DOColor(new Color(1, 1, 1, 0), 0.6f);
        }

        yield return new WaitForSeconds(0.6f);
        Destroy(magicObj);


        anim.CrossFade("Idle", 0.3f);

        floorList[0].isInvincible = false;
        StopCoroutine("MagicSpark");
    }


    /// <summary>
    /// Loops until stopped: each pass plays a lightning sound and spawns two random spark prefabs,
    /// 0.8 to either side and 2.2 above the boss, at random angles.
    /// </summary>
    private IEnumerator MagicSpark() {
        while (true) {
            AudioManager.Instance.PlaySFX("player_lightning");
            int rand = Random.Range(0, sparkParticles.Length);
            Instantiate(sparkParticles[rand],transform.position + new Vector3(-0.8f,2.2f,0), Quaternion.Euler(0,0,Random.Range(0f,360f)));
            rand = Random.Range(0, sparkParticles.Length);
            Instantiate(sparkParticles[rand], transform.position + new Vector3(0.8f, 2.2f, 0), Quaternion.Euler(0, 0, Random.Range(0f, 360f)));

            yield return new WaitForSeconds(Random.Range(0.6f, 0.3f));
        }
    }

    void OnDisable() {
        if (magicObj != null) Destroy(magicObj);
        for (int i = 0; i < spawnFireballs.Count; i++) {
            if (spawnFireballs[i] != null) Destroy(spawnFireballs[i]);
        }
        spawnFireballs.Clear();
    }





    /// <summary>
    /// Invincible and kinematic, the boss waits 0.4 s, plays Attack, leaves smoke and parks at y
    /// 2222 for 0.8 s, then reappears 9 above the player and falls at 40 under physics;
    /// invincibility ends at launch.
    /// </summary>
    IEnumerator PartternCoroutine() {


        floorList[0].isInvincible = true;
        isDownSkill = true;
        isSkilling = true;

     
        rigidbody2D.isKinematic = true;

        yield return new WaitForSeconds(0.4f);
        anim.Play("Attack");
        Instantiate(teleportSmokeSrc, transform.position, Quaternion.identity);
        transform.position = new Vector3(0, 2222, 0);

        attackSprite.color = Color.white;
        myGhostSprite.isEnable = true;
        yield return new WaitForSeconds(0.8f);
        transform.position = PlayerController.Instance.transform.position + new Vector3(0, 9f, 0);


        rigidbody2D.velocity = Vector2.down * 40f;

        rigidbody2D.isKinematic = false;
        limitVelocity = 50f;
        isDropDown = true;

        floorList[0].isInvincible = false;
    }
}
