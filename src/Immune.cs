/*
 * A buff with Duration 1 that turns any incoming damage amount into 0. It plays the immune sound
 * each time ProcessDamageReceived runs.
 */
using FMODUnity;
using UnityEngine;

public class Immune : BaseEffect
{
    public Immune(BaseEffect parent, AbilityData ability)
    {
        ParentEffect = parent;
        Ability = ability;
        Duration = 1;
    }

    public override int ProcessDamageReceived(int damageReceived)
    {
        RuntimeManager.PlayOneShot(Sounds.COMBAT_IMMUNE);
        return 0;
    }

    public override bool IsEquipment
    {
        get { return false; }
    }

    public override string EffectName()
    {
        return Strings.BUFF_IMMUNE;
    }

    /// <summary>
    /// The representation text is empty, unlike buffs that show a count or amount.
    /// </summary>
    public override string BuffRepresentation
    {
        get { return string.Empty; }
    }

    public override string SpriteName
    {
        get { return Sprites.CARD_DISPEL; }
    }

    public override string CustomDescription()
    {
        return Strings.BUFF_IMMUNE_DESCRIPTION;
    }
}
