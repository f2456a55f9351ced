/*
 * When played, gives the current player a BlockBuff and removes the first effect whose IsBuff is
 * false. When drawn, it heals by a per-charge amount multiplied by the spell's current charges.
 */
using System;
using UnityEngine;
using System.Linq;

[Serializable]
public class HanasProtection : BaseEffect
{
	private int[] _block = new[] { 3,5,8 };
	private int[] _healPerCharge = new[] { 1,2,4 };

	public HanasProtection()
	{
	}

	public override void Apply()
	{
		BattleApp.Instance.CurrentPlayer.ApplyEffect(new BlockBuff(_block[Ability.Level], this, Ability));

	    // First throws when no effect has IsBuff false. The empty catch swallows that exception
	    // and any other, and the block already applied stays.
	    try
	    {
	        var debuff = BattleApp.Instance.CurrentPlayer.EffectsRef.Where(e => e.IsBuff == false).First();
	        BattleApp.Instance.CurrentPlayer.RemoveEffect(debuff);
	    }
	    catch (Exception)
	    {
	        
	    }
    }

	public override string DescriptionForLevel(int level)
	{
        return string.Format(Strings.CARD_HANAS_PROTECTION_DESCRIPTION, _block[level], _healPerCharge[level]);
	}

    public override void OnDrawn()
    {
        // Example: level 1 with 3 charges heals 2 * 3 = 6.
        Actions.Heal(BattleApp.Instance.CurrentPlayer, _healPerCharge[Ability.Level] * (Ability as Spell).Charges.Current);
    }
}
