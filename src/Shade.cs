using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Full-screen overlay that raises Dismissed when clicked anywhere on it; fading relies on a
/// CanvasGroup on the same object.
/// </summary>
public class Shade : MonoBehaviour, IPointerClickHandler {

    public delegate void OnDismissHandler();
    public event OnDismissHandler Dismissed;

    void Start() {
        // Enlarges the child image far beyond any screen size so the shade covers everything and
        // catches every click.
        GetComponentInChildren<Image>().gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(5000, 5000);
    }

    public void OnPointerClick(PointerEventData eventData) {
        if (Dismissed != null) {
            Dismissed();
        }
    }

    public void SetAlpha0() {
        this.gameObject.GetComponent<CanvasGroup>().alpha = 0;
    }

    public void FadeIn() {
        this.gameObject.SetActive(true);
        // Reset to transparent before fading so a second FadeIn starts from zero rather than the
        // current alpha; a running fade-out is killed so it cannot hide the shade afterwards.
        this.gameObject.GetComponent<CanvasGroup>().DOKill();
        this.gameObject.GetComponent<CanvasGroup>().alpha = 0;
        this.gameObject.GetComponent<CanvasGroup>().DOFade(1, 0.5f).OnComplete(() => {

        });
    }

	public void FadeOut() {
		this.gameObject.GetComponent<CanvasGroup>().DOFade(0, 0.25f).OnComplete(() => {
            // Deactivated only after the fade ends, so the overlay keeps blocking clicks for the
            // 0.25 seconds of the fade.
            this.gameObject.SetActive(false);
		});
	}
}
