using System;
using System.Reflection;
using System.Runtime.Serialization;
using UnityEngine;

/// <summary>
/// One card: what it shows, what it costs and the effect it carries. Saved with the session, so
/// the view and the event are not serialized, and the splash colour is kept as four floats.
/// </summary>
[Serializable]
public class AbilityData : IComparable
{
	public delegate void OnLevelUpdatedHandler();
	[field: NonSerialized]
	public event OnLevelUpdatedHandler LevelUpdated;

	static readonly MethodInfo CLONE = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

	/// <summary>
	/// Per-instance identity; a copy gets a new one.
	/// </summary>
	public string Id = Guid.NewGuid().ToString();
	/// <summary>
	/// The AbilityFactory name the card is built from.
	/// </summary>
	public string Identifier;
	public string Title;
	public string Sprite;
	public int Cost;
	public CostType CostType = CostType.Stamina;
	public DamageType DamageType;
	public string PlaySound1;
	public string PlaySound2;
	public Unit Owner;
	public BaseEffect Effect;

	[NonSerialized]
	public AbilityCard View;

	public bool IsBanishedOnUse;
	public bool IsEquipment;
	public bool IsDestroyedOnUse;
	public bool CanBeUpgraded = true;
	public bool IsDestroyedAfterBattle;
	public bool IsMinion;
	public bool DoesSummonMinions;
	public bool ShouldExcludeFromRandomizer;

	public bool AiRechargesSpells;
	public bool AiRestoresHealth;
	public bool AiRecommendedFirstCardOnly;
	public int AiRecommendedStamina;
	public int AiRecommendedCardsPlayed;

	public int TimeUsedWhenDrawn = 1;

	int _level;
	string _description;
	[SerializeField]
	float[] _splashColor;

	public AbilityData()
	{
	}

	/// <summary>
	/// 0-based card level; setting it raises LevelUpdated.
	/// </summary>
	public int Level
	{
		get
		{
			return _level;
		}
		set
		{
			_level = value;
			if (LevelUpdated != null)
			{
				LevelUpdated();
			}
		}
	}

	public Color SplashColor
	{
		get
		{
			return _splashColor == null ? new Color() : new Color(_splashColor[0], _splashColor[1], _splashColor[2], _splashColor[3]);
		}
		set
		{
			_splashColor = new float[] { value.r, value.g, value.b, value.a };
		}
	}

	/// <summary>
	/// The effect describes the current level; the text set by the builder is used only when the
	/// effect has none (the builders' texts are the unformatted templates).
	/// </summary>
	public string Description
	{
		get
		{
			string described = Effect.CustomDescription();
			return string.IsNullOrEmpty(described) ? _description : described;
		}
		set
		{
			_description = value;
		}
	}

	public string NextLevelDescription
	{
		get
		{
			return Effect.UpgradeDescription();
		}
	}

	public string TitleWithCardLevel
	{
		get
		{
			return (Title + " " + Level.ToRoman()).TrimEnd();
		}
	}

	public bool CanPlay
	{
		get
		{
			return Effect.CanPlay;
		}
	}

	/// <summary>
	/// Floors a card lags behind when it is found as treasure.
	/// </summary>
	public int Tier
	{
		get
		{
			return 0;
		}
	}

	/// <summary>
	/// An independent card of the same kind, with a new Id and its own copy of the effect.
	/// </summary>
	public AbilityData Copy()
	{
		return Copy((AbilityData)Activator.CreateInstance(GetType()));
	}

	/// <summary>
	/// Copies every field but Id, View and the event into data and gives it its own effect.
	/// </summary>
	public virtual AbilityData Copy(AbilityData data)
	{
		data.Identifier = Identifier;
		data.Title = Title;
		data.Sprite = Sprite;
		data.Cost = Cost;
		data.CostType = CostType;
		data.DamageType = DamageType;
		data.PlaySound1 = PlaySound1;
		data.PlaySound2 = PlaySound2;
		data.Owner = Owner;
		data.IsBanishedOnUse = IsBanishedOnUse;
		data.IsEquipment = IsEquipment;
		data.IsDestroyedOnUse = IsDestroyedOnUse;
		data.CanBeUpgraded = CanBeUpgraded;
		data.IsDestroyedAfterBattle = IsDestroyedAfterBattle;
		data.IsMinion = IsMinion;
		data.DoesSummonMinions = DoesSummonMinions;
		data.ShouldExcludeFromRandomizer = ShouldExcludeFromRandomizer;
		data.AiRechargesSpells = AiRechargesSpells;
		data.AiRestoresHealth = AiRestoresHealth;
		data.AiRecommendedFirstCardOnly = AiRecommendedFirstCardOnly;
		data.AiRecommendedStamina = AiRecommendedStamina;
		data.AiRecommendedCardsPlayed = AiRecommendedCardsPlayed;
		data.TimeUsedWhenDrawn = TimeUsedWhenDrawn;
		data._level = _level;
		data._description = _description;
		data._splashColor = _splashColor;

		if (Effect != null)
		{
			BaseEffect effect = (BaseEffect)CLONE.Invoke(Effect, null);
			effect.AttachedUnit = null;
			effect.View = null;
			effect.Attach(data);
		}

		return data;
	}

	public virtual void NotifyPlayed()
	{
	}

	/// <summary>
	/// Unit.AllCards sorts with this: by title, then level, so copies of a card sit together.
	/// </summary>
	public int CompareTo(object obj)
	{
		var other = (AbilityData)obj;
		int byTitle = string.CompareOrdinal(Title, other.Title);
		return byTitle != 0 ? byTitle : Level.CompareTo(other.Level);
	}

	/// <summary>
	/// The effect's link back to its card is not saved; it is restored here.
	/// </summary>
	[OnDeserialized]
	void OnDeserialized(StreamingContext context)
	{
		if (Effect != null)
		{
			Effect.Ability = this;
		}
	}
}
