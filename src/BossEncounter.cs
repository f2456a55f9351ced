/*
 * Creates a boss monster from MonsterName and MonsterLevel, shows its intro dialogue and animates
 * it into battle position before starting the fight. Begin makes this the current encounter and
 * the current monster. It queues the drop animation and the fight start on the "monster" timeline
 * channel, so the fight begins only after the drop. Tapping the monster opens its character sheet.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BossEncounter : EncounterCard
{
    /// <summary>
    /// Name and level are serialized; the view is rebuilt on each Begin and is not serialized.
    /// </summary>
    public string MonsterName;
    public int MonsterLevel;
    [NonSerialized]
    public UnitView MonsterView;

    public BossEncounter()
    {
        Title = Strings.ENCOUNTER_BOSS;
        SpritePath = Sprites.ENCOUNTER_MONSTER;
    }

    public override void Begin()
    {
        FMODUnity.RuntimeManager.PlayOneShot(Sounds.BOSS_APPEARS, new Vector3());

        Singleton<InputManager>.Instance.SetState(new EncounterDelegateInputState());
        BattleApp.Instance.CurrentEncounter = this;
        var monster = GameData.Instance.CreateMonster(MonsterName, MonsterLevel);

        // A boss's starting buffs are removed unless the difficulty manager enables them; non-boss
        // monsters keep theirs.
        if (!Singleton<DemonModeDifficultyManager>.Instance.IsBossBuffEnabled() && monster.IsBoss)
        {
            monster.StartingBuffs.Clear();
        }

        BattleApp.Instance.CurrentMonster = monster;
        MonsterView = Ui.ShowUnit(monster);
        Singleton<BottomBarManager>.Instance.AnimateDismiss();

        monster.View.Tapped += View_Tapped;

        List<string> introText = new List<string>();

        // Collects numbered story strings from suffix 0 until a lookup returns null; for an id
        // "wolf" it reads BOSS_WOLF_STORY_NOSUB0, then NOSUB1, and stops at the first one missing.
        // The 0 entry must exist, since introText[0] is read below.
        int index = 0;
        var str = Strings.StringById("BOSS_" + monster.Id.ToUpper() + "_STORY_NOSUB" + index);

        while (str != null)
        {
            introText.Add(str);
            str = Strings.StringById("BOSS_" + monster.Id.ToUpper() + "_STORY_NOSUB" + (++index));
        }

        // Only the first message carries the character sprite; the later lines are queued as plain
        // messages.
        Singleton<SpeechManager>.Instance.Show(new SpeechMessage(monster.Name, introText[0], skipFlip: true).SetCharacterSprite(monster.SpriteName));

        for (int i = 1; i < introText.Count; i++)
        {
            Singleton<SpeechManager>.Instance.Show(new SpeechMessage(monster.Name, introText[i], skipFlip: true));
        }

        // Starts at zero scale and grows to full size over 0.5s after a 0.5s delay.
        MonsterView.transform.localScale = Vector3.zero;
        MonsterView.transform.DOScale(1, .5f).SetDelay(.5f);
        MonsterView.MoveAbovePosition(BattleApp.Instance.MonsterBattleAnchor);
        MonsterView.Ui().MoveToForground(0);
        MonsterView.gameObject.Ui().LocalZ(-150); // Hack: so that it renders 'in front' of the current encounter card, as we remain z fixed.
        DropObjectIntoPositionTask dropTask = new DropObjectIntoPositionTask(MonsterView.gameObject, true, .5f);
        dropTask.Channel = "monster";
        Timeline.Instance.QueueAction(dropTask);

        Task t = new Task();
        t.Channel = "monster";
        t.Action = (task) =>
        {
            BattleApp.Instance.BeginMonsterEncounter();
            task.NotifyCompletion();
        };
        Timeline.Instance.QueueAction(t);
    }

    private void View_Tapped(UnitView view)
    {
        Ui.ShowCharacterSheet(view.Data);
    }
}
