/*
 * Runs the options window in the "mainMenu" scene and in other scenes. It has two horizontal
 * sliders, for control sensitivity and volume, and three check fields, each toggled by showing or
 * hiding its child texture. A slider handle is dragged by the finger whose touch began on it.
 * SliderPosLimit turns the handle's posX into a 0..1 currentValue. Apply writes the sliders and
 * check marks to PlayerPrefs, saves, asks LoadSettings to reapply them and returns the scene's
 * menu to "main"; Cancel only returns to the menu without writing anything.
 */
using UnityEngine;

public class OptionsController : MonoBehaviour {

	public GUITexture controlSliderPoint;
	public GUITexture volumeSliderPoint;
	public GUITexture alternativeField;
	public GUITexture classicField;
    public GUITexture enableSoundField;
	public GUITexture applyField;
	public GUITexture cancelField;

	private AudioSource _audio;
	public AudioClip click;

	private MouseTouchEmulator emulator;

	private string menuController;

	public GUITextureObject controlSliderGUI;
	public GUITextureObject volumeSliderGUI;

	private bool controlSliderIsActive;
	private bool volumeSliderIsActive;

	/// <summary>
	/// After a drag ends the finger id is reset to 0; only the IsActive flags decide whether a
	/// finger is bound.
	/// </summary>
	private int volumeFingerID;
	private int controlFingerID;

	private LoadSettings settings;
	private MainGUIController GUIController;


	void Start () 
	{

		emulator = GameObject.FindGameObjectWithTag("MouseTouchEmulator").GetComponent<MouseTouchEmulator>();
		// A drag starts only on a touch that begins on a slider's handle.
		controlSliderIsActive = false;
		volumeSliderIsActive = false;
		_audio = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSource>();
		settings = GameObject.FindGameObjectWithTag("Settings").GetComponent<LoadSettings>();
	}
	
	void Update () 
	{
		// The handles and their values follow posX, which the menus set from the saved values.
		SliderPosLimit(controlSliderGUI, 0);
		SliderPosLimit(volumeSliderGUI, 0);
		foreach(MouseTouch touch in emulator.touches)
		{
			if(RectChek(applyField.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
			{
				// The stored values are currentValue, in the range 0..1. MainGUIController turns
				// Control into a look multiplier of 0.5 to 1.5, and the main menu turns both back
				// into handle positions when it reopens this window.
				PlayerPrefs.SetFloat("Control", controlSliderGUI.currentValue);
				PlayerPrefs.SetFloat("Volume", volumeSliderGUI.currentValue);

                PlayerPrefs.SetString("Sound",
                enableSoundField.gameObject.transform.GetChild(0).GetComponent<GUITexture>().enabled.ToString());
                
                PlayerPrefs.SetString("Alternative", alternativeField.gameObject.transform.GetChild(0).GetComponent<GUITexture>().enabled.ToString());
				PlayerPrefs.SetString("Classic", classicField.gameObject.transform.GetChild(0).GetComponent<GUITexture>().enabled.ToString());
				
				PlayerPrefs.Save();
				
				settings.UpdateSettings();

				// The owner of the window depends on the scene. In "mainMenu" the object tagged
				// MainMenuController carries a MainMenuController; elsewhere the same tag must
				// carry a GameMenuController.
				if(Application.loadedLevelName == "mainMenu")
				{
					GameObject.FindGameObjectWithTag("MainMenuController").GetComponent<MainMenuController>().menuState = "main";
				}
				else
				{
					GameObject.FindGameObjectWithTag("MainMenuController").GetComponent<GameMenuController>().menuState = "main";
				}

				_audio.PlayOneShot(click);
			}
			

			if(RectChek(cancelField.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
			{
				if(Application.loadedLevelName == "mainMenu")
				{
					GameObject.FindGameObjectWithTag("MainMenuController").GetComponent<MainMenuController>().menuState = "main";
				}
				else
				{
                    GameObject.FindGameObjectWithTag("MainMenuController").GetComponent<GameMenuController>().menuState = "main";
				}

				_audio.PlayOneShot(click);
			}
			
			if(RectChek(alternativeField.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
			{
				alternativeField.gameObject.transform.GetChild(0).GetComponent<GUITexture>().enabled = !alternativeField.gameObject.transform.GetChild(0).GetComponent<GUITexture>().enabled;
				// Classic is written as the inverse of alternative's new state, so after a tap on
				// either field exactly one of the two is checked.
				classicField.gameObject.transform.GetChild(0).GetComponent<GUITexture>().enabled = !alternativeField.gameObject.transform.GetChild(0).GetComponent<GUITexture>().enabled;
				_audio.PlayOneShot(click);
			}
			
			if(RectChek(classicField.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
			{
				classicField.gameObject.transform.GetChild(0).GetComponent<GUITexture>().enabled = !classicField.gameObject.transform.GetChild(0).GetComponent<GUITexture>().enabled;
				alternativeField.gameObject.transform.GetChild(0).GetComponent<GUITexture>().enabled = !classicField.gameObject.transform.GetChild(0).GetComponent<GUITexture>().enabled;
				_audio.PlayOneShot(click);
			}
			
			if(RectChek(enableSoundField.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
			{
                enableSoundField.gameObject.transform.GetChild(0).GetComponent<GUITexture>().enabled = 
                    !enableSoundField.gameObject.transform.GetChild(0).GetComponent<GUITexture>().enabled;
                _audio.PlayOneShot(click);
			}

			// Only a touch that begins on the handle's rect starts a drag; after that the finger
			// keeps moving the handle even after it leaves the rect.
			if(RectChek(controlSliderPoint.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
			{
				controlSliderIsActive = true;
				controlFingerID = touch.fingerId;
				_audio.PlayOneShot(click);
			}
			if(controlSliderIsActive && controlFingerID == touch.fingerId)
			{
				// Only the horizontal part of the drag moves the handle.
				SliderPosLimit(controlSliderGUI, touch.deltaPosition.x);
				if (touch.phase == TouchPhase.Ended) 
				{
					controlSliderIsActive = false;
					controlFingerID = 0;
				}
			}
			
			if(RectChek(volumeSliderPoint.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
			{
				volumeSliderIsActive = true;
				volumeFingerID = touch.fingerId;
				_audio.PlayOneShot(click);
			}
			if(volumeSliderIsActive && volumeFingerID == touch.fingerId)
			{
				SliderPosLimit(volumeSliderGUI, touch.deltaPosition.x);
				if (touch.phase == TouchPhase.Ended) 
				{
					volumeSliderIsActive = false;
					volumeFingerID = 0;
				}
			}
		}
	}
	
	void SliderPosLimit(GUITextureObject GUIObject, float deltaPos)
	{
		// posX is clamped to plus or minus _posX, which scales with the screen height.
		float _posX = Screen.height / 4.923077f;
		
		// The value is read from posX before this call's delta is applied, so a drag reaches
		// currentValue one frame later, through Update's zero-delta calls. Example: with _posX
		// 200, a posX of -200 gives 0, 0 gives 0.5 and 200 gives 1.
		GUIObject.currentValue = (GUIObject.posX + _posX) /(_posX * 2);
	
		GUIObject.posX += deltaPos;
		
		if(GUIObject.posX < -_posX)
			GUIObject.posX = -_posX;
		else if (GUIObject.posX > _posX)
			GUIObject.posX = _posX;
		
		GUIObject.UpdateGUI();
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
