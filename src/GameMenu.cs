/*
 * Toggles a pause menu with the Escape or Menu key, freezes game time while it is open, and
 * announces each change through the open and close events.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class GameMenu : MonoBehaviour
{
    public static GameMenu Instance;
    private bool open = false;
    public UnityEvent onOpen = new UnityEvent();
    public UnityEvent onClose = new UnityEvent();

    private void Awake()
    {
        if (!Instance)
            Instance = this;
    }

    private void OnDestroy()
    {
        // Clears the shared instance when any GameMenu is destroyed, including one that was never
        // registered.
        if (Instance)
            Instance = null;
    }

    private void Update()
    {
       if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu))
        {
            SwitchMenu();
        }
    }
    public void SwitchMenu()
    {
        open = !open;
        if (open)
        {
            // A time scale of 0 halts time-scaled work such as physics and WaitForSeconds while
            // the menu is shown.
            Time.timeScale = 0;
            onOpen.Invoke();
        }
        else
        {
            Time.timeScale = 1;
            onClose.Invoke();
        }
    }
}
