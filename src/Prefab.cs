using UnityEngine;

/// <summary>
/// Makes instances of prefabs loaded through ResourceCache. A type's prefab is its lower-cased type
/// name under a path prefix (see Preloader). T is a component on the prefab, or GameObject itself.
/// </summary>
public static class Prefab<T>
{
    /// <summary>
    /// The root for prefabs created by name alone, e.g. Sprites.CARD_BACK_PREFAB ("ui/cardBack").
    /// </summary>
    private static readonly string PREFAB_PATH = "prefabs/";

    public static T CreatePrefab(string pathPrefix)
    {
        return Create(typeof(T).Name.ToLower(), pathPrefix);
    }

    public static T CreatePrefab(Vector3 position, string pathPrefix)
    {
        T instance = CreatePrefab(pathPrefix);
        GameObjectOf(instance).transform.position = position;
        return instance;
    }

    public static T Create()
    {
        return CreatePrefab(Sprites.PREFAB_UI_PATH);
    }

    public static T Create(string name)
    {
        return Create(name, PREFAB_PATH);
    }

    public static T Create(string name, string pathPrefix)
    {
        GameObject go = Object.Instantiate(ResourceCache.Instance.GetPrefab(pathPrefix + name));
        if (typeof(T) == typeof(GameObject))
        {
            return (T)(object)go;
        }
        return (T)(object)go.GetComponent(typeof(T));
    }

    public static T CreateWithParent(GameObject parent)
    {
        T instance = Create();
        GameObjectOf(instance).transform.SetParent(parent.transform);
        return instance;
    }

    /// <summary>
    /// A UI prefab with its own name, e.g. a dialog variant, read as component T.
    /// </summary>
    public static T Component(string prefabName)
    {
        return Create(prefabName, Sprites.PREFAB_UI_PATH);
    }

    private static GameObject GameObjectOf(T instance)
    {
        object obj = instance;
        return obj is GameObject ? (GameObject)obj : ((Component)obj).gameObject;
    }
}
