using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager INSTANCE = null;

    // The scene's settings, set on the object as the inspector sets them.
    public GameMode GameMode { get; set; }
    public bool PlayTutorial { get; set; }
    public bool TutorialWindowClosed { get; set; }

    private void Awake() {
        INSTANCE = Utils.TakeInstance(INSTANCE, this);
    }
}
