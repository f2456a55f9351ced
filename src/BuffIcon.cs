/*
 * Shows one effect as an icon on a green sticker for a buff or a red one otherwise, with a text
 * from BuffRepresentation that Sync rewrites every frame. Pressing starts a hold timer; once the
 * press is held past half a second a titled tooltip appears, and releasing clears the timer and
 * destroys that tooltip. Attach must set Effect before the first Update, since Sync reads it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BuffIcon : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    public BaseEffect Effect;
    public Image Icon;
    public Text Number;
    public Image Sticker;

    private ToolTipWithTitle _tooltip;
    private bool _isPreparingToShowTooltip = false;
    private float _tooltipHoldDuration;
    private readonly float TOOLTIP_SHOW_THRESHOLD = 0.5f;

    public void Attach(BaseEffect effect)
    {
        Effect = effect;
        if (effect.IsBuff)
            Sticker.sprite = Resources.Load<Sprite>(Sprites.STICKER_GREEN);
        else
            Sticker.sprite = Resources.Load<Sprite>(Sprites.STICKER_RED);

        Icon.sprite = Resources.Load<Sprite>(Effect.SpriteName);
        Sync();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        Ui.ShowInfo(this.Effect);
        ToolTipWithTitle.Show(Effect.Name, Effect.CustomDescription()).Target(this.gameObject);
        _tooltipHoldDuration = 0f;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
    }
    
    void Update()
    {
        Sync();

        if (_isPreparingToShowTooltip)
        {
            _tooltipHoldDuration += Time.deltaTime;
            // The check is strictly greater than 0.5 s, and clearing the flag first means one
            // press shows one tooltip however long it is held.
            if (_tooltipHoldDuration > TOOLTIP_SHOW_THRESHOLD)
            {
                _isPreparingToShowTooltip = false;
                _tooltip = ToolTipWithTitle.Show(Effect.Name, Effect.CustomDescription()).Target(this.gameObject);
            }
        }
    }

    public void Sync()
    {
        // A null or empty representation blanks the text instead of leaving the previous value.
        if (!string.IsNullOrEmpty(Effect.BuffRepresentation))
            Number.text = Effect.BuffRepresentation;
        else
            Number.text = string.Empty;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        _isPreparingToShowTooltip = false;
        // A release before the threshold leaves no tooltip, so there is nothing to destroy.
        if (_tooltip != null)
        {
            Destroy(_tooltip.gameObject);
            _tooltip = null;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _isPreparingToShowTooltip = true;
        _tooltipHoldDuration = 0f;
    }
}
