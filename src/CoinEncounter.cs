/*
 * Shows a coin encounter card that offers no choice, because input on the card is disabled. After
 * a 1.4 second delay it grants the gold listed for the current floor, closes the encounter and
 * finishes the card view.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CoinEncounter : EncounterCard
{
    /// <summary>
    /// Gold by floor index: floor 0 gives 4, floor 1 gives 6 and floor 2 gives 8. CurrentFloor must
    /// be 0 to 2, both at construction and when StartBegin runs.
    /// </summary>
    int[] _goldPerLevel = { 4, 6, 8 };

    public CoinEncounter() : base()
    {
        Title = Strings.ENCOUNTER_COIN_TITLE;
        SpritePath = Sprites.ENCOUNTER_COIN;
        // The amount shown is read from CurrentFloor at construction; StartBegin reads
        // CurrentFloor again when it spawns the coins.
        EncounterAction = string.Format(Strings.ENCOUNTER_COIN_ACTION, _goldPerLevel[Session.Instance.CurrentFloor]);
        ColorSplash = Colors.COLOR_SPLASH_ORANGE;
    }

    public override void Begin()
    {
        base.Begin();
        CoroutineHandler.Instance.StartCoroutine(StartBegin());
    }

    private IEnumerator StartBegin()
    {
        yield return new WaitForSeconds(1.4f);
        // Spawns the floor amount shown in the action text.
        Actions.SpawnCoinsAndUpdateGold(_goldPerLevel[Session.Instance.CurrentFloor], View.gameObject);
        BattleApp.Instance.FinishCurrentEncounter();

        Finish();
    }

    public override void SetupView()
    {
        BattleApp.Instance.BeginEncounter(this);
        View = SimpleIconCardView.Create().AddChoiceCapability();
        View.gameObject.GetComponent<ChoiceView>().IsDisabled = true;
        View.Attach(this);

        View.MoveAbovePosition(BattleApp.Instance.CurrentEncounterDeck.TopCard);

        View.Flip();
        View.gameObject.Ui().MoveToForground(0);

    }

    private void Finish()
    {
        FMODUnity.RuntimeManager.PlayOneShot(Sounds.COINS_APPEAR, new Vector3());
        View.gameObject.GetComponent<ChoiceView>().Finish();
    }
}
