using DG.Tweening;
using FMODUnity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scales the object back and forth by Intensity around its scale at Start, forever, until the
/// component is removed.
/// </summary>
public class Pulse : MonoBehaviour
{
    private Tweener _tween;
    public float Intensity = 0.035f;
    private Vector3 _startingScale;
    int direction = 1;

    private void Start()
    {
        _startingScale = gameObject.transform.localScale;
        Begin();
    }

    private void Begin()
    {
        // Uses only the x of the starting scale, so the object ends up uniformly scaled. Example:
        // at scale 1 with Intensity 0.1 it swings between 1.1 and 0.9.
        _tween = gameObject.transform.DOScale(_startingScale.x + direction * Intensity, 0.35f).OnComplete(() =>
        {
            direction *= -1;
            Begin();
        });
    }

    /// <summary>
    /// Restores the original scale so removing the pulse leaves no leftover size change; a pulse
    /// removed before its Start has nothing to restore.
    /// </summary>
    private void OnDestroy()
    {
        if (_tween == null) return;
        gameObject.transform.localScale = _startingScale;
        _tween.Kill();
    }
}
