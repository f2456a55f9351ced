using System;
using UnityEngine;

/// <summary>
/// Applies an action to a root object and every object beneath it, parents before children.
/// </summary>
public class LayoutTraverser
{
    private GameObject _root;
    private Action<GameObject> _apply;

    public LayoutTraverser(GameObject root, Action<GameObject> apply)
    {
        _root = root;
        _apply = apply;
    }

    public void TraverseAndApply()
    {
        Apply(_root);
    }

    private void Apply(GameObject go)
    {
        _apply(go);
        foreach (Transform child in go.transform)
        {
            Apply(child.gameObject);
        }
    }
}
