using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// While enabled, leaves fading copies of its sprite along its path, at most trailSize at a time.
/// </summary>
public class GhostSprites : MonoBehaviour
{
    public int trailSize = 10;
    public bool isEnable = false;

    [SerializeField] private float spawnInterval = 0.1f;
    [SerializeField] private float fadeTime = 0.3f;

    private SpriteRenderer spriteRenderer = null;
    private List<GameObject> ghosts = new List<GameObject>();
    private float spawnTimer = 0f;

    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
        ghosts.RemoveAll(ghost => ghost == null);
        spawnTimer -= Time.deltaTime;
        if (!isEnable || spawnTimer > 0f || ghosts.Count >= trailSize)
        {
            return;
        }

        spawnTimer = spawnInterval;
        var ghost = new GameObject(name + " Ghost").AddComponent<SpriteRenderer>();
        ghost.transform.position = transform.position;
        ghost.sprite = spriteRenderer.sprite;
        ghost.color = new Color(1f, 1f, 1f, 0.5f);
        ghost.DOColor(new Color(1f, 1f, 1f, 0f), fadeTime).OnComplete(() => Destroy(ghost.gameObject));
        ghosts.Add(ghost.gameObject);
    }
}
