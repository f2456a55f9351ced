/*
 * Attaches a buff to the current player that acts whenever that player plays a spell other than
 * the tome itself. It takes minion cards from the current target's discard pile, shows each one
 * over the target, puts it back into the target's deck and shuffles the deck. The number of
 * minions moved per spell is the buff's MinionsToReAddAmount, which is summed across merges.
 */
using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;

using UnityEngine.UI;

[Serializable]
public class MuldorfsTome : BaseEffect
{
    private int[] _minionsToReAdd = { 1, 2, 3 };

    public override void Apply()
    {
        BattleApp.Instance.CurrentPlayer.ApplyEffect(new Buff(_minionsToReAdd[Ability.Level], Ability, this));
    }

    public override string DescriptionForLevel(int level)
    {
        // Picks the singular word only when a single minion is moved, which is level 0.
        return string.Format(Strings.CARD_MULDORFS_TOME_DESCRIPTION, _minionsToReAdd[level], (_minionsToReAdd[level] > 1) ? Strings.MINION_PLURAL : Strings.MINION_SINGULAR );
    }

    public class Buff : BaseEffect
    {
        public int MinionsToReAddAmount;
        public Buff(int minionsToReAddAmount, AbilityData ability, BaseEffect parent)
        {
            MinionsToReAddAmount                  = minionsToReAddAmount;
            Ability                         = ability;
            ParentEffect                    = parent;
            Duration                        = 99;
        }

        public override string BuffRepresentation
        {
            get { return MinionsToReAddAmount.ToString(); }
        }

        /// <summary>
        /// The guard clauses run in order: act only when the holder is the current player, not for
        /// the tome card itself, only for spells, and only if the target's discard holds any
        /// minion.
        /// </summary>
        public override void AfterCardPlayed(AbilityData data)
        {
            if (BattleApp.Instance.CurrentPlayer != AttachedUnit)
            {
                return;
            }

            if (data == Ability)
            {
                return;
            }

            if (!(data is Spell))
            {
                return;
            }

            if (BattleApp.Instance.CurrentTarget.Discard.Cards.Count == 0)
            {
                return;
            }

            // This is a separate list, so removing from it does not touch the real discard pile;
            // it tracks which minions are still to be moved.
            var discardPile = BattleApp.Instance.CurrentTarget.Discard.Cards.Where(card => card.IsMinion).ToList();

            if (discardPile.Count == 0)
            {
                return;
            }

            // With amount 2 and three minions in the discard, two are moved; with amount 3 and one
            // minion, the loop stops after one.
            for (int i = 0; i < MinionsToReAddAmount && discardPile.Count > 0; i++)
            {
                AbilityData cardToReAdd = discardPile[0];

                AbilityCard cardView = Ui.ShowAbilityView(cardToReAdd);
                Ui.MoveToModal(cardView.gameObject);
                cardView.gameObject.transform.position = BattleApp.Instance.CurrentTarget.View.transform.position;
                // The view grows from zero to 0.8 over 0.7s, then fades over 0.3s and is
                // destroyed.
                cardView.gameObject.transform.localScale = Vector3.zero;
                cardView.gameObject.transform.DOScale(0.8f, 0.7f).OnComplete(() =>
                {
                    cardView.gameObject.GetComponent<CanvasGroup>().DOFade(0, 0.3f).OnComplete(() =>
                    {
                        UnityEngine.Object.Destroy(cardView.gameObject);
                    });
                });

                BattleApp.Instance.CurrentTarget.Discard.RemoveCard(cardToReAdd);
                BattleApp.Instance.CurrentTarget.Deck.AddCard(cardToReAdd);
                // The deck is reshuffled after each card is added.
                BattleApp.Instance.CurrentTarget.Deck.Shuffle();
                // Dropping the moved card keeps index 0 pointing at the next minion.
                discardPile.RemoveAt(0);
            }


        }

        public override string EffectName()
        {
            return Strings.CARD_MULDORFS_TOME;
        }

        public override void Merge(BaseEffect effect)
        {
            // For example, merging a level 0 tome into a level 1 one moves 3 minions per spell.
            MinionsToReAddAmount += (effect as Buff).MinionsToReAddAmount;
        }
    }
}
