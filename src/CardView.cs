/*
 * Base card with a flip animation, where subclasses fill in ShowCardFace and ShowCardBack. Flip
 * starts a coroutine that shows the back, then turns the card edge-on over half the flip time
 * while sliding it 400 units left. It then shows the face and turns the card back while sliding it
 * right, raising FlippedAnimationCompleted when the return rotation ends.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class CardView : MonoBehaviour
{
    /// <summary>
    /// Being static, this reads the multiplier once, when the class is first used, so later changes
    /// to AnimationMultiplier do not affect flips.
    /// </summary>
    private static readonly float FLIP_SPEED = 0.4f * Timeline.Instance.AnimationMultiplier;

    public delegate void OnFlipAnimationCompleted(CardView view);
    public event OnFlipAnimationCompleted FlippedAnimationCompleted;

    public void Flip()
    {
        StartCoroutine(StartFlip());
    }

    protected IEnumerator StartFlip()
    {
        ShowCardFace(false);
        ShowCardBack(true);
        this.gameObject.transform.DORotate(new Vector3(0, 90, 0), FLIP_SPEED / 2).SetEase(Ease.Linear);
        this.gameObject.transform.DOLocalMoveX(this.gameObject.transform.localPosition.x - 400, FLIP_SPEED / 2);
        yield return new WaitForSeconds(FLIP_SPEED / 2);
        // The move right starts from wherever the first half ended, so after a full first tween
        // the card returns to its original x.
        this.gameObject.transform.DOLocalMoveX(this.gameObject.transform.localPosition.x + 400, FLIP_SPEED / 2);
        this.gameObject.transform.DORotate(new Vector3(0, 0, 0), FLIP_SPEED / 2).SetEase(Ease.Linear).OnComplete(() =>
        {
            if (FlippedAnimationCompleted != null)
                FlippedAnimationCompleted(this);
        });
        // The face replaces the back while the card is edge-on at 90 degrees, which hides the
        // swap.
        ShowCardFace(true);
        ShowCardBack(false);

        yield return new WaitForSeconds(FLIP_SPEED / 2);
    }

    public virtual void ShowCardFace(bool shouldShowCardFace)
    {
    }

    public virtual void ShowCardBack(bool shouldShowCardBack)
    {
    }
}
