/*
 * A clickable hero portrait for hero selection. Assigning Hero loads its small portrait and shield
 * sprites, and a click raises Clicked with this view and its hero.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HeroSelectionPortrait : MonoBehaviour, IPointerClickHandler
{
    public Image Shield, Portrait;
    private Hero _hero;

    public Hero Hero {
        get => _hero;
        set {
            _hero = value;
            Sync();
        }
    }

    void Sync()
    {
        // Hero must already be set when this runs; within this class only the Hero setter calls
        // it.
        Portrait.sprite = Resources.Load<Sprite>(Hero.SmallPortraitPath);
        Shield.sprite = Resources.Load<Sprite>(Hero.ShieldPath);
    }

    public static HeroSelectionPortrait Create(Hero hero)
    {
        var portrait = Prefab<HeroSelectionPortrait>.Create();
        portrait.Hero = hero;
        return portrait;
    }

    public delegate void OnClickHandler(HeroSelectionPortrait portrait, Hero hero);

    public event OnClickHandler Clicked;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (Clicked != null) {
            Clicked(this, Hero);
        }
    }

    public bool IsSelected {
        set {
            // Clearing the selection removes any Pulse component on this object; setting it to
            // true changes nothing.
            if (!value) {
                var pulser = gameObject.GetComponent<Pulse>();
                if (pulser != null) {
                    Destroy(pulser);
                }
            }
        }
    }
}
