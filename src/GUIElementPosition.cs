/*
 * When enabled, moves the object to classicPos if the "Classic" preference is exactly "True", and
 * to alternativePos otherwise, including when the key is unset.
 */
using UnityEngine;

public class GUIElementPosition : MonoBehaviour
{
    public Vector3 classicPos;
    public Vector3 alternativePos;

    private void OnEnable()
    {
        string classic = PlayerPrefs.GetString("Classic");
        Debug.Log(classic);
        if (classic == "True")
        {
            base.transform.position = this.classicPos;
            return;
        }
        base.transform.position = this.alternativePos;
    }
}
