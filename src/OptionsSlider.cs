/*
 * Copies a float PlayerPrefs entry into the attached Slider on enable and writes the slider's
 * value back on disable.
 */
using UnityEngine;

public class OptionsSlider : MonoBehaviour
{
    public string optionKey;

    public void OnEnable()
    {
        GetComponent<UnityEngine.UI.Slider>().value = PlayerPrefs.GetFloat(optionKey);
    }

    public void OnDisable()
    {
        PlayerPrefs.SetFloat(optionKey, GetComponent<UnityEngine.UI.Slider>().value);
    }
}
