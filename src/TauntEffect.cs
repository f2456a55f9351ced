using System;
using UnityEngine;

/// <summary>
/// Goads the target and braces for its answer with block.
/// </summary>
[Serializable]
public class TauntEffect : BaseEffect
{
	private int[] _block = { 3, 5, 7 };

	public override void Apply()
	{
		BattleApp.Instance.CurrentPlayer.ApplyEffect(new BlockBuff(_block[Ability.Level], this, Ability));
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_TAUNT_DESCRIPTION, _block[level]);
	}
}
