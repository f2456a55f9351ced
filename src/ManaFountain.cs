/*
 * Hero power with a cooldown of 4 whose Apply has an empty body.
 */
using System;
using UnityEngine;

[Serializable]
public class ManaFountain : HeroPower {

    public override void Apply() {
    }

    public override int CooldownAmount { get { return 4; }}
}
