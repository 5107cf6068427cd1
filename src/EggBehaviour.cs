using UnityEngine;

public class EggBehaviour : MonoBehaviour
{
    // The eggs in play.
    public static int EggNumber { get; set; }

    [Header("Egg")]
    public GameObject explosionPrefab;
    public GameObject tutorialObject;

    private void Awake() {
        EggNumber++;
    }

    public void DestroyTutorialObject() {
        if (tutorialObject != null)
            Destroy(tutorialObject);
    }

    /// <summary>
    /// The egg shrinks away: it goes as in Utils.DestroyEgg, but leaves no explosion.
    /// </summary>
    public void ShrinkEffect() {
        EggNumber--;
        DestroyTutorialObject();
        Destroy(gameObject);
    }
}
