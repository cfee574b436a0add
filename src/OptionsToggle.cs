/*
 * Loads a boolean option, stored as the string "True", into the attached Toggle on enable and
 * saves it back on disable.
 */
using UnityEngine;

public class OptionsToggle : MonoBehaviour
{
    public string optionKey;
    /// <summary>
    /// When set, the toggle shows the opposite of the stored value, and saving flips it back.
    /// </summary>
    public bool invert;
    public void OnEnable()
    {      
            GetComponent<UnityEngine.UI.Toggle>().isOn = (invert ? PlayerPrefs.GetString(optionKey) != "True" : PlayerPrefs.GetString(optionKey) == "True");          
    }

    public void OnDisable()
    {
        bool result = invert ? !GetComponent<UnityEngine.UI.Toggle>().isOn : GetComponent<UnityEngine.UI.Toggle>().isOn;
        PlayerPrefs.SetString(optionKey, result.ToString());
    }
}
