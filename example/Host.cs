// The engine's part for the menu scene: builds the scene, sends Awake, Start and Update, and passes
// the lines typed on standard input to UITelsanex as button clicks.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// Every object left from an earlier load is destroyed first, so the menu can be loaded again
    /// and again; the loop walks a copy because Destroy removes the object from GameObject.Scene.
    /// </summary>
    public static void LoadMenuScene(GameMode gameMode) {
        foreach (GameObject left in GameObject.Scene.ToList())
            Object.Destroy(left);

        UITelsanex ui = Script<UITelsanex>();
        SceneLoader sceneLoader = Script<SceneLoader>();
        GameManager gameManager = Script<GameManager>();
        gameManager.GameMode = gameMode;
        gameManager.PlayTutorial = true;
        Script<PlayerTelsanex>();
        Script<AchievementsManager>().achievements.AddRange(new[] {
            new Achievement { name = "First game", variable = AchievementsVariables.GetTotalNumberOfGamesPlayed, goal = 1 },
            new Achievement { name = "Juggler", variable = AchievementsVariables.GetTotalNumberOfEggsJuggled, goal = 100 } });
        HighscoreTelsanex highscore = Script<HighscoreTelsanex>();

        // Each GameObject, Text and InputField that a script names is an object of its own.
        foreach (MonoBehaviour script in new MonoBehaviour[] { ui, sceneLoader }) {
            // Only public instance fields are filled. A GameObject field gets a bare object named
            // after the field. A field of a Component type gets such an object with that component
            // added, through reflection, since the type is known only at run time.
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
                if (field.FieldType == typeof(GameObject))
                    field.SetValue(script, new GameObject(field.Name));
                else if (typeof(Component).IsAssignableFrom(field.FieldType))
                    field.SetValue(script, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType)
                        .Invoke(new GameObject(field.Name), null));
            }
        }
        // The text sits on the popup itself, so Screen prints the leaderboard next to the
        // leaderboardPopup name.
        highscore.leaderboardText = ui.leaderboardPopup.AddComponent<Text>();
        sceneLoader.tapToPlayLabel.AddComponent<Text>().text = "Tap to play";
        sceneLoader.tapToPlayLabel.AddComponent<FlashingText>();
        foreach (GameObject hidden in new[] { ui.tutorialPopup, ui.leaderboardPopup, ui.userNamePopup, ui.infoPopup,
                ui.achievementMenu, ui.achievementPanelGameObject, sceneLoader.tapToPlayLabel })
            hidden.SetActive(false);

        Send("Awake");
        Send("Start");
    }

    public static void RunFrame() {
        // Quarter-second steps stay exact in floating point, so a 0.5 s menu animation ends on
        // exactly the second frame after it starts.
        Time.time += 0.25f;
        Send("Update");
    }

    private static void Send(string message) {
        // Walks a copy, as handlers may create or destroy objects while the message goes round.
        foreach (GameObject sceneObject in GameObject.Scene.ToList())
            sceneObject.SendMessage(message);
    }

    private static T Script<T>() where T : MonoBehaviour, new() {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    /// <summary>
    /// The active objects by name, each with the text of its Text where it has an enabled one.
    /// </summary>
    public static string Screen() {
        // Inactive objects are left out; a disabled Text, as on FlashingText's off turns, prints
        // the name alone.
        return string.Join("\n", GameObject.Scene.Where(g => g.activeSelf).Select(g => {
            Text text = g.GetComponent<Text>();
            return text != null && text.enabled ? g.name + ": " + text.text : g.name;
        })) + "\n";
    }

    public static void Main(string[] args) {
        LoadMenuScene(args.Length > 0 ? Enum.Parse<GameMode>(args[0]) : GameMode.Traditional);
        // The server keeps only each player's best, so repeated runs add no leaderboard lines.
        HighscoreServer.PostScore("ana", 120);
        HighscoreServer.PostScore("bo", 75);
        HighscoreServer.PostScore("cy", 30);
        RunFrame();
        Console.WriteLine(Screen());

        string line;
        while ((line = Console.ReadLine()) != null) {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0) {
                // The next words fill the method's parameters in order, converted to their types:
                // "SetCurrentScoreLabels 5 2" converts "5" and "2" for its two parameters. Too few
                // words throw; extra ones are ignored.
                MethodInfo method = typeof(UITelsanex).GetMethod(words[0]);
                if (method == null) {
                    Console.WriteLine("UITelsanex has no method " + words[0]);
                    // An unknown name runs no frame and prints no screen.
                    continue;
                }
                method.Invoke(UITelsanex.INSTANCE, method.GetParameters()
                    .Select((parameter, i) => Convert.ChangeType(words[i + 1], parameter.ParameterType)).ToArray());
            }
            RunFrame();
            Console.WriteLine(Screen());
        }
    }
}
