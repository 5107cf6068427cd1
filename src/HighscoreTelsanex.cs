/*
 * Fills the leaderboard text from the highscore server's scores, one numbered line a player, best
 * first, each time StartLeaderboard is called.
 */
using System.Linq;
using UnityEngine.UI;
using UnityEngine;

public class HighscoreTelsanex : MonoBehaviour
{
    public static HighscoreTelsanex INSTANCE = null;

    [Header("Leaderboard")]
    public Text leaderboardText;

    private void Awake() {
        INSTANCE = Utils.TakeInstance(INSTANCE, this);
    }

    /// <summary>
    /// With no scores the text becomes empty.
    /// </summary>
    public void StartLeaderboard() {
        // One line a player, best first: "1. name score".
        leaderboardText.text = string.Join("\n", HighscoreServer.GetScores()
            .Select((score, i) => (i + 1) + ". " + score.Key + " " + score.Value));
    }
}
