/*
 * Unity component that, in Start, publishes itself as Instance, preloads a shared pool of 20
 * ability cards parented under its own object, and keeps that object across scene loads.
 */
using UnityEngine;

public class AbilityCardPoolManager : MonoBehaviour
{
	public static AbilityCardPoolManager Instance;
	public AbilityCardPool Pool;

	public AbilityCardPoolManager() : base () {}

	void Start ()
	{
		// Instance stays null until Start has run.
		Instance = this;
		Pool = new AbilityCardPool();
		Pool.Preload(20);
		foreach(var view in Pool.Objects)
		{
			view.Parent(gameObject);
		}

		DontDestroyOnLoad(gameObject);
	}
}
