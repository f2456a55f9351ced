/*
 * A buff that reacts each time its unit is attacked: it plays a sound, deals its fixed fire damage
 * back to the attacker and puts a fire VulnerabilityBuff on the attacker.
 */
using UnityEngine;

public class FireshieldBuff : BaseEffect
{

    private int _damageAmount;

    public FireshieldBuff(int damageAmount, AbilityData ability, BaseEffect parentEffect )
    {
        _damageAmount = damageAmount;
	    Ability = ability;
	    ParentEffect = parentEffect;

        Duration = 2;
    }

    public override void OnAttacked(Unit attacker, Unit defender, AbilityData card)
    {
	    FMODUnity.RuntimeManager.PlayOneShot(Sounds.COMBAT_SELF_DAMAGE);
	    attacker.TakeDamage(_damageAmount, DamageType.Fire);
        attacker.ApplyEffect(new VulnerabilityBuff(DamageType.Fire, Ability, this));
    }

    public override void Merge(BaseEffect effect)
    {
        // Merging only extends Duration and keeps the damage of the buff already attached. Two
        // casts give Duration 4 at the first cast's damage.
        Duration += (effect as FireshieldBuff).Duration;
    }

    public override string EffectName()
    {
        return Ability.Title;
    }
}
