/*
 * Deals light damage and checks the top card of the current target's deck. If that card is a
 * spell, it is moved to the target's discard, shown briefly over the target, and the level's bonus
 * damage is added before damage resolves.
 */
using System;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class MageHunter : BaseEffect
{
    private int[] _baseDamage = {3,4,5};
    private int[] _bonusDamage = {3,6,9};

    public override void Apply()
    {
        int damage = _baseDamage[Ability.Level];

        // With an empty deck the attack deals only base damage.
        if (BattleApp.Instance.CurrentTarget.Deck.Cards.Count > 0)
        {
            //want top of deck
            AbilityData card = BattleApp.Instance.CurrentTarget.Deck.Cards[0];

            if (card is Spell)
            {
                BattleApp.Instance.CurrentTarget.Deck.RemoveCard(card);
                BattleApp.Instance.CurrentTarget.Discard.AddCard(card);

                AbilityCard cardView = Ui.ShowAbilityView(card);
                Ui.MoveToModal(cardView.gameObject);
                cardView.gameObject.transform.position = BattleApp.Instance.CurrentTarget.View.transform.position;

                // The shown card waits 0.5s, shrinks to nothing over 0.25s, then its object is
                // destroyed.
                cardView.gameObject.transform.DOScale(0, 0.25f).SetDelay(0.5f).OnComplete(() =>
                {
                    UnityEngine.Object.Destroy(cardView.gameObject);
                });


                // For example, level 2 deals 5 + 9 = 14 when a spell is taken off the deck, and 5
                // otherwise.
                damage += _bonusDamage[Ability.Level];
            }
        }

        BattleApp.Instance.ResolveDamage(damage, BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Light);
    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_MAGEHUNTER_DESCRIPTION, _baseDamage[level], _bonusDamage[level]);
    }
}
