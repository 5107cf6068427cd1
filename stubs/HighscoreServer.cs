// Stand-in for the game's online highscore server, which is not rebuilt here: the players' best
// scores, kept in memory by name.
using System.Collections.Generic;
using System.Linq;

public static class HighscoreServer
{
    private static readonly Dictionary<string, int> bestScores = new Dictionary<string, int>();

    public static void PostScore(string playerName, int score) {
        if (!bestScores.TryGetValue(playerName, out int best) || score > best)
            bestScores[playerName] = score;
    }

    public static List<KeyValuePair<string, int>> GetScores() {
        return bestScores.OrderByDescending(s => s.Value).ToList();
    }
}
