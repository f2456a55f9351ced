/*
 * Attaches a buff that, after an attack dealing enough damage for its level, picks a random
 * equipment card and copies it at the same level for the current player. The copy is shown over
 * the player, and its effect is applied once the animation ends.
 */
using System;
using DG.Tweening;
using FMODUnity;

[Serializable]
public class MiningPick : BaseEffect
{
    /// <summary>
    /// Damage needed per level, shared by the description and the buff.
    /// </summary>
    public static readonly int[] DamageDealtRequirement = { 5, 7, 10 };
    public override void Apply()
    {
        Ability.Owner.ApplyEffect(new Buff(Ability.Level, Ability, this));
    }

	public override string DescriptionForLevel(int level) 
	{
		return string.Format(string.Format(Strings.CARD_MINING_PICK_DESCRIPTION, DamageDealtRequirement[level], (level + 1)));
	}

	public class Buff : BaseEffect
	{
		public int  ItemLevel;
		public int  Quantity;
	    public Buff(int itemLevel, AbilityData ability, BaseEffect parentEffect)
	    {
			ItemLevel               = itemLevel;
	        Ability                 = ability;
	        ParentEffect            = parentEffect;
	        Duration                = 99;
	    }

		public override void OnAttackDamageDealt(int damage)
		{
		    // At level 0 a 5-damage attack triggers it; 4 damage does not.
		    if (damage >= DamageDealtRequirement[Ability.Level])
		    {
		        // Rng.Next's upper bound is exclusive, so the index stays inside AllEquipment.
		        AbilityData found = GameData.Instance.AllEquipment[Session.Instance.Rng.Next(0, GameData.Instance.AllEquipment.Count)];
		        AbilityData clone = found.Copy();
		        // Owner and level are set on the copy, not on the GameData entry.
		        clone.Owner = BattleApp.Instance.CurrentPlayer;
		        clone.Level = Ability.Level;

		        AbilityCard cardView = Ui.ShowAbilityView(clone);
		        Ui.MoveToModal(cardView.gameObject);
		        cardView.gameObject.transform.position = BattleApp.Instance.CurrentPlayer.View.gameObject.transform.position;

			    // The card sits for 1.5s and shrinks over 0.3s; only then is it destroyed, the
			    // equip sound played and the copied effect applied.
			    cardView.gameObject.transform.DOScale(0, 0.3f).SetDelay(1.5f).OnComplete(
			        () =>
			        {
			            UnityEngine.Object.Destroy(cardView.gameObject);
			            RuntimeManager.PlayOneShot(Sounds.COMBAT_EQUIP_ITEM);
			            clone.Effect.Apply();
			        });
		    }
		}

		public override void Merge(BaseEffect effect)
		{
			// Quantity starts at 0, so the x suffix appears only from the second merge on, as x2.
			Quantity++;
		}

        public override string EffectName()
        {
			return Strings.CARD_MINING_PICK;
        }

        public override string BuffRepresentation
		{
			get
			{
                // The level is shown 1-based: ItemLevel 0 displays as 1.
                string representation = (ItemLevel+1).ToString();
			    if (Quantity > 1)
			    {
			        representation += "x" + Quantity;
			    }
			    return representation;
			}
		}
	}
}
