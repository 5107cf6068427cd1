using UnityEngine;

public class PlayerTelsanex : MonoBehaviour
{
    public static PlayerTelsanex INSTANCE = null;

    private const string STARTED_KEY = "Started";
    public bool FirstStart { get; private set; }

    private void Awake() {
        INSTANCE = Utils.TakeInstance(INSTANCE, this);
        // Only the game's very first start finds no key.
        FirstStart = !PlayerPrefs.HasKey(STARTED_KEY);
        PlayerPrefs.SetInt(STARTED_KEY, 1);
    }
}
