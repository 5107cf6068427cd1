/// <summary>
/// A goal on one saved total; unlocked turns true once the total reaches goal.
/// </summary>
[System.Serializable]
public class Achievement
{
    public string name;
    public AchievementsVariables variable;
    public int goal;
    public bool unlocked = false;
}
