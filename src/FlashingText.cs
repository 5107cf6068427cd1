using UnityEngine.UI;
using UnityEngine;

public class FlashingText : MonoBehaviour
{
    [Header("Flashing")]
    public float flashInterval = 0.5f;
    private Text flashingText;
    private float flashStartTime;

    public void StartText() {
        flashingText = GetComponent<Text>();
        flashStartTime = Time.time;
    }

    void Update() {
        // The text is shown and hidden in turn, a flash interval each.
        if (flashingText != null)
            flashingText.enabled = (int)((Time.time - flashStartTime) / flashInterval) % 2 == 0;
    }
}
