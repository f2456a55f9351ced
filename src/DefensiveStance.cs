/*
 * Drains the target's stamina, heals the current player, gives them a BlockBuff of armor, and adds
 * one time unit. All amounts scale with level.
 */
using UnityEngine;

[System.Serializable]
public class DefensiveStance : BaseEffect
{
	int[] _reduceStaminaAmount = { 2, 4, 6 };
	int[] _healAmount = { 3, 7, 12 };
	int[] _armorAmount = { 3, 5, 7 };

	public DefensiveStance()
	{
	}

	public override void Apply()
	{
		BattleApp.Instance.CurrentTarget.Stamina.Update(-_reduceStaminaAmount[Ability.Level]);
		Actions.Heal(BattleApp.Instance.CurrentPlayer, _healAmount[Ability.Level]);
		BattleApp.Instance.CurrentPlayer.ApplyEffect(new BlockBuff(_armorAmount[Ability.Level], this, Ability));
		BattleApp.Instance.AddTime(1);
	}

	public override string DescriptionForLevel(int level)
	{
		// The format arguments are ordered stamina, armor, heal, which differs from the order of
		// the steps in Apply.
		return string.Format(Strings.CARD_DEFENSIVE_STANCE_DESCRIPTION,
			_reduceStaminaAmount[level], _armorAmount[level], _healAmount[level]);
	}

}
