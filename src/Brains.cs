/*
 * Shows the player's stored brain count in a UI text and keeps a static instance, so other scripts
 * can refresh the display after spending brains.
 */
using UnityEngine;
using UnityEngine.UI;

public class Brains : MonoBehaviour
{
    public static Brains Instance;
    public Text text;
    private void Awake()
    {
        if (!Instance)
            Instance = this;
    }

    private void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    void Start()
    {
        UpdateInfo();
    }

    public void UpdateInfo()
    {
        this.text.text = "BRAINS: " + PlayerPrefs.GetInt("brains", 5);
    }
}
