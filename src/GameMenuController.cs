/*
 * Runs the in-game pause menu as a small string state machine driven by touches from
 * MouseTouchEmulator. Escape or the Menu key toggles the menu, the ad banner and the main GUI.
 * While the menu is open, the current menuState decides each frame what happens: "main" shows and
 * hit-tests the buttons, "option" and "mainMenu" open their windows, and "resume" closes the menu.
 * Other windows such as GameExitController write menuState from outside to move between these
 * states.
 */
using System;
using UnityEngine;

public class GameMenuController : MonoBehaviour
{
    public GameObject gameMenu;
    public GameObject mainGUI;
    public GameObject optionWindow;
    public GameObject exitWindow;
    public GUITexture resumeButtonField;
    public GUITexture optionsButtonField;
    public GUITexture mainMenuButtonField;
    private AudioSource _audio;
    public AudioClip click;
    private MouseTouchEmulator emulator;
    /// <summary>
    /// Read by the switch as "main", "option", "mainMenu" or "resume"; any other value, such as an
    /// empty string, matches no case and leaves the menu as it is.
    /// </summary>
    public string menuState;
    private AdmobCreator banner;
    /// <summary>
    /// True while the pause menu is open.
    /// </summary>
    private bool menu;

    private void Start()
    {
        this.emulator = GameObject.FindGameObjectWithTag("MouseTouchEmulator").GetComponent<MouseTouchEmulator>();
        this._audio = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSource>();
        this.banner = GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobCreator>();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu))
        {
            // menu still holds the old state here: opening (false) creates the banner and passes
            // false to SetGUIEnable, while closing deletes it and passes true.
            if (this.menu)
            {
                this.banner.DeleteBanner();
            }
            else
            {
                this.banner.CreateBanner();
            }
            NewGUIController.Instance.SetGUIEnable(this.menu);
            this.menu = !this.menu;
            this.menuState = "main";
            // Time is frozen on every press, but when the press closes the menu the else branch
            // below sets timeScale back to 1 in the same frame.
            Time.timeScale = 0f;
            this._audio.PlayOneShot(this.click);
        }
        if (this.menu)
        {
            this.gameMenu.SetActive(true);
            this.mainGUI.SetActive(false);
            // The switch runs once per touch, so a frame with no touches in the list makes no
            // state change or window switch.
            foreach (MouseTouch touch in this.emulator.touches)
            {
                switch (this.menuState)
                {
                    case "resume":
                        NewGUIController.Instance.SetGUIEnable(this.menu);
                        this.menu = !this.menu;
                        this.gameMenu.SetActive(false);
                        this.mainGUI.SetActive(true);
                        // Closing from the menu re-reads settings and forces the three buttons to
                        // lay out again, so a classic-mode change made in options shows at once.
                        MainGUIController mainGUIController = GameObject.FindGameObjectWithTag("MainGUIController").GetComponent<MainGUIController>();
                        mainGUIController.UpdateSettings();
                        mainGUIController.shootButton.GetComponent<GUIButton>().UpdateGUI();
                        mainGUIController.reloadButton.GetComponent<GUIButton>().UpdateGUI();
                        mainGUIController.snipeButton.GetComponent<GUIButton>().UpdateGUI();
                        Time.timeScale = 1f;
                        break;
                    case "option":
                        this.optionWindow.SetActive(true);
                        this.resumeButtonField.gameObject.SetActive(false);
                        this.optionsButtonField.gameObject.SetActive(false);
                        this.mainMenuButtonField.gameObject.SetActive(false);
                        break;
                    case "mainMenu":
                        this.exitWindow.SetActive(true);
                        this.resumeButtonField.gameObject.SetActive(false);
                        this.optionsButtonField.gameObject.SetActive(false);
                        this.mainMenuButtonField.gameObject.SetActive(false);
                        break;
                    case "main":
                        if (this.RectChek(this.resumeButtonField.guiTexture.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
                        {
                            this.menuState = "resume";
                            this.banner.DeleteBanner();
                            this._audio.PlayOneShot(this.click);
                        }
                        if (this.RectChek(this.optionsButtonField.guiTexture.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
                        {
                            this.resumeButtonField.gameObject.SetActive(false);
                            this.optionsButtonField.gameObject.SetActive(false);
                            this.mainMenuButtonField.gameObject.SetActive(false);
                            // Maps a stored 0..1 value to a slider offset of -range..+range; on a
                            // 640 px screen range is 130, so 0.5 gives 0 and 1 gives 130.
                            float sliderRange = Screen.height / 4.923077f;
                            this.optionWindow.GetComponent<OptionsController>().controlSliderGUI.posX = sliderRange * 2f * PlayerPrefs.GetFloat("Control") - sliderRange;
                            this.optionWindow.GetComponent<OptionsController>().volumeSliderGUI.posX = sliderRange * 2f * PlayerPrefs.GetFloat("Volume") - sliderRange;
                            // Each checkbox's first child texture is shown only when the
                            // preference is the string "True".
                            this.optionWindow.GetComponent<OptionsController>().enableSoundField.gameObject.transform.GetChild(0).GetComponent<GUITexture>().enabled = PlayerPrefs.GetString("Sound").Equals("True");
                            this.optionWindow.GetComponent<OptionsController>().alternativeField.gameObject.transform.GetChild(0).GetComponent<GUITexture>().enabled = PlayerPrefs.GetString("Alternative").Equals("True");
                            this.optionWindow.GetComponent<OptionsController>().classicField.gameObject.transform.GetChild(0).GetComponent<GUITexture>().enabled = PlayerPrefs.GetString("Classic").Equals("True");
                            this.menuState = "option";
                            this._audio.PlayOneShot(this.click);
                        }
                        if (this.RectChek(this.mainMenuButtonField.guiTexture.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
                        {
                            this.menuState = "mainMenu";
                            this._audio.PlayOneShot(this.click);
                        }
                        // Runs after the hit tests on every "main" pass, so the windows stay
                        // hidden and the buttons visible until a later frame handles the new
                        // state.
                        this.optionWindow.SetActive(false);
                        this.exitWindow.SetActive(false);
                        this.resumeButtonField.gameObject.SetActive(true);
                        this.optionsButtonField.gameObject.SetActive(true);
                        this.mainMenuButtonField.gameObject.SetActive(true);
                        break;
                }
            }
        }
        else
        {
            // Menu closed: keep the main GUI shown and time running every frame.
            this.mainGUI.SetActive(true);
            this.gameMenu.SetActive(false);
            Time.timeScale = 1f;
        }
    }

    private bool RectChek(Rect inputRect, Vector2 inputPos)
    {
        return inputPos.x > inputRect.xMin && inputPos.x < inputRect.xMax && inputPos.y > inputRect.yMin && inputPos.y < inputRect.yMax;
    }
}
