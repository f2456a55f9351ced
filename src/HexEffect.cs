/*
 * Deals dark damage, then creates a Curse card, adds it to the target's discard pile and shows a
 * new view for it.
 */
using System;
using UnityEngine;

[Serializable]
public class HexEffect : BaseEffect
{
    private int[] _damage = { 4, 7, 12 };

    public HexEffect()
    {
    }

    public override void Apply()
    {
        BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Dark);

	    var card = AbilityFactory.Curse();

		BattleApp.Instance.CurrentTarget.Discard.AddCard(card);
	    var view = Ui.ShowAbilityView(card);

		// The animation starts from the curse's new view, not from the played card's view as in
		// GiftOfTheDesertEffect.
		Timeline.Instance.QueueAction(new AddSingleCardIntoDeckTask(view.gameObject, BattleApp.Instance.CurrentTarget.View.gameObject, card));
    }

    public override string DescriptionForLevel(int level)
    {
		return string.Format(Strings.CARD_HEX_DESCRIPTION, _damage[level]);
	}
}
