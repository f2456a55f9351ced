/*
 * Hero power that calls AddTime(4) when used; cooldown is 4.
 */
using System;

[Serializable]
public class AdrenalineRush : HeroPower {

    public override void Apply() {
        BattleApp.Instance.AddTime(4);
    }

    public override int CooldownAmount { get { return 4; }}
}
