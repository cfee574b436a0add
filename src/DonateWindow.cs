/*
 * Runs a menu panel whose touchable textures each play a click sound when a touch begins inside
 * them. Only the resume texture changes anything else: it sets the main menu controller's state to
 * "main". Touches come from a MouseTouchEmulator found by tag in Start.
 */
using UnityEngine;

public class DonateWindow : MonoBehaviour {
	public GUITexture noAds;
	public GUITexture donate2;
	public GUITexture donate5;
	public GUITexture donate10;
	public GUITexture resume;
	private AudioSource _audio;
	public AudioClip click;
	private MouseTouchEmulator emulator;
	private MainMenuController menuController;
	private Fade fade;

	// Use this for initialization
	void Start () {
		// All four lookups use tags, so an object with each tag must already be in the scene when
		// Start runs.
		emulator = GameObject.FindGameObjectWithTag ("MouseTouchEmulator").GetComponent<MouseTouchEmulator> ();
		menuController = GameObject.FindGameObjectWithTag ("MainMenuController").GetComponent<MainMenuController>();
		fade = GameObject.FindGameObjectWithTag ("Fade").GetComponent<Fade> ();
		_audio = GameObject.FindGameObjectWithTag ("Audio").GetComponent<AudioSource> ();

	}
	
	// Update is called once per frame
	void Update () {
		// Every emulated touch is tested against every texture, so one touch over overlapping
		// textures triggers each of them.
		foreach (MouseTouch touch in emulator.touches) {


			// Hits use the texture's pixelInset as the screen rectangle, so the test follows the
			// inset only and ignores the transform.
			if (RectChek(noAds.GetComponent<GUITexture>().pixelInset, touch.position)){

				if(touch.phase == TouchPhase.Began){
					_audio.PlayOneShot(click);
				}

			}
			if (RectChek(donate2.GetComponent<GUITexture>().pixelInset, touch.position)){
				
				if(touch.phase == TouchPhase.Began){
					_audio.PlayOneShot(click);
				}
				
			}
			if (RectChek(donate5.GetComponent<GUITexture>().pixelInset, touch.position)){
				
				if(touch.phase == TouchPhase.Began){
					_audio.PlayOneShot(click);
				}
				
			}
			if (RectChek(donate10.GetComponent<GUITexture>().pixelInset, touch.position)){
				
				if(touch.phase == TouchPhase.Began){
					_audio.PlayOneShot(click);
				}
				
			}

			if (RectChek(resume.GetComponent<GUITexture>().pixelInset, touch.position)){
				
				if(touch.phase == TouchPhase.Began) {
					// This is the only branch that changes state, so the panel is left only
					// through resume.
					menuController.menuState = "main";
					_audio.PlayOneShot(click);
				}
			}

			}
	}

	private bool RectChek(Rect inputRect, Vector2 inputPos)
	{
		// Bounds are exclusive: for xMin 10 and xMax 110, x of 10 or 110 misses and only 10 < x <
		// 110 hits.
		if (inputPos.x > inputRect.xMin && inputPos.x < inputRect.xMax && inputPos.y > inputRect.yMin && inputPos.y < inputRect.yMax)
			return true;
		return false;
	}
}
