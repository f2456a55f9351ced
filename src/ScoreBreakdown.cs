/*
 * Fills four score lines from the session. The first three are gems for monsters, bosses and the
 * final boss, each a count times its gems per kill. The fourth is remaining gold converted to
 * gems.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBreakdown : MonoBehaviour
{
    public Text EnemyScore;
    public Text BossScore;
    public Text FinalBossScore;
    public Text GoldRemaining;

    private void Start()
    {
        EnemyScore.text = (Singleton<Session>.Instance.MonstersDefeated * Stats.GEMS_PER_MONSTER).ToString();
        BossScore.text = (Singleton<Session>.Instance.BossesDefeated * Stats.GEMS_PER_BOSS).ToString();
        FinalBossScore.text = (Singleton<Session>.Instance.FinalBossDefeated * Stats.GEMS_PER_FINAL_BOSS).ToString();
        // Integer division drops leftover gold. Example: 8 gold at 3 per gem shows 2.
        GoldRemaining.text = (Singleton<Session>.Instance.Gold / Stats.GOLD_PER_GEM).ToString();
    }
}
