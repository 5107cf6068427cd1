using System.Collections.Generic;
using UnityEngine;

public class AchievementsManager : MonoBehaviour
{
    public static AchievementsManager INSTANCE = null;

    [Header("Achievements")]
    public List<Achievement> achievements = new List<Achievement>();

    private void Awake() {
        INSTANCE = Utils.TakeInstance(INSTANCE, this);
    }

    /// <summary>
    /// Unlocks each achievement whose saved total has reached its goal, and shows each one once.
    /// </summary>
    public void CheckAchievementsUnlockState() {
        foreach (Achievement achievement in achievements) {
            if (!achievement.unlocked && PlayerPrefs.GetInt(achievement.variable.ToString()) >= achievement.goal) {
                achievement.unlocked = true;
                UITelsanex.INSTANCE.ShowAchievementUnlocked(achievement);
            }
        }
    }
}
