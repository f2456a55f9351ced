/*
 * Shows one hero class's available difficulty as "<class>: <level>". The buttons change it by −1
 * or +1 through Stats and then re-read the value with Sync.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugHeroDifficultyRow : MonoBehaviour
{
    public Text Info;
    public Button DecreaseButton;
    public Button IncreaseButton;

    public HeroClass heroClass;

    void Start()
    {
        // Sync runs before any click, so the label is filled in as soon as the row starts.
        Sync();
        DecreaseButton.onClick.AddListener(() =>
        {
            Stats.UpdateDifficultyLevelForClass(heroClass, -1);
            Sync();
        });

        IncreaseButton.onClick.AddListener(() =>
        {
            Stats.UpdateDifficultyLevelForClass(heroClass, 1);
            Sync();
        });
    }

    public void Sync()
    {
        Info.text = heroClass.ToString() + ": " + Singleton<Data>.Instance.DifficultyAvailableToCurrentClass(heroClass);
    }
}
