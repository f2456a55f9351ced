using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;

public class Ui : MonoBehaviour {

    public static readonly string CONTINUE_BUTTON = "continuebutton";
    public static readonly string RECAP_BUTTON = "recapbutton";

    public static readonly int MODAL_LEVEL = -200;

    public static void ShowToast(string message)
    {
        var toast = Prefab<Notification>.Create();
        toast.Text.text = message;
    }

    #region Composite Views
    /// <summary>
    /// Create an AbilityCard view that is automatically attached to the passed data.
    /// </summary>
    /// <param name="card">Card.</param>
    public static AbilityCard ShowAbilityView(AbilityData card)
    {
        var view = Prefab<AbilityCard>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        view.Attach(card);
        return view;
    }

    /// <summary>
    /// Create an AbilityCard view at the specified position and automatically attach the passed data to it.
    /// </summary>
    /// <param name="position">Position.</param>
    /// <param name="card">Card.</param>
    public static AbilityCard ShowAbilityView(Vector3 position, AbilityData card)
    {
        var view = Prefab<AbilityCard>.CreatePrefab(position, Sprites.PREFAB_UI_PATH);
        view.Attach(card);
        return view;
    }

    /// <summary>
    /// Create an AbilityCard view and add a shadow to it,
    /// then automatically attach the passed data to it.
    /// </summary>
    /// <returns>The ability view with shadow.</returns>
    /// <param name="card">Card.</param>
    /// <param name="includeShadow">If set to <c>true</c> include shadow.</param>
    public static AbilityCard ShowAbilityViewWithShadow(AbilityData card, bool includeShadow = true)
    {
        var view = Prefab<AbilityCard>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        if (includeShadow)
        {
            view.gameObject.AddComponent<DepthDependentShadow>();
        }
        view.Attach(card);
        return view;
    }

    /// <summary>
    /// Create a SmallAbilityOverlay view and
    /// automatically attach the passed data and its owner to it.
    /// </summary>
    /// <param name="card">Card.</param>
    public static SmallAbilityOverlay ShowSmallAbilityView(AbilityData card)
    {
        var view = Prefab<SmallAbilityOverlay>.Create();
        view.Attach(card, card.Owner);
        return view;
    }

    /// <summary>
    /// Same as <see cref="ShowAbilityView(AbilityData)"/>.
    /// </summary>
    /// <param name="card">Card.</param>
    public static AbilityCard ShowAbilityViewWithInfo(AbilityData card)
    {
        var view = Prefab<AbilityCard>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        view.Attach(card);
        return view;
    }

    /// <summary>
    /// Displays a UnitView with the supplied unit attached at level -1k, 
    /// so that it obscures all of the menu.
    /// </summary>
    /// <param name="unit">Unit.</param>
    public static UnitView ShowUnit(Unit unit)
    {
        var view = Prefab<UnitView>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        view.Attach(unit);
        // Local Z of -1000 inside the foreground layer puts the unit view in front of the menu.
        Ui.MoveToForground(view.gameObject, -1000);
        return view;
    }

    public static void ShowContinueAndRecapButtons()
    {
        // A hero at zero or below HP gets no recap; the defeat path is reached through
        // NextTurnManager.Continue instead.
        if (Singleton<Session>.Instance.Hero.Hp.Current <= 0 ) //Nothing to show if player has died
        {
            return;
        }
        if (Singleton<NextTurnManager>.Instance.HasShownRecapThisTurn) //Don't show the dialog multiple times
        {
            return;
        }
        // The flag is set before the task is queued, so a second call in the same turn returns
        // even while the first task is still waiting on the timeline. Nothing in this file clears
        // it.
        Singleton<NextTurnManager>.Instance.HasShownRecapThisTurn = true;
        Task beginRecapTask = new Task()
        {
            Name = "ShowContinueAndRecapButtons",
            Action = delegate (Task task)
            {
                // The deck view is taken away only when one exists; the recap is shown either way.
                if (BattleApp.Instance.CurrentDeckView != null)
                {
                    GameObject ablilityObject = BattleApp.Instance.CurrentDeckView.gameObject;
                    Timeline.Instance.QueueAction(new AnimateArmTakingObject(ablilityObject, true));
                }
                Singleton<NextTurnManager>.Instance.Show();
                // Input waits in this state until the player leaves the recap. The task completes
                // right after, so the timeline is not blocked by the open dialog.
                Singleton<InputManager>.Instance.PushState(new WaitForNextTurnInputState());
                task.NotifyCompletion();
            }
        };
        Timeline.Instance.QueueAction(beginRecapTask);
    }

