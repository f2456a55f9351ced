using System;

/// <summary>
/// A value between 0 and a maximum (health, stamina, speed, XP, charges, cooldowns). Max includes
/// BonusMax. Every change through the methods clamps Current and raises Updated.
/// </summary>
[Serializable]
public class Stat
{
	public delegate void OnUpdatedHandler(int newValue);
	[field: NonSerialized]
	public event OnUpdatedHandler Updated;

	public int Current;
	public int BonusMax;

	int _max;

	/// <summary>
	/// Starts full.
	/// </summary>
	public Stat(int max)
	{
		_max = max;
		Current = max;
	}

	public int Max
	{
		get
		{
			return _max + BonusMax;
		}
	}

	public bool IsMax
	{
		get
		{
			return Current >= Max;
		}
	}

	public float Percentage
	{
		get
		{
			return Max > 0 ? (float)Current / Max : 0f;
		}
	}

	public void Update(int delta)
	{
		Set(Current + delta);
	}

	public void Set(int value)
	{
		Current = Math.Max(0, Math.Min(value, Max));
		if (Updated != null)
		{
			Updated(Current);
		}
	}

	public void SetToMax()
	{
		Set(Max);
	}

	/// <summary>
	/// Sets the base maximum; Current is lowered to fit but never raised.
	/// </summary>
	public void UpdateMax(int newMax)
	{
		_max = newMax;
		Set(Current);
	}

	/// <summary>
	/// Sets the bonus on top of the base maximum; 0 clears it.
	/// </summary>
	public void UpdateBonusMax(int bonus)
	{
		BonusMax = bonus;
		Set(Current);
	}

	public Stat Copy()
	{
		Stat stat = new Stat(_max);
		stat.BonusMax = BonusMax;
		stat.Current = Current;
		return stat;
	}
}
