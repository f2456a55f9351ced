using System.Collections.Generic;

/// <summary>
/// Lets the hero choose which of the offered spells regains the charges, then closes the dialog.
/// </summary>
public class ProcessRestoreChargesTask : Task
{
	List<AbilityData> _spells;
	int _charges;
	RestoreChargesDialog _dialog;

	public ProcessRestoreChargesTask(List<AbilityData> spells, int charges)
	{
		_spells = spells;
		_charges = charges;
	}

	public override void Play()
	{
		_dialog = RestoreChargesDialog.Show(_spells);
		_dialog.RechargeConfirmed += Dialog_RechargeConfirmed;
	}

	void Dialog_RechargeConfirmed(AbilityData restoredAbility)
	{
		_dialog.RechargeConfirmed -= Dialog_RechargeConfirmed;
		(restoredAbility as Spell).Charges.Update(_charges);
		_dialog.Dismiss();

		NotifyCompletion();
	}
}
