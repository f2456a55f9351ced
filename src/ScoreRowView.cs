/*
 * Shows one leaderboard row with rank, name, score value and hero portrait for a Score.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class ScoreRowView : MonoBehaviour
{
    public Image Portrait;
    public Text Rank;
    public Text Username;
    public Text Score;
    private Score _score;

    public static ScoreRowView Create(Score score)
    {
        var cell = Prefab<ScoreRowView>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        cell.Bind(score);
        return cell;
    }

    public void Bind(Score score)
    {
        _score = score;
        var userProfile = Singleton<UserProfileCache>.Instance.GetProfile(score.userID);

        // Without a cached profile for the score's user, the row shows the name of a hero built
        // from the score's hero class.
        if (userProfile == null)
        {
            Username.text = HeroFactory.CreateHero(score.HeroClass).Name;
        }
        else
        {
            Username.text = userProfile.userName;
        }

        this.Score.text = score.value.ToString();
        Rank.text = score.rank.ToString();
        // The portrait always comes from the hero class, even when a profile name is shown.
        Portrait.sprite = ResourceCache.Instance.GetSprite(HeroFactory.CreateHero(score.HeroClass).SpriteName);
    }
}
