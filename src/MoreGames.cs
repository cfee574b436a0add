/*
 * Opens an external store page in the system browser or store app when called.
 */
using UnityEngine;

public class MoreGames : MonoBehaviour
{
    public void OpenMoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=LorraFen");
    }
}
