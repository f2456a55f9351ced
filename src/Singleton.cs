/// <summary>
/// Lazily creates one shared T on first access to Instance and returns that same object afterwards.
/// </summary>
[System.Serializable]
public class Singleton<T> where T : new()
{
    protected static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }

    protected Singleton()
    {
    }
}
