/*
 * Picks a random equipment template, copies it at this card's level for the current player, and
 * shows the card over the player. Once the card has shrunk away, it applies the copy's effect.
 */
using System;
using DG.Tweening;
using UnityEngine;

[System.Serializable]
public class DigTreasure : BaseEffect
{

	public DigTreasure()
	{
	}

	public override void Apply()
	{
		// Select a random piece of equipment
		AbilityData template = GameData.Instance.AllEquipment[Session.Instance.Rng.Next(0, GameData.Instance.AllEquipment.Count)];

		// Owner and Level are set on the object returned by Copy, not on the entry in
		// AllEquipment.
		AbilityData newAbility = template.Copy();
		newAbility.Owner = BattleApp.Instance.CurrentPlayer;
		newAbility.Level = Ability.Level;

		AbilityCard card = Ui.ShowAbilityView(newAbility);
		Ui.MoveToModal(card.gameObject, 0);
		card.gameObject.transform.position = BattleApp.Instance.CurrentPlayer.View.gameObject.transform.position;

		// The equipment effect is applied only after a 1.5 s delay and a 0.3 s shrink, so it lands
		// after Apply has returned.
		card.gameObject.transform.DOScale(0,0.3f).SetDelay(1.5f).OnComplete(() =>
		{
			GameObject.Destroy(card.gameObject);
			FMODUnity.RuntimeManager.PlayOneShot(Sounds.COMBAT_EQUIP_ITEM);
			newAbility.Effect.Apply();
		});
	}

	public override string DescriptionForLevel(int level)
	{
		// Shows level + 1, so level 0 reads as 1.
		return string.Format(Strings.CARD_DIG_TREASURE_DESCRIPTION,level+1);
	}

}
