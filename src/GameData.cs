/*
 * Loads strings, saved data and game data once at startup, keeps this object across scenes, and
 * exposes the loaded Data statically.
 */
using UnityEngine;

public class GameData : MonoBehaviour {

	private static Data _data;
		
	void Awake () 
	{
		Strings.Render ();
		Singleton<PersistentData> .Instance .Load ();
		_data = Singleton<Data>.Instance;
		_data.LoadData ();

        DontDestroyOnLoad(this);
    }

	public static Data Instance 
	{
		get 
		{
			if(_data == null)
			{
				_data = new Data();
				_data.LoadData();
			}
			return _data;
		}
	}
}
