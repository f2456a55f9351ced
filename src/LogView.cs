using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On-screen debug log, newest message first; the settings' log button shows and hides it.
/// </summary>
public class LogView : MonoBehaviour
{
    public Text LogText;
    private static LogView _instance;

    public static LogView Instance
    {
        get
        {
            if (_instance == null)
            {
                // The social code logs before any scene could hold a log view, so the first use
                // makes one: hidden, and kept across scene loads.
                GameObject go = new GameObject();
                go.name = typeof(LogView).Name;
                go.AddComponent<LogView>();
                _instance.LogText = go.AddComponent<Text>();
                DontDestroyOnLoad(go);
                go.SetActive(false);
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    public void LogMessage(string message)
    {
        Debug.Log(message);
        LogText.text = message + "\n" + LogText.text;
    }
}
