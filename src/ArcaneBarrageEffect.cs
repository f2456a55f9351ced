/*
 * Only supplies the card text, filling in a damage-per-mana figure by level; Apply does nothing.
 */
using UnityEngine;

[System.Serializable]
public class ArcaneBarrageEffect : BaseEffect {
    private int[] _damagePerMana = new int[] { 1, 2, 3, 4, 5 };
    
    public override void Apply() {
    }

    public override string DescriptionForLevel(int level) {
        return string.Format(Strings.CARD_ARCANEBARRAGE_DESCRIPTION, _damagePerMana[level]);
    }
}
