/*
 * Picks a random spell held by the current target and shows its card over the target. After half a
 * second, it drains charges from that spell and heals the current player per charge actually
 * removed.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

[System.Serializable]
public class DevourMagic : BaseEffect
{
	int[] _healingPerCharge = { 4, 4, 5 };
	int[] _chargesRemoved = { 1, 2, 3 };

	public DevourMagic()
	{
	}

	public override void Apply()
	{
		// Time is added before the empty check, so it is spent even when the target has no spells.
		BattleApp.Instance.AddTime(1);
		List<AbilityData> spells = new List<AbilityData>();
		// The shuffle runs on a new list built from ToArray, not on the target's Spells directly.
		spells.AddRange(BattleApp.Instance.CurrentTarget.Spells.ToArray());
		spells.Shuffle();

		if(spells.Count == 0)
        {
			return;
        }

		AbilityData spell = spells[0];

		Ui.ShowAbilityView(spell);
		Ui.MoveToModal(spell.View.gameObject, 0);
		spell.View.gameObject.transform.position = BattleApp.Instance.CurrentTarget.View.transform.position;

		// Healing counts only the charges that exist. A spell with 1 charge at level 2, which
		// removes 3, heals 5 × 1 = 5.
		int numChargesRemoved = Mathf.Min(((Spell)spell).Charges.Current, _chargesRemoved[Ability.Level]);

		// Charge removal, healing and the card's shrink run 0.5 s later. The card then shrinks
		// over 0.25 s after a further 1 s delay and is destroyed.
		new DelayedAction(() =>
		{
			((Spell)spell).Charges.Update(-_chargesRemoved[Ability.Level]);
			spell.View.gameObject.transform.DOScale(0, 0.25f).SetDelay(1f).OnComplete(() => { GameObject.Destroy(spell.View.gameObject);});

			Actions.Heal(BattleApp.Instance.CurrentPlayer, _healingPerCharge[Ability.Level] * numChargesRemoved);

	        // The heal sound plays only if at least one charge was removed.
	        if(numChargesRemoved > 0)
	        {
	            FMODUnity.RuntimeManager.PlayOneShot(Sounds.COMBAT_HEAL);
	        }
		}, 0.5f).Start();
    }

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_DEVOUR_MAGIC_DESCRIPTION, _chargesRemoved[level], _chargesRemoved[level] > 1 ? Strings.CHARGES : Strings.CHARGE, _healingPerCharge[level]);
	}
}
