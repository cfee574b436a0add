/*
 * Notice shown by MainMenuController in its "save" state when Continue finds no saved level. A tap
 * beginning on OK plays the click and sets the menu back to "main", which hides this window again.
 */
using UnityEngine;

public class SaveWindow : MonoBehaviour {

	public GUITexture okButton;

	private AudioSource _audio;
	public AudioClip click;
	
	private MouseTouchEmulator emulator;
	private MainMenuController menuController;
	
	void Start () 
	{
		emulator = GameObject.FindGameObjectWithTag("MouseTouchEmulator").GetComponent<MouseTouchEmulator>();
		menuController = GameObject.FindGameObjectWithTag("MainMenuController").GetComponent<MainMenuController>();
		_audio = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSource>();
	}
	
	void Update () 
	{
		// Any of the emulator's touches can press the button, but only in its Began phase.
		foreach(MouseTouch touch in emulator.touches)
		{
			if(RectChek(okButton.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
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
