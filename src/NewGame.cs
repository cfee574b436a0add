/*
 * Starts a fresh run by resetting the stored ammo counters and loading scene "1"; CheckGame always
 * reports a new game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class NewGame : MonoBehaviour
{
    public UnityEvent onGameExist = new UnityEvent();
    public UnityEvent onNewGame = new UnityEvent();
    public void CheckGame()
    {
        onNewGame.Invoke();
    }

    public void StartNewGame()
    {
        PlayerPrefs.SetInt("CurrentCharges", 30);
        PlayerPrefs.SetInt("MaxCharges", 0);
        SceneManager.LoadScene("1");
    }
}
