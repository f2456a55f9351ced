/// <summary>
/// Lists damage kinds; None comes first, so it is the default value.
/// </summary>
public enum DamageType
{
	None,
	Physical,
	Fire,
	Ice,
	Wind,
	Earth,
	Dark,
	Light,
	Cosmic,
	Piercing,
	Basic
}
