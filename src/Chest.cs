/*
 * Chest prop that drops in, opens, closes and leaves. Show creates the chest prefab and returns
 * the Chest component on its child named chest, caching that child's Animator. AnimateIn raises
 * EntranceAnimationCompleted on landing, and Dismiss plays the close state and lifts the chest
 * away.
 */
using UnityEngine;
using DG.Tweening;

public class Chest : MonoBehaviour
{
    public GameObject OpenLid;
    public GameObject ClosedLid;
    public GameObject CardAnchor;
    public Animator Animator;
    private bool _isOpened = false;
    private readonly string ANIMATION_CHEST_OPEN = "chest_open";
    private readonly string ANIMATION_CHEST_CLOSE = "chest_close";

    public static Chest Show()
    {
        var chest = Prefab<GameObject>.Create("chest", Sprites.PREFAB_UI_PATH);
        // The script sits on a child of the instantiated root, not on the root itself.
        var script = chest.transform.Find("chest").gameObject.GetComponent<Chest>();
        script.Animator = script.GetComponent<Animator>();
        return script;
    }

    public delegate void OnEntranceAnimationCompleted();
    public event OnEntranceAnimationCompleted EntranceAnimationCompleted;

    public void AnimateIn()
    {
        // The chest starts 2000 units above its parent's origin and falls to it over 0.8 s times
        // the animation multiplier, so the fall takes 0.4 s at a multiplier of 0.5.
        this.gameObject.transform.localPosition = new Vector3(0, 2000, 0);
        this.gameObject.transform.DOLocalMoveY(0f, 0.8f * Timeline.Instance.AnimationMultiplier).OnComplete(() =>
        {
            if (EntranceAnimationCompleted != null)
                EntranceAnimationCompleted();
        });
    }

    public void Open()
    {
        Animator.Play(ANIMATION_CHEST_OPEN);
    }

    public void Close()
    {
        Animator.Play(ANIMATION_CHEST_CLOSE);
    }

    public void Dismiss()
    {
        Close();
        // The 0.3 s delay lets the close animation start before the chest rises back to 2000.
        this.gameObject.transform.DOLocalMoveY(2000f, 0.8f * Timeline.Instance.AnimationMultiplier).SetDelay(0.3f);
    }
}
