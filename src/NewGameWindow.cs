/*
 * Confirmation window for starting over, shown by MainMenuController in its "new" state. Yes
 * clears the saved level, resets the charge counters and the ended flag, and hands level "1" to
 * Fade. No sets the main menu back to "main", which hides this window.
 */
using UnityEngine;

public class NewGameWindow : MonoBehaviour {
	
	public GUITexture noButton;
	public GUITexture yesButton;
		
	private AudioSource _audio;
	public AudioClip click;
	
	private MouseTouchEmulator emulator;
	private MainMenuController menuController;
	private Fade fade;
		
	void Start () 
	{
		emulator = GameObject.FindGameObjectWithTag("MouseTouchEmulator").GetComponent<MouseTouchEmulator>();
		// The object tagged MainMenuController must carry a MainMenuController component for the
		// No button to work.
		menuController = GameObject.FindGameObjectWithTag("MainMenuController").GetComponent<MainMenuController>();
		fade = GameObject.FindGameObjectWithTag("Fade").GetComponent<Fade>();
		_audio = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSource>();
	}
	
	void Update () 
	{
		foreach(MouseTouch touch in emulator.touches)
		{
			if(RectChek(yesButton.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
			{
				// Deleting SavedLevel makes both main menus treat progress as absent.
				PlayerPrefs.DeleteKey("SavedLevel");
                // These are the same starting values the main menu writes when New Game is pressed
                // with no save.
                PlayerPrefs.SetInt("CurrentCharges", 30);
                PlayerPrefs.SetInt("MaxCharges", 0);
				PlayerPrefs.SetString("IsEnded","False");			
				fade.levelName = "1";
				fade.mode = false;
				_audio.PlayOneShot(click);
			}
			
			if(RectChek(noButton.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
			{
				menuController.menuState = "main";
				_audio.PlayOneShot(click);
			}
		}
	}
	
	bool RectChek(Rect inputRect, Vector2 inputPos) // Проверка попадает ли палец в кнопку
	{
		if(inputPos.x > inputRect.xMin && inputPos.x < inputRect.xMax && inputPos.y > inputRect.yMin && inputPos.y < inputRect.yMax)
		{
			return true;
		}
		return false;
	}
}
