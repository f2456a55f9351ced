/*
 * Hero power that adds 6 stamina to the session's hero and 2 time; cooldown is 4.
 */
using System;
using UnityEngine;

[Serializable]
public class LastStandPower : HeroPower {

    public override void Apply() {
        Singleton<Session>.Instance.Hero.Stamina.Update(6);
        BattleApp.Instance.AddTime(2);
    }

    public override int CooldownAmount { get { return 4; }}
}
