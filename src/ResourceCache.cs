/*
 * Lazily loads sprites, prefabs and audio clips from Resources and keeps each result in a per-type
 * dictionary keyed by path, so repeat calls return the stored object. The Instance getter creates
 * a hosting GameObject on first access, and Start keeps that object across scene loads.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResourceCache : MonoBehaviour
{
    private static ResourceCache _instance;
    private Dictionary<string, Sprite> _spriteMap = new Dictionary<string, Sprite>();
    private Dictionary<string, GameObject> _prefabMap = new Dictionary<string, GameObject>();
    private Dictionary<string, AudioClip> _audioMap = new Dictionary<string, AudioClip>();

    public static ResourceCache Instance
    {
        get
        {
            // Unity's == treats a destroyed component as null, so a destroyed cache is replaced by
            // a new, empty one.
            if (_instance == null)
            {
                GameObject go = new GameObject();
                go.name = typeof(ResourceCache).Name;
                go.AddComponent<ResourceCache>();
                _instance = go.GetComponent<ResourceCache>();
            }
            return _instance;
        }
    }

    private void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    public Sprite GetSprite(string path)
    {

        if (!_spriteMap.ContainsKey(path))
        {
            // A missing asset stores null, which later calls return without reloading.
            _spriteMap[path] = Resources.Load<Sprite>(path);
        }
        return _spriteMap[path];
    }

    public GameObject GetPrefab(string path)
    {
        if (!_prefabMap.ContainsKey(path))
        {
            _prefabMap[path] = Resources.Load<GameObject>(path);
        }
        return _prefabMap[path];
    }

    public AudioClip GetSound(string path)
    {
        if (!_audioMap.ContainsKey(path))
        {
            _audioMap[path] = Resources.Load<AudioClip>(path);
        }
        return _audioMap[path];
    }
}
