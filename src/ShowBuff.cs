/*
 * Shows the ability sprite of an effect as an image plus a shadow, tinted with the buff or debuff
 * colours according to IsBuff, and fades the whole group out over half a second once started.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShowBuff : MonoBehaviour {

    public Image Image;
    public Image Shadow;

    void Start() {
        this.GetComponent<CanvasGroup>().DOFade(0, 0.5f);
    }

    public void UpdateWithEffect(BaseEffect effect) {
        this.Image.sprite = Resources.Load<Sprite>(effect.Ability.Sprite);
        this.Shadow.sprite = Resources.Load<Sprite>(effect.Ability.Sprite);

        Color c = Colors.BUFF;
        Color s = Colors.BUFF_SHADOW;
        if (!effect.IsBuff) {
            c = Colors.DEBUFF;
            s = Colors.DEBUFF_SHADOW;
        }

        this.Image.color = c;
        this.Shadow.color = s;

    }
}
