/*
 * Shows or hides mainMenu after a delay. OpenMenu and CloseMenu record the wanted state and the
 * time, and Update applies that state once animationTime has passed, so mainMenu lags behind
 * MainMenuOn. Start opens the menu.
 */
using UnityEngine;

public class SceneLoader : MonoBehaviour
{
    public static SceneLoader INSTANCE = null;

    [Header("Menu")]
    public GameObject parentMainMenu;
    public GameObject mainMenu;
    public GameObject tapToPlayLabel;
    public float animationTime = 0.5f;
    [HideInInspector]
    public bool animationStarted = false;
    private float animationStartTime;
    public bool MainMenuOn { get; private set; }

    private void Awake() {
        INSTANCE = Utils.TakeInstance(INSTANCE, this);
    }

    void Start() {
        OpenMenu();
    }

    void Update() {
        // The menu is shown or hidden once its animation has run.
        if (animationStarted && Time.time - animationStartTime >= animationTime) {
            animationStarted = false;
            mainMenu.SetActive(MainMenuOn);
        }
    }

    public void OpenMenu() {
        StartMenuAnimation(true);
    }

    public void CloseMenu() {
        StartMenuAnimation(false);
    }

    private void StartMenuAnimation(bool mainMenuOn) {
        // A call during a running animation restarts the timer, and the last call's state wins.
        MainMenuOn = mainMenuOn;
        animationStarted = true;
        animationStartTime = Time.time;
    }
}
