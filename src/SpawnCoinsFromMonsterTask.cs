using FMODUnity;

/// <summary>
/// Bursts the killed monster's gold reward out of it as coins that fly into the gold stack. The
/// gold itself is added when the kill is rewarded.
/// </summary>
public class SpawnCoinsFromMonsterTask : Task
{
	public SpawnCoinsFromMonsterTask() { }

	public override void Play()
	{
		Monster monster = BattleApp.Instance.CurrentMonster;

		// The monster view is destroyed 2 s after the kill; coins that come later have no source.
		if (monster.View != null)
		{
			RuntimeManager.PlayOneShot(Sounds.COINS_APPEAR);

			for (int i = 0; i < Stats.GoldRewardForMonsterKill(monster.Level); i++)
			{
				Coin coin = Prefab<Coin>.CreatePrefab(monster.View.gameObject.transform.position, Sprites.PREFAB_UI_PATH);
				coin.ExplodeFromTarget(monster.View.gameObject);
			}
		}

		NotifyCompletion();
	}
}
