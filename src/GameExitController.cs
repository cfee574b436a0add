/*
 * Handles the confirm-exit window of the pause menu by testing every touch reported by
 * MouseTouchEmulator against the yes and no fields each frame. Yes hands the "mainMenu" scene name
 * to the Fade component and sets its mode to false. No returns GameMenuController to its "main"
 * state.
 */
using UnityEngine;

public class GameExitController : MonoBehaviour
{
    public GUITexture yesField;
    public GUITexture noField;
    private MouseTouchEmulator emulator;
    private GameMenuController menuController;
    private Fade fade;

    private void Start()
    {
        // The three objects are looked up by tag once, and Update needs all of them to exist.
        this.emulator = GameObject.FindGameObjectWithTag("MouseTouchEmulator").GetComponent<MouseTouchEmulator>();
        this.menuController = GameObject.FindGameObjectWithTag("MainMenuController").GetComponent<GameMenuController>();
        this.fade = GameObject.FindGameObjectWithTag("Fade").GetComponent<Fade>();
    }

    private void Update()
    {
        foreach (MouseTouch touch in this.emulator.touches)
        {
            if (this.RectChek(this.yesField.guiTexture.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
            {
                this.fade.levelName = "mainMenu";
                this.fade.mode = false;
            }
            if (this.RectChek(this.noField.guiTexture.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
            {
                // "main" is the pause menu's idle state: it closes this window and shows the buttons.
                this.menuController.menuState = "main";
            }
        }
    }

    private bool RectChek(Rect inputRect, Vector2 inputPos)
    {
        // Strict comparisons: a touch exactly on an edge misses.
        return inputPos.x > inputRect.xMin && inputPos.x < inputRect.xMax && inputPos.y > inputRect.yMin && inputPos.y < inputRect.yMax;
    }
}
