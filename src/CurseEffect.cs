/*
 * Triggers when drawn. It plays a sound, deals dark damage to the current player, locks the card,
 * and queues its destruction.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CurseEffect : BaseEffect
{
	/// <summary>
	/// Five entries, so valid levels run from 0 to 4.
	/// </summary>
	int[] _damageAmount = { 2, 3, 4, 5, 7 };

	public CurseEffect()
	{
	}

	public override void OnDrawn()
	{
        FMODUnity.RuntimeManager.PlayOneShot(Sounds.COMBAT_SELF_DAMAGE);

        BattleApp.Instance.CurrentPlayer.TakeDamage(_damageAmount[Ability.Level],DamageType.Dark);
		DisableInteraction();
		Timeline.Instance.QueueAction(new DestroyCardWhenDrawnTask());
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_CURSE_DESCRIPTION,_damageAmount[level]);
	}

}
