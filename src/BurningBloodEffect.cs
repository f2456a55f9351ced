/*
 * Triggers when drawn rather than played. It locks the card, plays a self-damage sound, deals
 * physical damage to the current player, adds two time units, grants stamina, and queues the
 * card's destruction on the timeline.
 */
using UnityEngine;

[System.Serializable]
public class BurningBloodEffect : BaseEffect
{

	int[] _damageWhenDrawn = { 6, 8, 10 };
	int[] _staminaWhenDrawn = { 4, 5, 6 }; 

	public BurningBloodEffect()
	{
	}

	public override void OnDrawn()
	{
		DisableInteraction();

        FMODUnity.RuntimeManager.PlayOneShot(Sounds.COMBAT_SELF_DAMAGE);

        BattleApp.Instance.CurrentPlayer.TakeDamage(_damageWhenDrawn[Ability.Level],DamageType.Physical);
        BattleApp.Instance.AddTime(2);
		BattleApp.Instance.CurrentPlayer.Stamina.Update(_staminaWhenDrawn[Ability.Level]);
		// Destruction goes through the timeline queue, so it runs after whatever the timeline
		// already holds.
		Timeline.Instance.QueueAction(new DestroyCardWhenDrawnTask());
	}

	public override string DescriptionForLevel(int level)
	{
		return string.Format(Strings.CARD_BURNING_BLOOD_DESCRIPTION,_damageWhenDrawn[level],_staminaWhenDrawn[level]);
	}

}
