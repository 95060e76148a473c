/*
 * Scrolls each cloud left at its own speed per second. Once a cloud's x drops below -8 it jumps 16
 * to the right, so x -8.1 becomes 7.9 and the clouds loop.
 */
using UnityEngine;

public class Cloud : MonoBehaviour
{
    public CloudInfo[] clouds;

    private void Update()
    {
        for (int i = 0; i < clouds.Length; i++)
        {
            clouds[i].myTrans.position += clouds[i].moveSpeed * Time.deltaTime * Vector3.left;

            if (clouds[i].myTrans.position.x < -8)
            {
                clouds[i].myTrans.position += new Vector3(16, 0, 0);
            }
        }
    }
}

[System.Serializable]
public class CloudInfo
{
    public float moveSpeed;
    public Transform myTrans;
}
