/*
 * Plain serializable card description. Its optional splash colour is kept only as a serialized
 * four-float RGBA array. ColorSplash builds a new Color from that array on each read and returns
 * null until a colour is set.
 */
using System;
using UnityEngine;

[Serializable]
public class SimpleIconCard {
    [SerializeField]
    float[] _colorValues;

    [NonSerialized]
    Color? _colorSplash = null;

    public SimpleIconCard() {
        if (_colorValues != null) {
            _colorSplash = new Color(_colorValues[0], _colorValues[1], _colorValues[2], _colorValues[3]);
            Debug.Log("restoring color splash for card " + Title + ")");
        }
    }

    public string Title;
    public string SpritePath;
    public string LeftTitle;
    public string LeftText;
    public string RightTitle;
    public string RightText;

    public Color? ColorSplash {
        get {
            if (_colorValues == null) {
                return null;
            }
            return new Color(_colorValues[0], _colorValues[1], _colorValues[2], _colorValues[3]);
        }
        set {
            if (_colorValues == null) {
                _colorValues = new float[4];
            }

            // Assigning null throws InvalidOperationException at value.Value, so the colour can be
            // set but never cleared.
            _colorValues[0] = value.Value.r;
            _colorValues[1] = value.Value.g;
            _colorValues[2] = value.Value.b;
            _colorValues[3] = value.Value.a;
        }
    }
}
