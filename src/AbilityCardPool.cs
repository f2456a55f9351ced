/*
 * Pool of AbilityCard objects, each built from the UI prefab path and moved offscreen until a
 * caller takes it.
 */
using UnityEngine;

public class AbilityCardPool : ObjectPool<AbilityCard>
{
	public AbilityCardPool() : base ()
	{
	}

	public override AbilityCard Create ()
	{
		var card = Prefab<AbilityCard>.CreatePrefab(Sprites.PREFAB_UI_PATH);
		card.gameObject.name = "AbilityCard (shared pool)";
		// Parks the new card out of view, so cards preloaded into the pool stay hidden until used.
		Ui.MoveOffscreen(card.gameObject);
		return card;
	}
}
