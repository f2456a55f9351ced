/*
 * Heals the current player by the level's heal amount once for each equipped item, then calls
 * AddTime(1).
 */
using UnityEngine;

[System.Serializable]
public class ArtifactCollector : BaseEffect
{
    int[] _healAmount = new int[] { 2, 3, 4 };

    public override void Apply()
    {
        var healing = 0;

        // At level 0 with two items, healing is 2 + 2 = 4; with no items the heal is 0.
        foreach (var item in BattleApp.Instance.CurrentPlayer.EquippedItems)
        {
            healing += _healAmount[Ability.Level];
        }

        Actions.Heal(BattleApp.Instance.CurrentPlayer, healing);

        BattleApp.Instance.AddTime(1);
    }

    public override string DescriptionForLevel(int level) {
        return string.Format(Strings.CARD_ARTIFACT_COLLECTOR_DESCRIPTION, _healAmount[level]);
    }
}
