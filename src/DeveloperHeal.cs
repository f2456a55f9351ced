/*
 * Sets the hero's hit points to their maximum.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DeveloperHeal : BaseEffect
{
	public DeveloperHeal()
	{
	}

	public override void Apply()
	{
		Session.Instance.Hero.Hp.SetToMax();
	}
}
