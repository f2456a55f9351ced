using System;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class ClawEffect : BaseEffect
{
    int _baseDamage = 1;
    int _bonusDamage = 1;

    //The amount of extra base damage there is per level
    int _extraDamagePerLevel = 1;

    //The amount of extra bonus damage per claw played there is per level
    int _extraBonusDamagePerLevel = 2;

    public ClawEffect()
	{
	}

	public override void Apply()
    {
        BattleApp.Instance.ResolveDamage(TotalDamage(Ability.Level), BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Physical);
    }

	public override string DescriptionForLevel(int level)
    {
		return string.Format(Strings.CARD_CLAW_DESCRIPTION, TotalBaseDamage(level), TotalBonusDamage(level));
    }

    private int TotalBaseDamage(int level)
    {
		return _baseDamage + _extraDamagePerLevel * level;
    }

	private int TotalBonusDamage(int level)
    {
		return _bonusDamage + _extraBonusDamagePerLevel * level;
    }

	/// <summary>
	/// Base damage plus bonus damage for each Claw in this battle's played list. For example, at
	/// level 1 the base is 2 and the bonus is 3, so two Claws played gives 2 + 3 × 2 = 8.
	/// </summary>
	private int TotalDamage(int level)
    {
		return TotalBaseDamage(level) + TotalBonusDamage(level) * NumClawsPlayed();
    }

	private int NumClawsPlayed()
    {
		// Matches on the title string, so every card titled Claw counts whatever its level.
		return Session.Instance.CurrentRecap.Played.Where(card => card.Title.Equals(Strings.CARD_CLAW)).Count();
    }
}
