/*
 * Lists five hero classes; warrior comes first, so it is the default.
 */
using UnityEngine;

public enum HeroClass
{
	warrior,
	mage,
	rogue,
	priest,
	necromancer
}
