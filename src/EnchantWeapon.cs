/*
 * EnchantWeaponEffect applies an EnchantWeaponBuff to the current player. While the buff lasts,
 * each attack dealing positive damage heals the holder by a level-based amount. The buff starts
 * with Duration 2.
 */
using System;
using UnityEngine;

public class EnchantWeaponBuff : BaseEffect
{
	int _healAmount;

	public EnchantWeaponBuff(int healAmount, AbilityData ability, BaseEffect parentEffect)
	{
		_healAmount = healAmount;
		Ability = ability;
		ParentEffect = parentEffect;

		Duration = 2;
	}

	public override void OnAttackDamageDealt(int damage)
	{
		// Only attacks that deal more than zero damage play the sound and heal.
		if(damage > 0)
        {
			FMODUnity.RuntimeManager.PlayOneShot(Sounds.COMBAT_HEAL);

			Actions.Heal(AttachedUnit, _healAmount);
        }
	}

    public override void Merge(BaseEffect effect)
    {
		// Merging adds durations but keeps the first heal amount. Two casts give duration 4.
		Duration += ((EnchantWeaponBuff)effect).Duration;
    }
}


[System.Serializable]
public class EnchantWeaponEffect : BaseEffect
{
	int[] _healAmount = { 1,2,3 };

	public EnchantWeaponEffect()
	{

	}

	public override void Apply()
	{
		BattleApp.Instance.CurrentPlayer.ApplyEffect(new EnchantWeaponBuff(_healAmount[Ability.Level], Ability, this));
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_ENCHANT_WEAPON_DESCRIPTION, _healAmount[level]);
	}

}
