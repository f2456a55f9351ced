/*
 * Puts a level-dependent number of skeleton cards into the current target's deck, one per
 * coroutine, staggered 0.2 seconds apart. Each coroutine separately inserts a card, shuffles the
 * deck, syncs the minion overlay and queues the card-to-deck animation.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class ArmyOfTheDead : BaseEffect
{
    private int[] _numberOfSkeletons = new int[] { 2,3,4 };

    public override void Apply()
    {
        for (int i = 0; i < _numberOfSkeletons[Ability.Level]; i++)
        {
            // At level 1 three coroutines start, with delays of 0, 0.2 and 0.4 seconds.
            CoroutineHandler.Instance.StartCoroutine(AddSkeletonWithDelay(0.2f* i));
        }
    }

    private IEnumerator AddSkeletonWithDelay(float delay)
    {
        yield return new WaitForSeconds(delay);

        AbilityData skeleton = AbilityFactory.AbilityWithName("festiveSkeleton");

        // CurrentTarget and the anchors are read when the delay ends, not when the card was
        // played.
        BattleApp.Instance.CurrentTarget.Deck.InsertCard(0, skeleton);
        BattleApp.Instance.CurrentTarget.Deck.Shuffle();

        MinionOverlayView.Instance.Sync();

        // Each task gets a new Guid string as its channel, so no two skeleton tasks share one.
        Timeline.Instance.QueueAction(new AddSingleCardIntoDeckTask(
            BattleApp.Instance.CurrentCardAnchor.gameObject,
            BattleApp.Instance.CurrentTarget.View.gameObject, skeleton).SetChannel(Guid.NewGuid().ToString()));
    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_ARMY_OF_THE_DEAD_DESCRIPTION, 
            _numberOfSkeletons[level], FestiveSkeleton.Damage[0]);
    }
}
