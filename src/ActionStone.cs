/*
 * Shows a stone image with a randomly picked buff or debuff sprite and a random tilt, and can fade
 * itself out and then destroy its object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class ActionStone : MonoBehaviour {
    public Image StoneImage;
    readonly string[] _stoneImages = {
        Sprites.UI_SPRITE_PATH + "buff_stone1",
        Sprites.UI_SPRITE_PATH + "buff_stone2",
        Sprites.UI_SPRITE_PATH + "buff_stone3",
        Sprites.UI_SPRITE_PATH + "debuff_stone1",
        Sprites.UI_SPRITE_PATH + "debuff_stone2"
    };
    void Start() {
        // Integer Random.Range excludes the upper bound, so the index is 0 to 4 and any of the
        // five paths can be picked.
        StoneImage.sprite = ResourceCache.Instance.GetSprite(_stoneImages[Random.Range(0, _stoneImages.Length)]);
        // The tilt is 0 to 29 degrees, scaled by MiscUtil.CoinFlip().
        gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, (Random.Range(0, 30) * MiscUtil.CoinFlip())));
    }
    public void FadeOut() {
        // Needs a CanvasGroup on the same object. The object is destroyed only after the
        // half-second fade ends.
        gameObject.GetComponent<CanvasGroup>().DOFade(0f, 0.5f).OnComplete(() => { Destroy(gameObject); });
    }
}
