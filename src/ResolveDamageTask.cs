using System;
using FMODUnity;

/// <summary>
/// Deals an attack's damage once its animation has played. The attacker's bonuses and multipliers
/// are added, an immune defender takes nothing and a vulnerable one takes double; block, damage
/// reduction and resistance are left to Unit.TakeDamage. Both sides' attack hooks run, then the
/// death check.
/// </summary>
public class ResolveDamageTask : Task
{
	int _damage;
	Unit _attacker;
	Unit _defender;
	DamageType _damageType;
	AbilityData _card;
	bool _isVulnerable;

	public ResolveDamageTask(int damage, Unit attacker, Unit defender, DamageType damageType)
	{
		_damage = damage;
		_attacker = attacker;
		_defender = defender;
		_damageType = damageType;
		// The card is taken now: it leaves the attacker's hand before the damage resolves.
		_card = attacker.CurrentCard;
		// A vulnerability counts from the hits queued after it (Scorch applies one after queueing its own hit).
		_isVulnerable = defender.HasVulnerability(damageType);
	}

	public override void Play()
	{
		foreach (BaseEffect effect in _attacker.EffectsRef)
		{
			effect.OnAttackTarget(_attacker, _defender, _card);
		}

		foreach (BaseEffect effect in _defender.EffectsRef)
		{
			effect.OnAttacked(_attacker, _defender, _card);
		}

		bool isSpell = _card is Spell;
		int damage = _damage + (isSpell ? _attacker.BonusSpellDamage : _attacker.BonusDamage);

		// Multipliers are extra amounts (0 is neutral) and each is used up by the attack it boosts.
		float multiplier = 1f;
		foreach (BaseEffect effect in _attacker.EffectsRef)
		{
			if (effect.DamageMultiplier != 0f)
			{
				multiplier += effect.DamageMultiplier;
				effect.NotifyApplied();
			}
		}
		damage = Math.Max(0, (int)(damage * multiplier));

		// A basic attack is physical damage from a card that is not a spell.
		bool isBasicAttack = _damageType == DamageType.Physical && !isSpell;
		bool isImmune = _defender.HasImmunity(_damageType)
			|| (isBasicAttack && (_defender.ImmuneToBasicAttacks || _defender.HasImmunity(DamageType.Basic)));

		int damageDealt = 0;
		if (isImmune)
		{
			RuntimeManager.PlayOneShot(Sounds.COMBAT_IMMUNE);
		}
		else if (damage > 0)
		{
			if (_isVulnerable)
			{
				damage *= 2;
			}

			int hpBefore = _defender.Hp.Current;
			_defender.TakeDamage(damage, _damageType);
			damageDealt = hpBefore - _defender.Hp.Current;
		}

		foreach (BaseEffect effect in _attacker.EffectsRef)
		{
			effect.OnAttackDamageDealt(damageDealt);
		}

		foreach (BaseEffect effect in _defender.EffectsRef)
		{
			effect.OnAttackDamageReceived(damageDealt);
		}

		Singleton<TutorialManager>.Instance.NotifyAttackAnimationCompleted();
		BattleApp.Instance.CheckDeathConditions();

		NotifyCompletion();
	}
}
