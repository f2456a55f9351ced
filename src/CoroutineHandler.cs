using UnityEngine;

/// <summary>
/// Runs coroutines for plain classes. It makes its own GameObject when first asked and lives
/// across scene loads, so a coroutine started here does not end with the scene.
/// </summary>
public class CoroutineHandler : MonoBehaviour
{
	private static CoroutineHandler _instance;

	public static CoroutineHandler Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject();
				go.name = typeof(CoroutineHandler).Name;
				_instance = go.AddComponent<CoroutineHandler>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
}
