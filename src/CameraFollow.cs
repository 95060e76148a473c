/*
 * Moves the camera rig after a target transform and offers a zoom-in and a reset. One frame after
 * enable it records the offset to the target and the start position, then runs either an
 * end-of-frame loop that holds that exact offset or a physics-step loop that only adjusts height.
 * isPause or a zoom halts the physics loop, and CameraIdentity undoes the zoom.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public static CameraFollow Instance;

    public bool isFixedUpdate = false;

    [SerializeField] public Transform targetTrans = null;

    public Vector3 offsetPos = Vector3.zero;
    public Vector3 maxOffsetPos = Vector3.zero;

    private Camera myCamera = null;
    private Vector3 startPos = Vector3.zero;

    [HideInInspector] public Transform transform;


    public bool isPause = false;

    private bool isCameraFollowPause = false;


    void Awake() {
        Instance = this;

      
        transform = GetComponent<Transform>();
        myCamera = GetComponentInChildren<Camera>();
    }

    void OnEnable() {
        StartCoroutine(EnableNextFrame());
    }

    IEnumerator EnableNextFrame() {
        yield return null;
        // Measured a frame after enable, from wherever camera and target stand then; targetTrans
        // must be set by this point.
        offsetPos = transform.position - targetTrans.position;
        maxOffsetPos = Vector3.zero;
        maxOffsetPos.y = 1f;
        maxOffsetPos.z = -10;
        startPos = transform.position;

        if (isFixedUpdate) {
            StartCoroutine(FixedUpdateCorou());
        }
        else {
            StartCoroutine(LateUpdateCorou());
        }
    }



#region LateUpdate
    IEnumerator LateUpdateCorou() {
    
        WaitForEndOfFrame wait = new WaitForEndOfFrame();
        while (true) {
            transform.position = targetTrans.position + offsetPos;
            yield return wait;
        }
    }


    #endregion
    #region FixedUpdate
    IEnumerator FixedUpdateCorou() {
        WaitForFixedUpdate wait = new WaitForFixedUpdate();
        while (true) {
            if (isCameraFollowPause == true) {
                yield return wait;
                continue;
            }

            if (isPause) {
                yield return wait;
                continue;
            }
            Vector3 gap = transform.position - targetTrans.position;
            // Keeps the camera's height above the target between 1 and the recorded offset: with
            // offset 5, a gap of 0.5 lifts it to target + 1 and a gap of 6 drops it to target + 5;
            // x and z never change here.
            if (gap.y < maxOffsetPos.y) {
                var temp = transform.position;
                temp.y = targetTrans.position.y + maxOffsetPos.y;
                transform.position = temp;
            }
            else if (gap.y > offsetPos.y) {
                var temp = transform.position;
                temp.y = targetTrans.position.y + offsetPos.y;
                transform.position = temp;
            }

            // Never lets the camera sink below the height it had when following began.
            if (transform.position.y < startPos.y) {
                var temp = transform.position;
                temp.y = startPos.y;
                transform.position = temp;
            }


            yield return wait;
        }
    }

    #endregion

    public void CameraZoomIn() {
        isCameraFollowPause = true;
        myCamera.DOOrthoSize(7f, 0.3f);
        // Stops following, then shrinks the view to size 7 and moves 1.5 down from the current
        // height over 0.3 s.
        transform.DOMoveY(-1.5f, 0.3f).SetRelative(true);
    }

    public void CameraIdentity()
    {
        transform.DOKill(false);
        myCamera.DOKill(false);
        Vector3 targetPos = transform.position;
        targetPos.y = targetTrans.position.y + offsetPos.y;
        transform.rotation = Quaternion.identity;
        // Running tweens are killed first so they cannot fight the return; following resumes only
        // once the 0.15 s move back finishes.
        transform.DOMove(targetPos, 0.15f).OnComplete(() => {
            isCameraFollowPause = false;
        });
        myCamera.DOOrthoSize(8f, 0.15f);
    }
}
