/*
 * Heals the current player and attaches a BramblesFortitudeBuff. The heal and the value passed to
 * the buff both come from per-level tables indexed by Ability.Level.
 */
using UnityEngine;

[System.Serializable]
public class BramblesFortitudeEffect : BaseEffect
{
	/// <summary>
	/// Indexed by level 0 to 2. At level 1, for example, the buff gets 3 and the heal is 6.
	/// </summary>
	int[] _maxStaminaBonus = { 2, 3, 4 };
	int[] _healAmount = { 3, 6, 9 };

	public BramblesFortitudeEffect()
	{
	}

	public override void Apply()
	{
		Actions.Heal(BattleApp.Instance.CurrentPlayer,_healAmount[Ability.Level]);
		BattleApp.Instance.CurrentPlayer.ApplyEffect(new BramblesFortitudeBuff(_maxStaminaBonus[Ability.Level],this, Ability));
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_BRAMBLESFORTITUDE_DESCRIPTION, _healAmount[level], _maxStaminaBonus[level]);
	}

}
