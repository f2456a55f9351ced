/*
 * Ability with a charge count; copying gives the target its own copy of the charges, and each play
 * spends one charge.
 */
using System;

[Serializable]
public class Spell : AbilityData
{
	public Stat Charges;

	public Spell() {}

	public override AbilityData Copy( AbilityData data )
	{
		base.Copy( data );

		if( data is Spell )
		{
			( data as Spell ).Charges = Charges.Copy();
		}

		return data;
	}

	public override void NotifyPlayed()
	{
		Charges.Update( -1 ); // Only Update happens here
	}
}
