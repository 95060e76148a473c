using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game UI: diamonds won, the hit character and the blood screen.
/// </summary>
public class UIGameManager : MonoBehaviour
{
    public static UIGameManager Instance;

    public GetItemDirectionManager getItemDirectionManager;

    [SerializeField] private Text diamondText;
    [SerializeField] private Animator characterAnim;
    [SerializeField] private Image bloodScreen;

    private void Awake()
    {
        Instance = this;
    }

    public void GetDiamond(int count)
    {
        diamondText.text = "+" + count;
    }

    public void HitCharacter()
    {
        characterAnim.Play("Hit");
    }

    /// <summary>
    /// Flashes the red overlay and fades it out.
    /// </summary>
    public void HitBloodScreen()
    {
        bloodScreen.DOKill(false);
        bloodScreen.color = new Color(1f, 0f, 0f, 0.5f);
        bloodScreen.DOColor(new Color(1f, 0f, 0f, 0f), 0.5f);
    }
}
