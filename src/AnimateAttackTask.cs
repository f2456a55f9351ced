/*
 * Starts the attacker's attack animation for the given damage type and completes after a fixed 0.5
 * s, without waiting for the animation itself.
 */
using System.Collections;
using UnityEngine;

public class AnimateAttackTask : Task
{
	Unit _attacker;
	DamageType _damageType;

	public AnimateAttackTask (Unit attacker, DamageType damageType)
	{
		_attacker = attacker;
		_damageType = damageType;
	}

	public override void Play()
	{
		BattleApp.Instance.StartCoroutine(StartPlay());
	}

	IEnumerator StartPlay()
	{
		_attacker.View.AnimateAttack(_damageType);
		yield return new WaitForSeconds(0.5f);
		NotifyCompletion();
	}
}