    #endregion

    public static void ShowInfoPanel(bool shouldShow)
    {
    }

    public static void ShowInfo(string message)
    {
    }

    public static void ShowInfo(AbilityData data)
    {
    }

    public static void ShowInfo(BaseEffect effect)
    {
    }

    public static void ShowBuff(BaseEffect effect)
    {
        // Icons are added only while the unit holds fewer than 6 effects. Past that, effect.View
        // stays unset, so RemoveBuffIcon returns early for those effects.
        if (effect.AttachedUnit.EffectsRef.Count < 6)
        {
            StoneView stone = StoneView.Show(effect, effect.IsBuff);
            stone.Parent(effect.AttachedUnit.View);
            effect.AttachedUnit.View.AddBuffIcon(stone.gameObject);
            effect.View = stone;

            // Drop-in is queued on the "buff_token" channel without rotation and with no delay.
            Timeline.Instance.QueueAction(new DropObjectIntoPositionTask(stone.gameObject, false, 0f, "Ui.ShowBuff")
                .SetChannel("buff_token"));
        }
    }

    public static void RemoveBuffIcon(BaseEffect buff)
    {
        // Effects that never got an icon have no view, so there is nothing to remove.
        if (buff.View == null)
        {
            return;
        }

        var unit = buff.AttachedUnit;
        var unitView = unit.View;
        unitView.RemoveBuffIcon(buff.View.gameObject);
    }

    public static LevelUpDialog ShowLevelUpdialog(int newLevel)
    {
        var dialog = LevelUpDialog.Show();
        return dialog;
    }

    public static ShopFolio ShowShopDialog(Bundles.Bundle bundle)
    {
        var shopFolio = ShopFolio.Show(bundle);
        return shopFolio;
    }

    public static HeroPowerButton HeroPowerView(HeroPower power)
    {
        var button = Prefab<HeroPowerButton>.Create();
        button.Attach(power);

        return button;
    }

    public static void ShowDamageSct(Unit target, int amount)
    {
        // Zero and negative amounts show nothing. A damage of 5 is passed to the format as -5.
        if (amount > 0)
        {
            SCT.Show(string.Format(Strings.SCT_HEALTH, -amount),
                Colors.HEALTH,
                target.View.gameObject);
        }
    }

    public static void ShowStaminaSct(Unit target, int amount)
    {
    }

    public static void ShowSct(GameObject target, Color color, string message)
    {
        SCT.Show(message, color, target);
    }

    public static void ShowSct(Vector3 position, Color color, string message)
    {
        SCT.Show(message, color, position);
    }

    /// <summary>
    /// Use timeline to animate view drop-in from top of screen
    /// </summary>
    public static void ShowEncounterDeck()
    {
        // Only one encounter deck view exists at a time; the old one is destroyed before the new
        // one is attached.
        if (BattleApp.Instance.CurrentEncounterDeck != null)
        {
            GameObject.Destroy(BattleApp.Instance.CurrentEncounterDeck.gameObject);
            BattleApp.Instance.CurrentEncounterDeck = null;
        }
            
        var encounterDeck = Prefab<EncounterDeckView>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        encounterDeck.Attach(Singleton<Session>.Instance.Encounters);

        BattleApp.Instance.CurrentEncounterDeck = encounterDeck;
        // The deck is positioned and layered before the drop task is queued, so the drop starts
        // from its final x and y.
        encounterDeck.MoveToPosition(BattleApp.Instance.EncounterDeckAnchor);
        Ui.MoveToBackground(encounterDeck.gameObject);
        encounterDeck.gameObject.SetActive(true);

        Timeline.Instance.QueueAction(new DropObjectIntoPositionTask(encounterDeck.gameObject, true, .5f, "show encounter deck"));
    }

