/*
 * Turns the touches reported by MouseTouchEmulator into control values in public fields:
 * lookUpdatePosition and lookVector, deltaLookVector, shoot, snipe, reload, moveVector and speed.
 * Each Update walks every touch. A finger whose touch begins on the look field or the shoot button
 * is bound to it and followed until its Ended phase. moveVector comes from the static
 * UIJoystick.CurrentValue, and look sensitivity comes from the saved "Control" value, reread
 * whenever Options raises its update event. FixedUpdate eases the stick texture toward
 * stickUpdatePosition and keeps it within stickPositionLimit pixels of its starting corner.
 */
using UnityEngine;

public class MainGUIController : MonoBehaviour {

	MouseTouchEmulator mouseTouchEmulator;
	public GUITexture joy;
	public GUITexture stick;
	public GUITexture lookField;
	public GUITexture shootButton;
	public GUITexture snipeButton;
    public GUITexture reloadButton;
	
	/// <summary>
	/// This is the Lerp fraction per FixedUpdate: 0 leaves the stick in place and 1 moves it
	/// straight to the target, since Vector2.Lerp clamps it to 0..1.
	/// </summary>
	public float stickReciveSpeed;
	public int stickPositionLimit;
	public Vector3 moveVector;
	public Vector3 lookVector;
	public Vector3 deltaLookVector;
	public bool shoot;
	public bool snipe;
    public bool reload;

    private Vector2 stickPosition;
	private Vector2 stickUpdatePosition;
	private Vector2 stickSmoothPosition; 
	public Vector2 lookUpdatePosition;	
	private int stickFingerId = -1;
	private int lookFingerId = -1;
    private int shootFingerId = -1;
    private int snipeFingerId = -1;
    private int reloadFingerId = -1;
    public float speed;
	private int lookMod;
	
	public float angleLimit;
	private float settingsFloat;

	public void SetSnipe()
	{
		snipe = !snipe;
	}
		
	void Start () 
	{
		stickPosition = new Vector2(stick.pixelInset.x, stick.pixelInset.y);
		stickUpdatePosition = stickPosition;
		mouseTouchEmulator = GameObject.FindGameObjectWithTag("MouseTouchEmulator").GetComponent<MouseTouchEmulator>();
		settingsFloat = 0.5f + PlayerPrefs.GetFloat("Control");
		Options.onUpdateEvent.AddListener(UpdateSettings);
	}

	void OnDestroy ()
	{
		Options.onUpdateEvent.RemoveListener(UpdateSettings);
	}
	
	void Update () 
	{
        // reload is cleared at the start of each Update, so it is true only from the Update in
        // which a touch begins on the reload button until the next one.
        reload = false;
		
		foreach(MouseTouch touch in mouseTouchEmulator.touches)
		{
			// While snipe is on, look deltas are divided by 3: a 30-pixel drag with settingsFloat
			// 1 adds 10 instead of 30.
			if(snipe)
				lookMod = 3;
			else
				lookMod = 1;
			
			if(RectChek(lookField.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
			{
				lookFingerId = touch.fingerId;
			}
			
			if(touch.fingerId == lookFingerId)
			{
				lookUpdatePosition += touch.deltaPosition/lookMod * settingsFloat; //настройка поумолчанию 0,5 + становиться от 0,5 до 1.5
				deltaLookVector = new Vector3(-touch.deltaPosition.x, -touch.deltaPosition.y, 0)/lookMod * settingsFloat;
				if(touch.phase == TouchPhase.Ended)
				{
					lookFingerId = -1;
				}
			}

			// Стрельба держится, пока палец, начавший касание на кнопке, не отпущен
			if(RectChek(shootButton.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
			{
				shootFingerId = touch.fingerId;
			}
			if(touch.fingerId == shootFingerId)
			{
				// shoot stays true across frames while the bound finger is down, and turns false
				// in its Ended phase.
				shoot = touch.phase != TouchPhase.Ended;
				if(touch.phase == TouchPhase.Ended)
				{
					shootFingerId = -1;
				}
			}
			if(RectChek(reloadButton.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
			{
				reload = true;
			}
			if(RectChek(snipeButton.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
			{
				SetSnipe();
			}
        }

		// speed is measured from moveVector before this frame's joystick value is written below,
		// so it trails the joystick by one frame.
		speed = Vector3.Distance(moveVector, Vector3.zero) * joy.GetComponent<GUIButtonsController>().allScale;
		moveVector = UIJoystick.CurrentValue * 30;
		lookVector = new Vector3(lookUpdatePosition.y, lookUpdatePosition.x, 0);
	}
	
	void FixedUpdate()
	{
		stickSmoothPosition = StickPositionLimit(Vector2.Lerp(new Vector2(stick.pixelInset.x, stick.pixelInset.y), stickUpdatePosition, stickReciveSpeed), stickPositionLimit);		
		stick.pixelInset = new Rect(stickSmoothPosition.x, stickSmoothPosition.y, stick.pixelInset.width, stick.pixelInset.height);
	}
	
	bool RectChek(Rect inputRect, Vector2 inputPos) // Проверка попадает ли палец в кнопку
	{
		if(inputPos.x > inputRect.xMin && inputPos.x < inputRect.xMax && inputPos.y > inputRect.yMin && inputPos.y < inputRect.yMax)
		{
			return true;
		}
		return false;
	}
	
	Vector2 StickPositionLimit(Vector2 currentPos, int limit) // Ограничения для позиции стика
	{
		if(Vector2.Distance(stickPosition, currentPos) < limit)
		{
			return currentPos;
		}
		else
		{
			// Example: with a limit of 50, a start of (0,0) and a current position of (60,80), the
			// distance is 100, so the point is scaled back to (30,40).
			Vector2 limitedPos = (currentPos - stickPosition)/Vector2.Distance(stickPosition, currentPos) * limit + stickPosition;
			return limitedPos;
		}	
	}
	
	public void UpdateSettings()
	{
		settingsFloat = 0.5f + PlayerPrefs.GetFloat("Control");
	}
}
