/*
 * Deals light damage by level to the current target, then gives the current player a dodge buff
 * from the dodge table. At level 2 that is 6 damage and a dodge value of 35.
 */
using UnityEngine;
using System;
[System.Serializable]
public class BlindingLightEffect : BaseEffect
{
    private int[] _damage = new int[] { 2,4,6 };
    private int[] _dodge = new int[] { 10, 20, 35 };

    public override void Apply()
    {
        BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Light);
        BattleApp.Instance.CurrentPlayer.ApplyEffect(new DodgeBuff(_dodge[Ability.Level], 2, this, Ability));
    }

    public override string DescriptionForLevel(int level)
    {
        return string.Format(Strings.CARD_BLINDING_LIGHT_DESCRIPTION, _damage[level], _dodge[level]);
    }
}
