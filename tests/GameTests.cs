/*
 * Drives the menu scene through Host and UITelsanex and checks what the objects show. Each test
 * reloads the scene, but static state outlives a load: PlayerPrefs, the server's scores,
 * AchievementQueue.Waiting, EggBehaviour.EggNumber and Time.time. Tests that depend on these clear
 * them or measure from their current values. Frames are run by hand, two at a time to let a menu
 * animation finish.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the scene, run one after another.
public class GameTests
{
    private static UITelsanex UI { get { return UITelsanex.INSTANCE; } }
    private static SceneLoader Loader { get { return SceneLoader.INSTANCE; } }

    /// <summary>
    /// Two quarter-second frames make up the 0.5 s menu animation, so the state asked for last
    /// reaches mainMenu.
    /// </summary>
    private static void EndMenuAnimation() {
        Host.RunFrame();
        Host.RunFrame();
    }

    [Fact]
    public void FirstStartOpensUserNamePopupAndLabelsMatchGameMode() {
        // With PlayerPrefs empty, PlayerTelsanex's Awake sees a first start, which should open the
        // user name popup.
        PlayerPrefs.DeleteAll();
        Host.LoadMenuScene(GameMode.Traditional);
        Assert.True(UI.userNamePopup.activeSelf);
        Assert.False(Loader.parentMainMenu.activeSelf);
        Assert.Equal("Current eggs 0", UI.eggsJuggledLabel.text);
        Assert.False(UI.caughtEggsLabel.gameObject.activeSelf);

        // The load above stored the Started key, so this second load is no first start and the
        // popup stays shut.
        Host.LoadMenuScene(GameMode.Gyroscope);
        Assert.False(UI.userNamePopup.activeSelf);
        Assert.Equal("Caught eggs 0", UI.caughtEggsLabel.text);
        Assert.True(UI.caughtEggsLabel.gameObject.activeSelf);
        Assert.False(UI.eggsJuggledLabel.gameObject.activeSelf);
    }

    [Fact]
    public void TutorialOpensWhenAskedAndClosesBackToGameOrMenu() {
        Host.LoadMenuScene(GameMode.Traditional);
        GameManager.INSTANCE.PlayTutorial = false;
        UI.ShowTutorial();
        Assert.False(UI.tutorialPopup.activeSelf);
        GameManager.INSTANCE.PlayTutorial = true;
        UI.ShowTutorial();
        Assert.True(UI.tutorialPopup.activeSelf);

        // With the menu closed, closing the tutorial is expected to show the tap-to-play label
        // instead of the menu.
        Loader.CloseMenu();
        UI.CloseTutorial();
        Assert.True(GameManager.INSTANCE.TutorialWindowClosed);
        Assert.True(Loader.tapToPlayLabel.activeSelf);
        // Counting from the flash's start t, after two frames the interval count is 0.5 / 0.5 = 1,
        // odd, so the Text is off; after four frames it is 2 and the Text is on.
        EndMenuAnimation();
        Assert.False(Loader.tapToPlayLabel.GetComponent<UnityEngine.UI.Text>().enabled);
        EndMenuAnimation();
        Assert.True(Loader.tapToPlayLabel.GetComponent<UnityEngine.UI.Text>().enabled);

        Host.LoadMenuScene(GameMode.Traditional);
        UI.ShowMenuTutorial();
        Assert.False(Loader.MainMenuOn);
        UI.CloseTutorial();
        Assert.True(Loader.MainMenuOn);
        Assert.False(Loader.tapToPlayLabel.activeSelf);
    }

    [Fact]
    public void PopupsCloseOnlyOnceMenuAnimationHasEnded() {
        Host.LoadMenuScene(GameMode.Traditional);
        EndMenuAnimation();
        UI.ShowInfoPopup();
        UI.CloseInfoPopup();
        // ShowInfoPopup closed the menu, and while that animation runs the close is ignored; two
        // frames later the close works.
        Assert.True(UI.infoPopup.activeSelf);
        EndMenuAnimation();
        Assert.False(Loader.mainMenu.activeSelf);
        UI.CloseInfoPopup();
        Assert.False(UI.infoPopup.activeSelf);

        UI.OpenUserNamePopup();
        Assert.False(Loader.parentMainMenu.activeSelf);
        UI.CloseUserNamePopup();
        Assert.False(UI.userNamePopup.activeSelf);
        Assert.True(Loader.parentMainMenu.activeSelf);
    }

    [Fact]
    public void AchievementMenuUnlocksReachedAchievementsOnce() {
        Host.LoadMenuScene(GameMode.Traditional);
        AchievementQueue.Waiting.Clear();
        // Keys are AchievementsVariables names, as CheckAchievementsUnlockState reads them through
        // ToString. Games played 1 meets its goal of 1; 99 eggs is one short of 100, so only First
        // game unlocks.
        PlayerPrefs.SetInt("GetTotalNumberOfGamesPlayed", 1);
        PlayerPrefs.SetInt("GetTotalNumberOfEggsJuggled", 99);
        EndMenuAnimation();
        UI.OpenAchievementMenu();
        Assert.Equal("First game", Assert.Single(AchievementQueue.Waiting).name);
        Assert.True(UI.achievementMenu.activeSelf);
        Assert.False(UI.pablo.activeSelf);
        Assert.False(Loader.MainMenuOn);

        UI.CloseAchievementMenu();
        Assert.True(UI.pablo.activeSelf);
        Assert.True(Loader.MainMenuOn);
        EndMenuAnimation();
        // First game is already marked unlocked, so no second copy is expected in the queue.
        UI.OpenAchievementMenu();
        Assert.Single(AchievementQueue.Waiting);
    }

    [Fact]
    public void LeaderboardShowsServerScoresBestFirst() {
        // Posted out of order; the server keeps one best score per name, and sorting by score
        // gives ana, bo, cy.
        HighscoreServer.PostScore("ana", 120);
        HighscoreServer.PostScore("cy", 30);
        HighscoreServer.PostScore("bo", 75);
        Host.LoadMenuScene(GameMode.Traditional);
        EndMenuAnimation();
        UI.OpenLeaderboard();
        Assert.Equal("1. ana 120\n2. bo 75\n3. cy 30", HighscoreTelsanex.INSTANCE.leaderboardText.text);
        Assert.False(UI.pablo.activeSelf);
        EndMenuAnimation();
        UI.CloseLeaderboard();
        Assert.False(UI.leaderboardPopup.activeSelf);
    }

    /// <summary>
    /// Awake is sent by hand, as this AddComponent does not run it, so EggNumber counts the egg.
    /// </summary>
    private static GameObject Egg(string tag, GameObject explosion) {
        GameObject egg = new GameObject("egg") { tag = tag };
        egg.transform.position = new Vector3(1f, 2f, 3f);
        egg.AddComponent<SpriteRenderer>();
        egg.AddComponent<EggBehaviour>().explosionPrefab = explosion;
        egg.GetComponent<EggBehaviour>().tutorialObject = new GameObject("tutorial");
        egg.SendMessage("Awake");
        return egg;
    }

    [Theory]
    [InlineData(Effect.Explosion, 3)]
    [InlineData(Effect.Shrink, 0)]
    public void DestroyEggsTakesEveryTaggedEgg(Effect effect, int explosions) {
        Host.LoadMenuScene(GameMode.Traditional);
        GameObject explosion = new GameObject("explosion");
        explosion.SetActive(false);
        Egg("Egg", explosion);
        Egg("Egg", explosion);
        Egg("ShrinkerEgg", explosion);
        // EggNumber also holds eggs from earlier tests, so the check is relative.
        int eggNumber = EggBehaviour.EggNumber;

        Assert.Equal(3, Utils.DestroyEggs(effect));
        Assert.Equal(eggNumber - 3, EggBehaviour.EggNumber);
        Assert.DoesNotContain(GameObject.Scene, g => g.name == "egg" || g.name == "tutorial");
        // The prefab is hidden, so only the copies, which Instantiate makes active, are counted.
        var made = GameObject.Scene.Where(g => g.name == "explosion" && g.activeSelf).ToList();
        Assert.Equal(explosions, made.Count);
        Assert.All(made, g => Assert.Equal("1 2 -1", $"{g.transform.position.x} {g.transform.position.y} {g.transform.position.z}"));
    }

    [Fact]
    public void SetEggActiveHidesOneTagsSprites() {
        Host.LoadMenuScene(GameMode.Traditional);
        GameObject egg = Egg("Egg", null);
        GameObject other = Egg("TougherEgg", null);
        Utils.SetEggActive("Egg", false);
        Assert.False(egg.GetComponent<SpriteRenderer>().enabled);
        Assert.True(other.GetComponent<SpriteRenderer>().enabled);
        Utils.SetEggActive("Egg", true);
        Assert.True(egg.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void HostPassesTypedLinesToUITelsanex() {
        // After the third line ReadLine returns null and Main ends, leaving the output to check.
        Console.SetIn(new StringReader("SetCurrentScoreLabels 5 2\nNoSuchButton\nOpenLeaderboard\n"));
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Host.Main(new string[0]);
        Assert.Contains("eggsJuggledLabel: Current eggs 5", output.ToString());
        Assert.Contains("UITelsanex has no method NoSuchButton", output.ToString());
        Assert.Contains("leaderboardPopup: 1. ana 120", output.ToString());
    }
}
