/*
 * Binds a bar to a Stat; each Updated event tweens the image fill to the stat's percentage over
 * 0.25s and rewrites the label from current and max.
 */
using UnityEngine;
using System;
using DG.Tweening;

/// <summary>
/// A simple component which hooks into a Stat and shows it as a bar.
/// </summary>
public class StatBar : MonoBehaviour
{
    public GameObject Bar;
    public UnityEngine.UI.Text Text;
    public Color Color;
    public Stat AttachedStat;

    public void Attach(Stat stat)
    {
        AttachedStat = stat;
        stat.Updated += Stat_Updated;
        // Syncing at once shows the value before any update arrives.
        Sync();
    }

    public void Detatch()
    {
        if (AttachedStat != null)
        {
            AttachedStat.Updated -= Stat_Updated;
        }
        AttachedStat = null;
    }

    void Start()
    {
        // Tinting is skipped when the bar or its Image is missing.
        if (Bar == null || Bar.GetComponent<UnityEngine.UI.Image>() == null) return;
        Bar.GetComponent<UnityEngine.UI.Image>().color = Color;
    }

    void Stat_Updated(int newValue)
    {
        Sync();
    }

    void Sync()
    {
        Bar.GetComponent<UnityEngine.UI.Image>().DOFillAmount(AttachedStat.Percentage, 0.25f);
        Text.text = String.Format(Strings.FORMATTED_STAT, AttachedStat.Current, AttachedStat.Max);
    }
}
