/*
 * Finds the first effect on the target that is a buff and not equipment. If one is found, it is
 * removed and light damage is dealt with a hex sound. Otherwise only one time unit is added.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DispelMagic : BaseEffect
{
	int[] _damage = { 4, 6, 8 };

	public DispelMagic()
	{
	}

	public override void Apply()
	{
		BaseEffect buff = null;

		foreach(BaseEffect effect in BattleApp.Instance.CurrentTarget.EffectsRef)
        {
			if(effect.IsBuff && !effect.IsEquipment)
            {
				buff = effect;
				// Stops at the first match, so each cast dispels one buff, chosen by EffectsRef
				// order. Removal happens after the loop has exited.
				break;
            }
        }

		if(buff == null)
        {
			BattleApp.Instance.AddTime(1);
        }
		else
        {
			BattleApp.Instance.CurrentTarget.RemoveEffect(buff);
			BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Light);

            FMODUnity.RuntimeManager.PlayOneShot(Sounds.COMBAT_SPELL_HEX);
        }
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_DISPEL_DESCRIPTION,_damage[level]);
	}
}
