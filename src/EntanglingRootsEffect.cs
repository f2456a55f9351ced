/*
 * Applies an EntanglingRootsBuff to the current target. The description is the same at every
 * level.
 */
using UnityEngine;

[System.Serializable]
public class EntanglingRootsEffect : BaseEffect
{
	public EntanglingRootsEffect()
	{
	}

	public override void Apply()
	{
		BattleApp.Instance.CurrentTarget.ApplyEffect(new EntanglingRootsBuff(Ability, this));
	}

	public override string DescriptionForLevel(int level)
	{
		return Strings.CARD_ENTANGLED_DESCRIPTION;
	}
}
