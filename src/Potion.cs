/*
 * Effect whose OnDrawn override has an empty body.
 */
using System;
using UnityEngine;

[Serializable]
public class Potion : BaseEffect {

    public override void OnDrawn() {
    }
}
