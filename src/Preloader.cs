/*
 * Drives the startup scene: applies saved sound settings, warms assets, then opens the main menu.
 * Awake runs FMOD's library-order setup, Start enables sound and music from PersistentData, and
 * the first Update launches Preload on CoroutineHandler once. Preload loads every sprite in four
 * Resources folders and assigns each to DummyImage, fills ResourceCache with named sprites, UI
 * prefabs and sounds, logs the elapsed time, waits 3.5 seconds and switches scene.
 */
using FMODUnity;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Preloader : MonoBehaviour
{
    /// <summary>
    /// Set false on the first Update so Preload is started only once.
    /// </summary>
    private bool _isFirstUpdate = true;
    /// <summary>
    /// Preload assigns every loaded sprite to this Image in turn.
    /// </summary>
    public Image DummyImage;
    public GameObject AlvaraSection;
    public Image AlvaraShade;
    public Image AlvaraLogo;

    private void Awake()
    {
        // Placed in Awake so FMOD's library setup precedes the FmodUtil calls in Start.
        RuntimeUtils.EnforceLibraryOrder();
    }

    private void Start()
    {
        // Both flags are read from PersistentData, so its Instance must be usable this early.
        FmodUtil.EnableSound(Singleton<PersistentData>.Instance.IsSoundEnabled);
        FmodUtil.EnableMusic(Singleton<PersistentData>.Instance.IsMusicEnabled);
    }

    private void Update()
    {
        if (_isFirstUpdate)
        {
            _isFirstUpdate = false;
            // Starting from the first Update puts loading after the Start calls of objects present
            // at scene load; the coroutine is hosted by CoroutineHandler, not this component.
            CoroutineHandler.Instance.StartCoroutine(Preload());
        }
    }

    private IEnumerator Preload()
    {
        // Measures the blocking load below for the log line.
        Stopwatch sw = Stopwatch.StartNew();

        Strings.Render();
        // LoadAll returns every Sprite in each folder, loading them all in one blocking pass.
        Sprite[] abilityIcons = Resources.LoadAll<Sprite>(Sprites.ABILITY_ICON_PATH);
        Sprite[] uiSprites = Resources.LoadAll<Sprite>(Sprites.UI_SPRITE_PATH);
        Sprite[] characterSprites = Resources.LoadAll<Sprite>(Sprites.CHARACTER_UI_PATH);
        Sprite[] sprites = Resources.LoadAll<Sprite>("sprite");

        // Each sprite is set on DummyImage once; only the last assignment, from the character loop
        // when it has sprites, stays on the Image.
        foreach (Sprite icon in abilityIcons)
        {
            DummyImage.sprite = icon;
        }


        foreach (Sprite icon in uiSprites)
        {
            DummyImage.sprite = icon;
        }

        foreach (Sprite icon in sprites)
        {
            DummyImage.sprite = icon;
        }

        foreach (Sprite icon in characterSprites)
        {
            DummyImage.sprite = icon;
        }

        // Cache keys are the full path strings, so later GetSprite calls must build the same
        // string to reuse these entries.
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "mage");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "warrior");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "priest");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "rogue");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "armor");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "bearwarrior");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "beserker");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "cultist");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "goblin");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "harpy");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "slime");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "skeleton");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "trickster");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "wolf");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "dragon");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "genie");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "ghostking");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "llamataur");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "treant");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "witch");
        ResourceCache.Instance.GetSprite(Sprites.CHARACTER_UI_PATH + "lich");
        // These paths fall inside a folder already read by LoadAll above.
        ResourceCache.Instance.GetSprite(Sprites.UI_SPRITE_PATH + "buff_stone1");
        ResourceCache.Instance.GetSprite(Sprites.UI_SPRITE_PATH + "buff_stone2");
        ResourceCache.Instance.GetSprite(Sprites.UI_SPRITE_PATH + "buff_stone3");
        ResourceCache.Instance.GetSprite(Sprites.UI_SPRITE_PATH + "debuff_stone1");
        ResourceCache.Instance.GetSprite(Sprites.UI_SPRITE_PATH + "debuff_stone2");
        // Prefab paths are PREFAB_UI_PATH plus the lowercased class name, so TooltipView maps to
        // PREFAB_UI_PATH + 'tooltipview'; a prefab not named that way caches null.
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(Compass).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(BottomBar).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(AbilityCard).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(UnitView).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(ConfirmHeroDialog).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(ChooseHeroDialog).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(UnlockAbilityRow).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(BottomBarBattle).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(TooltipView).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(SpeechDialog).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(DefaultHud).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(ShopFolio).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(ActionStone).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(ShowDeckView).Name.ToLower());

        // Renaming any of these classes changes the path looked up, so the prefab asset name must
        // change with it.
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(StoneView).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(Chest).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(DefeatDialog).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(VictoryScreenOld).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(DustExplosion).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(EncountersRemainingButton).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(Gem).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(GenericDialog).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(LevelUpDialog).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(LevelUpSticker).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(MainMenu).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(MapView).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(RestoreChargesDialog).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(ScoreRowView).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(SelectCardDialog).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(SimpleIconCardView).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(TurnRecapDialog).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(UnlockCardDialog).Name.ToLower());
        ResourceCache.Instance.GetPrefab(Sprites.PREFAB_UI_PATH + typeof(XpBubbleContent).Name.ToLower());

        // Sounds load as AudioClips through Resources, keyed by the Sounds constants.
        ResourceCache.Instance.GetSound(Sounds.INTRO_SONG);
        ResourceCache.Instance.GetSound(Sounds.BUTTON_CLICK);
        ResourceCache.Instance.GetSound(Sounds.CHOICE_LEFT);
        ResourceCache.Instance.GetSound(Sounds.CHOICE_RIGHT);
        ResourceCache.Instance.GetSound(Sounds.FLIP_CARD);
        ResourceCache.Instance.GetSound(Sounds.ACCEPT);
        ResourceCache.Instance.GetSound(Sounds.ANVIL);
        ResourceCache.Instance.GetSound(Sounds.BEAR_PRE_SWIPE);
        ResourceCache.Instance.GetSound(Sounds.COMBAT_ATTACK_BLADE);
        ResourceCache.Instance.GetSound(Sounds.COIN);
        ResourceCache.Instance.GetSound(Sounds.SLIDE_DECK);
        ResourceCache.Instance.GetSound(Sounds.WOOSH);

        // Each entry of Sounds.SONGS is cached too, so a song added there is preloaded.
        foreach (string song in Sounds.SONGS)
        {
            ResourceCache.Instance.GetSound(song);
        }

        // No yield comes before this point, so everything above runs within one frame and the
        // stopwatch covers it all.
        sw.Stop();
        print(">>>>>>>>>> Finished loading in " + sw.ElapsedMilliseconds);
        // WaitForSeconds counts scaled time, so this pause lengthens if Time.timeScale is below 1.
        yield return new WaitForSeconds(3.5f);
        // LoadScene replaces this scene; ResourceCache survives through DontDestroyOnLoad, and the
        // name must match a scene in the build.
        SceneManager.LoadScene("mainMenu");
    }
}
