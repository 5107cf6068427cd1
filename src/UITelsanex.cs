/*
 * Drives the score labels and the menu popups (tutorial, leaderboard, username, info,
 * achievements) through one scene-wide instance. The leaderboard, info and achievement popups hide
 * pablo, set an open flag and ask SceneLoader to close the menu when they open. Closing reverses
 * those steps and reopens the menu. Several close methods, and OpenAchievementMenu, do nothing
 * while SceneLoader reports an animation running. Score labels are fixed prefixes plus a number,
 * and which label set is visible and written depends on GameManager's current GameMode.
 */
using UnityEngine.UI;
using UnityEngine;

public class UITelsanex : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and read through the class name rather than through a scene reference.
    /// </summary>
    public static UITelsanex INSTANCE = null;

    [Header("Traditional")]
    public Text newEggHighscoreLabel;
    public Text eggHighScoreLabel;
    public Text eggsJuggledLabel;

    /// <summary>
    /// Prefix for the current count, so SetEggsJuggledLabel(5) yields "Current eggs 5".
    /// </summary>
    private const string TRADITIONAL_CURRENT_EGGS = "Current eggs ";
    public Text traditionalLostEggsLabel;
    /// <summary>
    /// Used for both modes' lost-egg labels, so Gyroscope also shows text such as "Lost eggs 2".
    /// </summary>
    private const string TRADITIONAL_LOST_EGGS = "Lost eggs ";


    [Header("Tutorial")]
    public GameObject tutorialPopup;
    [HideInInspector]
    public bool menuTutorial = false;
    [HideInInspector]
    public bool tutorialShown = false;


    [Header("Leadeboard")]
    public GameObject leaderboardPopup;
    public bool LeaderboardPopupOpen { get; set; }

    [Header("Username")]
    public GameObject userNamePopup;
    public InputField userNameInputField;
    public Text userNameAvailabilityText;
    public Text localUserNameText;
    public bool UserNamePopupOpen { get; set; }

    [Header("Info")]
    public GameObject infoPopup;
    public bool InfoPopupOpen { get; set; }

    [Header("Pablo")]
    public GameObject pablo;

    [Header("Achievement")]
    public GameObject achievementPanelGameObject;
    public GameObject achievementMenu;

    [Header("Gyroscope")]
    public Text gyroscopeLostEggsLabel;
    public Text caughtEggsLabel;


    /// <summary>
    /// The first instance to wake becomes INSTANCE; any later copy destroys its whole GameObject,
    /// so only one UITelsanex serves the scene.
    /// </summary>
    private void Awake() {
        if (INSTANCE == null) {
            INSTANCE = this;
        }
        else if (INSTANCE != this) {
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start() {
        InfoPopupOpen = false;
        SetUILabelsOnStart();
        // Auf Benutzernamen prüfen
        if (PlayerTelsanex.INSTANCE.FirstStart)
            OpenUserNamePopup();
    }


    public void ShowAchievementUnlocked(Achievement achievement) {
        // Only enqueues the achievement, so nothing changes on screen during this call.
        AchievementQueue.Enqueue(achievement);
    }

    #region Achievement Logic

    public void CloseAchievementMenu() {
        pablo.SetActive(true);
        achievementMenu.SetActive(false);
        LeaderboardPopupOpen = false;

        SceneLoader.INSTANCE.OpenMenu();
    }

    public void OpenAchievementMenu() {
        // A tap while a SceneLoader animation runs does nothing.
        if (!SceneLoader.INSTANCE.animationStarted) {

            // Check achievements
            AchievementsManager.INSTANCE.CheckAchievementsUnlockState();
            // The unlock states are refreshed first, so the menu is activated showing them.
            achievementMenu.SetActive(true);
            pablo.SetActive(false);
            // Shares LeaderboardPopupOpen with the leaderboard popup; CloseAchievementMenu clears
            // it again.
            LeaderboardPopupOpen = true;

            SceneLoader.INSTANCE.CloseMenu();
        }
    }
    #endregion



    #region GameMode
    /// <summary>
    /// Called from Start. Traditional resets the current and lost counts to 0, Gyroscope writes
    /// only "Caught eggs 0", and any other mode leaves the labels and their visibility untouched.
    /// </summary>
    public void SetUILabelsOnStart() {
        switch (GameManager.INSTANCE.GameMode) {
            case GameMode.Traditional:
                SetGameModeLabels(true);
                SetEggsJuggledLabel(0);
                SetLostEggsLabel(0);
                break;
            case GameMode.Gyroscope:
                SetGameModeLabels(false);
                caughtEggsLabel.text = "Caught eggs " + 0;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Toggles the two label groups as complements: true shows the four Traditional labels and
    /// hides the two Gyroscope ones, and false does the opposite.
    /// </summary>
    private void SetGameModeLabels(bool isTraditional) {
        newEggHighscoreLabel.gameObject.SetActive(isTraditional);
        eggHighScoreLabel.gameObject.SetActive(isTraditional);
        eggsJuggledLabel.gameObject.SetActive(isTraditional);
        traditionalLostEggsLabel.gameObject.SetActive(isTraditional);
        gyroscopeLostEggsLabel.gameObject.SetActive(!isTraditional);
        caughtEggsLabel.gameObject.SetActive(!isTraditional);
    }
    #endregion


    #region Tutorial
    public void ShowTutorial() {
        // Does nothing unless GameManager wants the tutorial. Otherwise it marks the tutorial
        // shown and clears TutorialWindowClosed until CloseTutorial sets it back.
        if (GameManager.INSTANCE.PlayTutorial) {
            tutorialShown = true;
            GameManager.INSTANCE.TutorialWindowClosed = false;
            tutorialPopup.SetActive(true);
        }
    }

    public void ShowMenuTutorial() {
        // Set before the menu closes so that CloseTutorial reopens the menu instead of showing
        // tap-to-play.
        menuTutorial = true;
        SceneLoader.INSTANCE.CloseMenu();
        tutorialPopup.SetActive(true);
    }

    public void CloseTutorial() {
        tutorialShown = false;
        // Tap-to-play returns only for an in-game tutorial, one shown while the main menu is off
        // and not opened from the menu.
        if (!SceneLoader.INSTANCE.MainMenuOn && !menuTutorial) {
            SceneLoader.INSTANCE.tapToPlayLabel.SetActive(true);
            SceneLoader.INSTANCE.tapToPlayLabel.GetComponent<FlashingText>().StartText();
        }
        if (menuTutorial)
            SceneLoader.INSTANCE.OpenMenu();
        // Cleared only after both checks above have read it.
        menuTutorial = false;
        GameManager.INSTANCE.TutorialWindowClosed = true;
        tutorialPopup.SetActive(false);
    }
    #endregion 

    // Leaderboard
    public void OpenLeaderboard() {
        // Opening is not gated by animationStarted, unlike CloseLeaderboard.
        HighscoreTelsanex.INSTANCE.StartLeaderboard();
        pablo.SetActive(false);
        LeaderboardPopupOpen = true;
        SceneLoader.INSTANCE.CloseMenu();
        leaderboardPopup.SetActive(true);
    }
    public void CloseLeaderboard() {
        if (!SceneLoader.INSTANCE.animationStarted) {
            pablo.SetActive(true);
            LeaderboardPopupOpen = false;
            SceneLoader.INSTANCE.OpenMenu();
            leaderboardPopup.SetActive(false);
        }
    }

    #region Username
    public void OpenUserNamePopup() {
        // Hides the whole main-menu parent instead of calling CloseMenu; CloseUserNamePopup
        // reactivates the parent and then calls OpenMenu.
        SceneLoader.INSTANCE.parentMainMenu.SetActive(false);
        userNamePopup.SetActive(true);
        UserNamePopupOpen = true;
    }

    public void CloseUserNamePopup() {
        userNamePopup.SetActive(false);
        SceneLoader.INSTANCE.parentMainMenu.SetActive(true);
        SceneLoader.INSTANCE.OpenMenu();
    }
    public void SetUserNameUnavailable() {
        // Rich-text markup colors the message red, and this class never resets it.
        userNameAvailabilityText.text = "<color=red>Username unavailable</color>";
    }
    public void SetLocalUserNameName(string playerName) {
        localUserNameText.text = playerName;
    }

        #endregion

        #region Info
    public void ShowInfoPopup() {
        pablo.SetActive(false);
        InfoPopupOpen = true;
        SceneLoader.INSTANCE.CloseMenu();
        infoPopup.SetActive(true);
    }

    public void CloseInfoPopup() {
        // Same animation guard as CloseLeaderboard.
        if (!SceneLoader.INSTANCE.animationStarted) {
            pablo.SetActive(true);
            InfoPopupOpen = false;
            SceneLoader.INSTANCE.OpenMenu();
            infoPopup.SetActive(false);
        }
    }
    #endregion

    #region Highscore Label
    // Normale Eier Highscore Labels
    public void SetHighScoreLabels(int eggsHighScore) {
        // Highlighted variant: 12 becomes "Shrunk eggs 12" tinted #43bfbb. SetHighScoreNormalLabel
        // writes the same label uncolored, so whichever runs last decides the look.
        SetEggsHighScoreLabel(eggsHighScore);
    }
    public void SetHighScoreNormalLabel(int eggHighScore) {
        SetEggsHighScoreNormalLabel(eggHighScore);
    }
    #endregion

    #region GameModeLabel
    public void SetCurrentScoreLabels(int eggs, int lostEggs) {
        SetEggsJuggledLabel(eggs);
        SetLostEggsLabel(lostEggs);
    }

    private void SetEggsHighScoreLabel(int numberOfEggs) {
        newEggHighscoreLabel.text = "<color=#43bfbb>Shrunk eggs " + numberOfEggs + "</color>";
    }
    private void SetEggsHighScoreNormalLabel(int numberOfEggs) {
        newEggHighscoreLabel.text = "Shrunk eggs " + numberOfEggs;
    }

    public void SetHighScoreLabel(int highScore) {
        eggHighScoreLabel.text = "Highscore " + highScore;
    }

    private void SetEggsJuggledLabel(int numberOfEggs) {
        eggsJuggledLabel.text = TRADITIONAL_CURRENT_EGGS + numberOfEggs.ToString();
    }

    /// <summary>
    /// Routes by mode: in Traditional, 3 writes "Lost eggs 3" to traditionalLostEggsLabel, in
    /// Gyroscope the same text goes to gyroscopeLostEggsLabel, and other modes write nothing.
    /// </summary>
    public void SetLostEggsLabel(int numberOfLostEggs) {
        switch (GameManager.INSTANCE.GameMode) {
            case GameMode.Traditional:
                traditionalLostEggsLabel.text = TRADITIONAL_LOST_EGGS + numberOfLostEggs.ToString();
                break;
            case GameMode.Gyroscope:
                gyroscopeLostEggsLabel.text = TRADITIONAL_LOST_EGGS + numberOfLostEggs.ToString();
                break;
            default:
                break;
        }
    }
    #endregion
}
