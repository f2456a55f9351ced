/*
 * Deals physical damage, then steals one random buff or equipment effect from the current target
 * whose card level is at most this card's level, moving it to the current player. When none
 * qualifies, it instead spawns a coin, gains one gold and grants one extra unit of time.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using System.Linq;
using UnityEngine;

[Serializable]
public class Pickpocket : BaseEffect
{
    private int[] _damage = {3, 5, 8};

    public override void Apply()
    {
        BattleApp.Instance.ResolveDamage(_damage[Ability.Level], BattleApp.Instance.CurrentPlayer, BattleApp.Instance.CurrentTarget, DamageType.Physical);

        // Candidates are gathered first, so the removal happens after the loop over EffectsRef has
        // ended.
        List<BaseEffect> validEffects = new List<BaseEffect>();

        foreach (BaseEffect effect in BattleApp.Instance.CurrentTarget.EffectsRef)
        {
            if (effect.IsBuff || effect.IsEquipment)
            {
                if (effect.Ability.Level <= Ability.Level)
                {
                    validEffects.Add(effect);
                }
            }
        }

        validEffects.Shuffle();

        if (validEffects.Count > 0)
        {
            BattleApp.Instance.CurrentTarget.RemoveEffect(validEffects[0]);
            // The removed effect object itself, not a new one, is passed to the current player.
            BattleApp.Instance.CurrentPlayer.ApplyEffect(validEffects[0]);
        }
        else
        {
            Vector3 coinPos = BattleApp.Instance.CurrentTarget.View.gameObject.transform.position;
            coinPos.z = 0;
            Coin view = Prefab<Coin>.CreatePrefab(coinPos, Sprites.PREFAB_UI_PATH);

            Ui.MoveToForground(view.gameObject);

            BattleApp.Instance.GoldStackAnchor.GetComponent<CoinStack>().AddCoin(view, 0.5f);
            BattleApp.Instance.UpdateGold(1);
            FMODUnity.RuntimeManager.PlayOneShot(Sounds.COINS_APPEAR);
            BattleApp.Instance.AddTime(1);

        }
    }

    public override string DescriptionForLevel(int level)
    {
        // The level limit is shown 1-based: a level 1 card, which can steal level 0 and level 1
        // effects, shows 2.
        return string.Format(Strings.CARD_PICKPOCKET_DESCRIPTION, _damage[level], (level+1));
    }
}