    public static GameObject SimpleSprite(string spritePath)
    {
        var newSprite = Prefab<GameObject>.Create("SimpleSprite");
        newSprite.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(spritePath);
        return newSprite;
    }

    public static void ShowCardDeckViewForUnit(Unit unit)
    {
        BattleApp.Instance.CurrentDeckView = Prefab<CardDeckView>.CreatePrefab(Sprites.PREFAB_UI_PATH);

        BattleApp.Instance.CurrentDeckView.Attach(unit.Deck);
        // Parented to the foreground at local Z 0, then raised above the anchor so the drop brings
        // it down into place.
        Ui.MoveToForground(BattleApp.Instance.CurrentDeckView.gameObject, 0);
        BattleApp.Instance.CurrentDeckView.gameObject.MoveAbovePosition(BattleApp.Instance.AbilityDeckAnchor);
        // Last sibling, so it draws after the other objects in the foreground layer.
        BattleApp.Instance.CurrentDeckView.gameObject.transform.SetAsLastSibling();

        var task = new DropObjectIntoPositionTask(
            BattleApp.Instance.CurrentDeckView.gameObject, true, .5f, "show deck for unit");
        Timeline.Instance.QueueAction(task);
    }

    public static BubbleStream XpBubbleStream(Vector3 destination, int numBubbles)
    {
        // 40f is the same value the gold stream uses.
        return BubbleStream.Create(destination, numBubbles, Sprites.XP_BUBBLE, 40f);
    }

    public static BubbleStream GoldBubbleStream(Vector3 destination, int numBubbles)
    {
        return BubbleStream.Create(destination, numBubbles, Sprites.GOLD_BUBBLE, 40f);
    }

    public static void ShowTransition(MonoBehaviour coroutineHost, string sceneName)
    {
        coroutineHost.StartCoroutine(StartTransition());
    }

    static IEnumerator StartTransition()
    {
        var meteorGo = Prefab<GameObject>.Create("meteor");
        // The meteor falls from y 2000 to -3000 over 3 seconds. The fade prefab is created
        // halfway, at 1.5 seconds.
        meteorGo.transform.position = new Vector3(0f, 2000, -500);
        meteorGo.transform.DOMoveY(-3000, 3f);

        yield return new WaitForSeconds(1.5f);
        var meteorExplosion = Prefab<GameObject>.Create("you_died_fade");
    }

    /// <summary>
    /// Places one object at a place in the Unity hierarchy after an object
    /// with the specified name.
    /// </summary>
    /// <param name="gameObjectToMove">The object to be move</param>
    /// <param name="gameObjectDestinationName">The name of the object that 
    /// will be moved before</param>
    public static void InFrontOf(GameObject gameObjectToMove, string gameObjectDestinationName)
    {
        // Needs a parent; the named sibling is looked up among that parent's children only.
        var parent = gameObjectToMove.transform.parent.gameObject;
        var sibling = parent.transform.Find(gameObjectDestinationName);

        if (sibling == null)
        {
            Debug.LogWarning("No sibling found with name " + gameObjectDestinationName);
            return;
        }

        // Index one past the sibling, so it sits after it in hierarchy order.
        gameObjectToMove.transform.SetSiblingIndex(sibling.GetSiblingIndex() + 1);
    }

