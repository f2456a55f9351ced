/*
 * Exercises battle tasks against the hero and monster that BareBattle provides: damage resolution,
 * playing a spell, drawing a card and the Timeline's per-channel queue. Hit reads damage as lost
 * monster health, and Hold makes a card the hero's current one on screen. Several checks rely on
 * QueueAction starting a task at once when its channel is idle, so results can be asserted right
 * after queueing. Step then advances frames for the tasks that take time.
 */
using System.Collections.Generic;
using Xunit;

[Collection("Game")]
public class TasksTests : BareBattle
{
	int Hit(int damage, DamageType type)
	{
		int before = _monster.Hp.Current;
		new ResolveDamageTask(damage, _hero, _monster, type).Play();
		int dealt = before - _monster.Hp.Current;
		// Restoring full health keeps every Hit independent; otherwise a later hit could be capped
		// by the health already lost.
		_monster.Hp.SetToMax();
		return dealt;
	}

	AbilityData Hold(AbilityData card)
	{
		card.Owner = _hero;
		_hero.CurrentCard = card;
		Ui.ShowAbilityView(card);
		return card;
	}

	[Fact]
	public void DamageIsResolvedThroughImmunityVulnerabilityBlockAndBonuses()
	{
		var source = AbilityFactory.Slash();
		Assert.Equal(10, Hit(10, DamageType.Fire));

		_monster.ApplyEffect(new ImmunityEffect(DamageType.Fire, null, source));
		Assert.Equal(0, Hit(10, DamageType.Fire));
		Assert.Equal(10, Hit(10, DamageType.Ice));
		_monster.ClearAllEffects();

		// Tough hide stops basic attacks (physical, not a spell) only.
		_monster.ApplyEffect(new ToughHideBuff(1, null, source));
		Assert.Equal(0, Hit(10, DamageType.Physical));
		Assert.Equal(10, Hit(10, DamageType.Fire));
		_monster.ClearAllEffects();

		_monster.ApplyEffect(new VulnerabilityBuff(DamageType.Fire, source, null));
		Assert.Equal(20, Hit(10, DamageType.Fire));
		_monster.ClearAllEffects();

		// 2 damage reduction first, then 3 block: 10 becomes 5.
		_monster.ApplyEffect(new DamageReductionBuffEffect(2, null, source));
		_monster.ApplyEffect(new BlockBuff(3, null, source));
		// Reduction comes before block here: 10 - 2 = 8, then 3 blocked, leaving 5.
		Assert.Equal(5, Hit(10, DamageType.Fire));
		_monster.ClearAllEffects();

		// The attacker's bonus is added, and a charge doubles one hit and is used up.
		_hero.ApplyEffect(new DamageBuffEffect(3, null, source));
		_hero.ApplyEffect(new ChargeBuff(null, source));
		// Bonus first, then the charge: (10 + 3) × 2 = 26. The charge is spent, so the next hit is
		// 10 + 3 = 13.
		Assert.Equal(26, Hit(10, DamageType.Fire));
		Assert.Equal(13, Hit(10, DamageType.Fire));

		new ResolveDamageTask(999, _hero, _monster, DamageType.Fire).Play();
		Assert.Equal(0, _monster.Hp.Current);
		Assert.True(_monster.IsDeathProcessed);
	}

	[Fact]
	public void ASpellWithoutChargesIsRefusedAndStaysCurrent()
	{
		// A mana spell is paid with its charges.
		var fireball = (Spell)Hold(AbilityFactory.Fireball());
		fireball.Charges.Set(0);
		// The channel is idle, so the play runs now. With zero charges it is refused: the card
		// stays current and the recap records nothing.
		Timeline.Instance.QueueAction(new PlayCardTask(true));
		Assert.Same(fireball, _hero.CurrentCard);
		Assert.Empty(Session.Instance.CurrentRecap.Played);

		// The refusal freed the channel, so this play runs at once.
		fireball.Charges.Set(2);
		Timeline.Instance.QueueAction(new PlayCardTask(true));
		Assert.Null(_hero.CurrentCard);
		// A successful play spends one charge, 2 down to 1, and the card moves to the recap's
		// played list.
		Assert.Equal(1, fireball.Charges.Current);
		Assert.Equal(new AbilityData[] { fireball }, Session.Instance.CurrentRecap.Played);
	}

	[Fact]
	public void DrawingFromAnEmptyDeckShufflesTheDiscardPileBack()
	{
		var discarded = new List<AbilityData> { AbilityFactory.Slash(), AbilityFactory.Fireball() };
		_hero.Discard.AddCards(discarded);
		bool drawn = false;

		Timeline.Instance.QueueAction(new DrawCardTask(_hero));
		Timeline.Instance.QueueAction(new Task { Action = t => { drawn = true; t.NotifyCompletion(); } });
		// The deck was empty, so both discarded cards were shuffled in and one was drawn, leaving
		// one in the deck.
		Assert.Empty(_hero.Discard.Cards);
		Assert.Single(_hero.Deck.Cards);
		Assert.Contains(_hero.CurrentCard, discarded);

		// The card flies to its anchor and flips before the draw is done.
		Step(30);
		// The flag task waits behind the draw on the same channel, so it runs only once the draw's
		// animation has completed.
		Assert.True(drawn);
		Assert.Equal(_app.CurrentCardAnchor.transform.position.x, _hero.CurrentCard.View.transform.position.x, 1);
	}

	[Fact]
	public void ACompletedTaskStartsTheNextOnItsChannel()
	{
		var log = new List<string>();
		Timeline.Instance.QueueAction(new WaitTask(0.5f));
		Timeline.Instance.QueueAction(new Task { Action = t => { log.Add("main"); t.NotifyCompletion(); } });
		Timeline.Instance.QueueAction(new Task { Action = t => { log.Add("other"); t.NotifyCompletion(); } }.SetChannel("other"));
		// Only the "other" channel ran; the main task waits behind the 0.5 s WaitTask.
		Assert.Equal(new[] { "other" }, log);

		Step(12);
		Assert.Equal(new[] { "other" }, log);
		Step(6);
		Assert.Equal(new[] { "other", "main" }, log);
	}

	[Fact]
	public void NeitherABarDismissWithNoBarNorAClearedQueueStallsOrDoublesTheChannel()
	{
		var log = new List<string>();
		BottomBarManager.Instance.AnimateDismiss();
		Timeline.Instance.QueueAction(new Task { Action = t => { log.Add("after dismiss"); t.NotifyCompletion(); } });
		Assert.Equal(new[] { "after dismiss" }, log);

		// A task still playing when the queue is cleared starts nothing when it completes.
		var playing = new Task { Action = t => { } };
		Timeline.Instance.QueueAction(playing);
		Timeline.Instance.ClearQueue();
		// After the clear, this task starts at once on the idle channel. "next" waits behind it,
		// because it never notifies completion.
		Timeline.Instance.QueueAction(new Task { Action = t => log.Add("new") });
		Timeline.Instance.QueueAction(new Task { Action = t => log.Add("next") });
		// The late completion of the cleared task must not start "next", which would run the
		// channel twice.
		playing.NotifyCompletion();
		Assert.Equal(new[] { "after dismiss", "new" }, log);
	}
}
