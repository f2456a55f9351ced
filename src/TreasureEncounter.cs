/*
 * Runs the treasure chest encounter. SetupView shows a shade and a chest and rolls three treasure
 * cards with different titles in advance. Three taps on the shade open the chest and grant 5 gold,
 * then the cards are shown one at a time, and the accept or reject button adds each one to the
 * hero's deck or fades it away. After the third decision, StartFinish closes and removes the
 * chest, buttons, shade and modal and ends the encounter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using FMODUnity;
using UnityEngine;

[Serializable]
public class TreasureEncounter : EncounterCard
{
    /// <summary>
    /// The scene objects are marked NonSerialized so serialization skips them; they are created in
    /// SetupView and the handlers that follow it.
    /// </summary>
    [NonSerialized] AbilityCard _currentCard;
    [NonSerialized] GameObject _modal;
    [NonSerialized] Chest _chest;
    [NonSerialized] List<AbilityData> _contents = new List<AbilityData>();
    [NonSerialized] TreasureEncounterButtons _buttons;
    [NonSerialized] public Shade Shade;

    /// <summary>
    /// Shade taps so far; taps 1 and 2 give feedback and tap 3 opens the chest.
    /// </summary>
    private int _tapCount;
    /// <summary>
    /// Makes sure the unlock branch runs once, even if more taps arrive.
    /// </summary>
    private bool _isUnlocked;
    /// <summary>
    /// Index of the card the next button press decides, advanced by PostSwipe.
    /// </summary>
    private int index;
    /// <summary>
    /// Index of the next card DrawCard shows; it is one ahead of index while a card is on screen.
    /// </summary>
    private int _treasureIndex;

    public TreasureEncounter()
    {
        LeftText = Strings.ENCOUNTER_TREASURE_LEFT;
        RightText = Strings.ENCOUNTER_TREASURE_RIGHT;
        SpritePath = Sprites.ENCOUNTER_TREASURE;
        Title = Strings.ENCOUNTER_TREASURE;
		EncounterAction = Strings.ENCOUNTER_TREASURE_ACTION;
        ColorSplash = Colors.COLOR_SPLASH_BROWN;
    }

    public override void AfterViewReady()
    {
    }

    public override void SetupView()
    {
        BattleApp.Instance.BeginEncounter(this);

        _modal = new GameObject();
        // The modal root sits at MODAL_LEVEL, and the shade is placed 50 below it and made the
        // first sibling so that it draws behind the chest.
        _modal.Z(Ui.MODAL_LEVEL);

        Shade = Prefab<Shade>.Create();
        Shade.Z(Ui.MODAL_LEVEL - 50);
        Shade.Parent(_modal);
        Shade.gameObject.transform.SetAsFirstSibling();

        _chest = Chest.Show();
        _chest.AnimateIn();
        Ui.MoveToLayerClose(Shade.gameObject);
        Ui.MoveToLayerClose(_chest.gameObject, -10);

        Ui.ShowInfo(Strings.ENCOUNTER_TREASURE_INFO);

        _contents = new List<AbilityData>();
        // Each roll is repeated until its title differs from those already chosen, so this loop
        // only ends if GenerateTreasure can yield at least three different titles.
        for (int i = 0; i < 3; i ++)
        {
            var generatedTreasure = Procedural.GenerateTreasure();
            while (ContentsContainCard(generatedTreasure))
            {
                generatedTreasure = Procedural.GenerateTreasure();
            }
            _contents.Add(generatedTreasure);
        }

        Singleton<TooltipManager>.Instance.Show(Strings.OPENING_CHESTS, Strings.TAP_TO_OPEN);
        // Unsubscribing first keeps the handler from being attached twice if SetupView runs again.
        Shade.Dismissed -= Shade_Dismissed;
        Shade.Dismissed += Shade_Dismissed;
    }

    /// <summary>
    /// Counts taps on the shade. Taps 1 and 2 shake the chest, show dust and play a tap sound. Tap
    /// 3 opens it. Once the chest is unlocked, later taps match neither branch and do nothing.
    /// </summary>
    void Shade_Dismissed()
    {
        _tapCount ++;
        if (_tapCount == 3 && !_isUnlocked)
        {
            // Opening the chest always grants 5 gold, with coins spawned from the chest.
            Actions.SpawnCoinsAndUpdateGold(5, _chest.gameObject);
            _isUnlocked = true;
            Singleton<TooltipManager>.Instance.Dismiss();
            _buttons = Prefab<TreasureEncounterButtons>.CreatePrefab(Sprites.PREFAB_UI_PATH);
            // The buttons map accept to SwipeRight and reject to SwipeLeft.
            _buttons.ActionTaken += SwipeRight;
            _buttons.Canceled += SwipeLeft;

            Ui.MoveToLayerClose(_buttons.gameObject);
            var dust = DustExplosion.Show();
            dust.gameObject.transform.SetParent(_chest.gameObject.transform);
            dust.gameObject.transform.SetAsLastSibling();
            _chest.gameObject.AddComponent<Shake>().Duration = 0.2f; // seconds
            RuntimeManager.PlayOneShot(Sounds.CHEST_OPEN, Vector3.zero);
            _chest.Open();

            // The first card is drawn after a 1 second delay, so the opening plays before it
            // appears.
            CoroutineHandler.Instance.StartCoroutine(StartDrawCard());
        }
        else if (_tapCount < 3)
        {
            var dust = DustExplosion.Show();
            dust.gameObject.transform.SetParent(_chest.gameObject.transform);
            dust.gameObject.transform.SetAsLastSibling();
            _chest.gameObject.AddComponent<Shake>().Duration = 0.2f; // seconds

            if (_tapCount == 1)
            {
                RuntimeManager.PlayOneShot(Sounds.CHEST_TAP_1, Vector3.zero);
            }
            else if (_tapCount == 2)
            {
                RuntimeManager.PlayOneShot(Sounds.CHEST_TAP_2, Vector3.zero);
            }
        }
    }

    IEnumerator StartDrawCard()
    {
        yield return new WaitForSeconds(1.0f);

        DrawCard();
    }

    /// <summary>
    /// Shows the card at _treasureIndex coming out of the chest face down, then flips it. The
    /// buttons stay disabled until the flip finishes, so a card cannot be decided before it is
    /// readable.
    /// </summary>
    void DrawCard()
    {
        _buttons.IsDisabled = true;
        _currentCard = Ui.ShowAbilityView(_contents[_treasureIndex]);

        // Advanced right after use, so SwipeRight must read index, not _treasureIndex, to get the
        // card on screen.
        _treasureIndex ++;
        _currentCard.MoveToPosition(_chest.gameObject);
        _currentCard.ShowBack();
        // Random.Range with ints excludes its upper bound, so the tilt is CoinFlip() times a whole
        // number of degrees from 0 to 9.
        _currentCard.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, MiscUtil.CoinFlip() * UnityEngine.Random.Range(0, 10)));
        Ui.MoveToLayerClose(_currentCard.gameObject, -10);

        //move card into position
        _currentCard.transform.localScale = Vector3.zero;
        // The card grows from zero to full size in 0.25 s while it rises over 0.5 s to 55% of the
        // orthographic size above the encounter deck. The flip starts only when the rise
        // completes.
        _currentCard.transform.DOScale(1.0f, 0.25f);
        _currentCard.gameObject.transform.DOMoveY(BattleApp.Instance.CurrentEncounterDeck.gameObject.transform.position.y + CameraUtil.PercentOfOrthoSize(0.55f), 0.5f).OnComplete(() =>
            {
                RuntimeManager.PlayOneShot(Sounds.FLIP_CARD, Vector3.zero);
                _currentCard.Flip();
            });

        // The handler is attached to each new card, and it re-enables the buttons once that card's
        // flip animation ends.
        _currentCard.FlippedAnimationCompleted += (view) => {
            _buttons.IsDisabled = false;
        };
        Singleton<TooltipManager>.Instance.Show(_currentCard.Data);
    }

    /// <summary>
    /// Treasures count as duplicates when their titles are equal, whatever the other fields hold.
    /// </summary>
    bool ContentsContainCard(AbilityData card)
    {
        foreach(AbilityData c in _contents)
        {
            if(c.Title.Equals(card.Title))
            {
                return true;
            }
        }
        return false;
    }

    public override void SwipeLeft()
    {
        Singleton<TooltipManager>.Instance.Dismiss();
        // Disabled at once, so a second press cannot start another reject before PostSwipe draws
        // the next card.
        _buttons.IsDisabled = true;
        BattleApp.Instance.StartCoroutine(StartRejectCard());
    }

    public override void SwipeRight()
    {
        Singleton<TooltipManager>.Instance.Dismiss();
        _buttons.IsDisabled = true;

        RuntimeManager.PlayOneShot(Sounds.LEVEL_UP_CHOOSE_CARD, Vector3.zero);
        // The owner is set to the hero before the card is added to the hero's deck. For the first
        // card, index is 0 while _treasureIndex is already 1.
        _contents[index].Owner = Singleton<Session>.Instance.Hero;
        Singleton<Session>.Instance.Hero.Deck.AddCard(_contents[index]);
        RuntimeManager.PlayOneShot(Sounds.CARD_PLAY, Vector3.zero);
        BattleApp.Instance.StartCoroutine(StartAcquireCard());
    }

    /// <summary>
    /// Animates the accepted card down and out, then calls PostSwipe. If no card is on screen, the
    /// coroutine ends without calling PostSwipe.
    /// </summary>
    IEnumerator StartAcquireCard()
    {
        if(_currentCard == null)
            yield break;
        
        // The Float component is removed so it does not move the card while the tween does.
        UnityEngine.Object.Destroy(_currentCard.gameObject.GetComponent<Float>());

        // The target is 600 units below the card's current position, with z forced to 0.
        Vector3 destination = _currentCard.gameObject.transform.position - new Vector3(0, 600, 0);
        _currentCard.gameObject.transform.DOLocalMove(new Vector3(destination.x, destination.y, 0), 0.5f * Timeline.Instance.AnimationMultiplier);
        // This 0.3 s wait is not scaled by AnimationMultiplier, unlike the tweens around it.
        yield return new WaitForSeconds(0.3f);
        UnityEngine.Object.Destroy(_currentCard.gameObject.GetComponent<DepthDependentShadow>());
        _currentCard.gameObject.transform.DOScale(new Vector3(0, 0, 1), 0.5f * Timeline.Instance.AnimationMultiplier).OnComplete(() =>
            {
                UnityEngine.Object.Destroy(_currentCard.gameObject);
            });


        yield return new WaitForSeconds(0.6f * Timeline.Instance.AnimationMultiplier);
        PostSwipe();
    }

    /// <summary>
    /// Fades the rejected card through its CanvasGroup, which the card must have, then destroys it.
    /// </summary>
    IEnumerator StartRejectCard()
    {
        if(_currentCard == null)
            yield break;
        
        _currentCard.gameObject.GetComponent<CanvasGroup>().DOFade(0.0f, 0.5f * Timeline.Instance.AnimationMultiplier).OnComplete(() =>
            {
                UnityEngine.Object.Destroy(_currentCard.gameObject);
            });

        // The wait of 0.65 times the multiplier outlasts the 0.5 times multiplier fade, so the
        // card is destroyed before PostSwipe draws the next one.
        yield return new WaitForSeconds(0.65f * Timeline.Instance.AnimationMultiplier);
        PostSwipe();
    }

    void PostSwipe()
    {
        // For example, after the third decision index becomes 3, which equals the three contents,
        // so the encounter finishes instead of drawing.
        index ++;

        if (index == _contents.Count)
        {
            BattleApp.Instance.StartCoroutine(StartFinish());
        }
        else
        {
            DrawCard();
        }
    }

    /// <summary>
    /// Tears the encounter down in a timed order: the chest closes and is dismissed, then the
    /// buttons, then the shade fades. After about 2.5 s in total, the objects are destroyed, the
    /// shade handler is detached and the encounter ends.
    /// </summary>
    IEnumerator StartFinish()
    {
        _chest.Close();
        RuntimeManager.PlayOneShot(Sounds.CHEST_CLOSE, Vector3.zero);
        yield return new WaitForSeconds(0.5f);

        _chest.Dismiss();

        yield return new WaitForSeconds(0.4f);

        _buttons.Dismiss();

        yield return new WaitForSeconds(0.6f);
        Shade.FadeOut();

        yield return new WaitForSeconds(1f);

        UnityEngine.Object.Destroy(_chest.gameObject);
        UnityEngine.Object.Destroy(Shade.gameObject);
        Shade.Dismissed -= Shade_Dismissed;
        UnityEngine.Object.Destroy(_modal);

        BattleApp.Instance.FinishCurrentEncounter();
    }
}