    /// <summary>
    /// Similar to the InFrontOf function. Place the object at a spot before a specified object
    /// </summary>
    /// <param name="gameObjectToMove"></param>
    /// <param name="gameObjectDestinationName"></param>
    public static void Behind(GameObject gameObjectToMove, string gameObjectDestinationName)
    {
        var parent = gameObjectToMove.transform.parent.gameObject;
        var sibling = parent.transform.Find(gameObjectDestinationName);

        if (sibling == null)
        {
            Debug.LogWarning("No sibling found with name " + gameObjectDestinationName);
            return;
        }

        // Just ahead of the sibling in hierarchy order: its index once this object is taken out.
        int index = sibling.GetSiblingIndex();
        gameObjectToMove.transform.SetSiblingIndex(gameObjectToMove.transform.GetSiblingIndex() < index ? index - 1 : index);
    }

    /// <summary>
    /// Used for objects that travel from deck to hand
    /// </summary>
    /// <param name="gameObject"></param>
    public static void MoveOffscreen(GameObject gameObject)
    {
        // Far off screen, so lerps don't interfere with onscreen cards
        gameObject.transform.position = new Vector3(-9123, -9321, -2000);
    }

    /// <summary>
    /// Parent the supplied gameObject to the background layer
    /// and set its local Z position to the supplied adjustment.
    /// </summary>
    /// <param name="gameObject">Game object.</param>
    public static void MoveToBackground(GameObject gameObject, int zAdjustment = 0)
    {
        // Looked up by name on every call, so a layer object with exactly this name must exist in
        // the scene.
        gameObject.Parent(GameObject.Find("layer_background"));
        gameObject.LocalZ(zAdjustment);
    }

    public static void MoveToForground(GameObject gameObject, int zAdjustment = 0)
    {
        gameObject.Parent(GameObject.Find("layer_foreground"));
        gameObject.LocalZ(zAdjustment);
    }

    public static void MoveToLayerClose(GameObject gameObject, int zAdjustment = 0)
    {
        gameObject.Parent(GameObject.Find("layer_close"));
        gameObject.LocalZ(zAdjustment);
    }

    public static void MoveToModal(GameObject gameObject, int zAdjustment = 0)
    {
        gameObject.Parent(GameObject.Find("layer_overlay"));
        gameObject.LocalZ(zAdjustment);
    }

    public static CharacterSheet ShowCharacterSheet(Unit unit)
    {
        // The character sheet is blocked during the tutorial, and callers then receive null.
        if (!Singleton<Session>.Instance.IsTutorialEnabled)
        {
            var cs = CharacterSheet.Show(unit);
            return cs;
        }
        else
        {
            Debug.Log("blocking character sheet since tutorial not finished");
        }
        return null;
    }


    /// <summary>
    /// Drop the object into position and add a dust cloud behind it
    /// </summary>
    public static void DropObjectIntoPosition(GameObject objectToDrop, bool withRotation)
    {
        // Only x and y are kept; Z is replaced by the drop start.
        var depositPosition = objectToDrop.gameObject.transform.localPosition;

        if(withRotation)
        {
            // The integer overload of Random.Range excludes 5, so the magnitude is 0 to 4 degrees,
            // scaled by the coin flip.
            float rotation = MiscUtil.CoinFlip() * UnityEngine.Random.Range(0, 5);
            objectToDrop.transform.localRotation = Quaternion.Euler(0, 0, rotation);
        }

        // Starts at local Z -200 and tweens to -1. The duration is 0.2 seconds times the timeline
        // animation multiplier.
        objectToDrop.transform.localPosition = new Vector3(
            depositPosition.x,
            depositPosition.y,
            -200);
        objectToDrop.transform
            .DOLocalMoveZ(-1f, .2f * Timeline.Instance.AnimationMultiplier)
            .SetEase(Ease.InQuad)
            .OnComplete(delegate ()
            {
                // Dust appears only on landing. It shares the dropped object's parent and position
                // and goes one sibling ahead of it by name.
                var dustCloud = DustExplosion.Show();
                dustCloud.gameObject.transform.SetParent(objectToDrop.transform.parent);
                dustCloud.gameObject.transform.localPosition = objectToDrop.transform.localPosition;
                Ui.Behind(dustCloud.gameObject, objectToDrop.name);
            });
    }
}
