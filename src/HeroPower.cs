/*
 * Base for hero powers. Use runs the subclass's Apply, sets the Cooldown stat to its maximum and
 * syncs the attached button. Each AfterBattle call lowers the cooldown by one. IsReady is true
 * only when the cooldown reaches zero.
 */
using System;

[Serializable]
public abstract class HeroPower {

    /// <summary>
    /// Not serialized, and must be assigned before Use or AfterBattle, since both call View.Sync.
    /// </summary>
    [NonSerialized] public HeroPowerButton View;

    public Stat Cooldown;
    
    public HeroPower() {
        // Init runs before Cooldown is built, so an Init override must not read Cooldown.
        Init();
        Cooldown = new Stat(CooldownAmount);
        // The cooldown starts at zero, so a new power is ready at once.
        Cooldown.Set(0);
    }

    public virtual void Apply() {
    }

    public virtual void Init() {
    }

    public string SpriteName {
        get {
            return Sprites.SpriteById(GetType().Name);
        }
    }

    public virtual int CooldownAmount { get { return 0; }}

    public string Description {
        get {
            return "<b>" + Strings.StringById(GetType().Name) + "</b> (" + Cooldown.Max + ")\n" + Strings.StringById(GetType().Name + "_DESCRIPTION");
        }
    }

    public void Use() {
        Apply();
        Cooldown.SetToMax();
        View.Sync();
    }

    public void AfterBattle() {
        Cooldown.Update(-1);
        View.Sync();
    }

    public bool IsReady() {
        return Cooldown.Current == 0;
    }
}
