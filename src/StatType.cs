/*
 * Lists four stats; Hp comes first, so it is the default value.
 */
using UnityEngine;

public enum StatType
{
	Hp,
	Mana,
	Speed,
	Stamina
}
