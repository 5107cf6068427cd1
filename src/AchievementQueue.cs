using System.Collections.Generic;

/// <summary>
/// The unlocked achievements waiting to be shown.
/// </summary>
public static class AchievementQueue
{
    public static Queue<Achievement> Waiting { get; } = new Queue<Achievement>();

    public static void Enqueue(Achievement achievement) {
        Waiting.Enqueue(achievement);
    }
}
