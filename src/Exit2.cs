/*
 * Draws an immediate-mode Exit button that quits the application when clicked.
 */
using UnityEngine;

public class Exit2 : MonoBehaviour
{
    void OnGUI()
    {
        if (GUILayout.Button("Exit"))
        {
            Application.Quit();
        }
    }
}
