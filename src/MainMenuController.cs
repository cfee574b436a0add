/*
 * Runs the main menu as a string state machine held in menuState. In "main" it hides every popup
 * and handles taps on the four menu buttons; in "exit", "new", "options" or "save" it shows the
 * matching window, whose own script sets menuState back to "main". A tap counts only in its Began
 * phase and only inside a button's pixelInset. Continue and New Game branch on whether the saved
 * "SavedLevel" string is empty. They start a level by setting levelName and mode on Fade. Opening
 * options first copies the saved settings into the options window's sliders and check marks.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {
	
	public GUITexture newGameField;
	public GUITexture continueField;
	public GUITexture optionsField;
	public GUITexture exitField;

	public GameObject exitWindow;
	public GameObject optionsWindow;
	public GameObject saveWindow;
	public GameObject newGameWindow;

	public string menuState = "main";
	/// <summary>
	/// menuButtonState is updated only at the end of a "main" frame. After menuState returns to
	/// "main" from a popup, it still holds the popup's state, so the menu buttons ignore touches
	/// for that first frame.
	/// </summary>
	private string menuButtonState = string.Empty;

	private MouseTouchEmulator emulator;

	private Fade fade;

	private AudioSource _audio;
	public AudioClip click;
	// Use this for initialization
	void Start () {
		emulator = GameObject.FindGameObjectWithTag("MouseTouchEmulator").GetComponent<MouseTouchEmulator>();
		fade = GameObject.FindGameObjectWithTag("Fade").GetComponent<Fade>();
		_audio = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		switch (menuState) 
		{
			case "exit":
				exitWindow.SetActive(true);
				break;
			case "new":
				newGameWindow.SetActive(true);
				break;
			case "options":
				optionsWindow.SetActive(true);
				break;
			case "save":
				saveWindow.SetActive(true);
				break;
			case "main":
				exitWindow.SetActive(false); optionsWindow.SetActive(false); saveWindow.SetActive(false); newGameWindow.SetActive(false);
				foreach(MouseTouch touch in emulator.touches)
				{
					if(menuButtonState == "main")
					{
						if(RectChek(continueField.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
						{
							// PlayerPrefs.GetString returns an empty string for a missing key, so
							// with no saved level Continue opens the save window instead of
							// loading.
							if(PlayerPrefs.GetString("SavedLevel") == string.Empty) menuState = "save";
							else
							{
								fade.levelName = PlayerPrefs.GetString("SavedLevel");
								// The menu hands a level to Fade by setting levelName and then
								// setting mode to false.
								fade.mode = false;
							}
							_audio.PlayOneShot(click);
						}
						
						if(RectChek(exitField.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
						{
							menuState = "exit";
							_audio.PlayOneShot(click);
						}
					
						if(RectChek(newGameField.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
						{
							// With saved progress, New Game asks for confirmation in the new-game
							// window; without it, the charge counters are reset and level "1"
							// starts at once.
							if(PlayerPrefs.GetString("SavedLevel") != string.Empty)
							{
								menuState = "new";
							}
							else
							{
                                PlayerPrefs.SetInt("CurrentCharges", 30);
                                PlayerPrefs.SetInt("MaxCharges", 0);
                                fade.levelName = "1";
								fade.mode = false;
							}
							_audio.PlayOneShot(click);
						}
						
						if(RectChek(optionsField.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
						{
                            // Example: with Screen.height 1080, _posX is about 219.4, so a saved
                            // value of 0.75 puts the handle at 219.4 * 2 * 0.75 - 219.4 ≈ 109.7.
                            // This inverts the value mapping in OptionsController.SliderPosLimit.
                            float _posX = Screen.height / 4.923077f;
                            //set volume and control sliders
                            optionsWindow.GetComponent<OptionsController>().controlSliderGUI.posX = _posX * 2 * PlayerPrefs.GetFloat("Control") - _posX;
                            optionsWindow.GetComponent<OptionsController>().volumeSliderGUI.posX = _posX * 2 * PlayerPrefs.GetFloat("Volume") - _posX;
                            
                            //enable sound
                            optionsWindow.GetComponent<OptionsController>().enableSoundField.gameObject.transform.GetChild(0).GetComponent<GUITexture>().enabled =
                            (PlayerPrefs.GetString("Sound").Equals("True")) ? true: false;
                            
                            //set alternative control
                            optionsWindow.GetComponent<OptionsController>().alternativeField.gameObject.transform.GetChild(0).GetComponent<GUITexture>().enabled =
                            (PlayerPrefs.GetString("Alternative").Equals("True"))? true : false;
                            
                            //set classic control
                            optionsWindow.GetComponent<OptionsController>().classicField.gameObject.transform.GetChild(0).GetComponent<GUITexture>().enabled =
                            (PlayerPrefs.GetString("Classic").Equals("True"))? true : false;

                            // The first child texture of each field is its check mark, shown when
                            // the saved string is exactly "True", which is the form
                            // OptionsController writes with bool.ToString.
                            menuState = "options";
                            // menuButtonState is set here as well as after the loop, so the
                            // remaining touches of this frame fail the "main" check.
                            menuButtonState = menuState;
                            _audio.PlayOneShot(click);
						}
					}
				}
				menuButtonState = menuState;
				break;
		}
	}
	
	/// <summary>
	/// The comparisons are strict, so a touch lying exactly on an edge of the rect is a miss.
	/// </summary>
	bool RectChek(Rect inputRect, Vector2 inputPos) // Проверка попадает ли палец в кнопку
	{
		if(inputPos.x > inputRect.xMin && inputPos.x < inputRect.xMax && inputPos.y > inputRect.yMin && inputPos.y < inputRect.yMax)
		{
			return true;
		}
		return false;
	}
}
