using UnityEngine;

//Класс для добаавления особый возможностей сенсора Input.touch
public class MouseTouch{
	//Смещение
	public Vector2 deltaPosition;
	//Количество времени, которое прошло с предыдущего кадра.
	public float deltaTime;
	//id тача
	public int fingerId;
	//фаза тача (начало нажатия, смещения и т.д)
	public TouchPhase phase;
	//позиция тача
	public Vector2 position;
	//количество кликов в определённом промежутке времени
	public int tapCount;
	//является ли тач эмулированном мышью
	public bool isMouse;
}

//Скрипт для эмулятора, который имитирует сенсорный интерфейс (при запуске в редакторе)
public class MouseTouchEmulator : MonoBehaviour {

	//Клавиша мыши
	public int mouseKey;

	//Позиция
	private Vector2 mousePos;

	//Предыдущая позиция
	private Vector2 mouseLatePos;

	//Смещение
	private Vector2 mouseDeltaPos;

	//Время передвижения мыши
	private float mouseTimer;

	//Вспомогательная переменная для расчёта времени передвижения мыши
	private float mouseTimerOut;

	//Для расчёта двойного тапа - время с нажатия
	private float tapTimer;

	//Счётчик тапов
	private int taps;

	private bool mouseDown;
	private bool mouseHit;
	private bool mouseUp;

	//Обновление статуса кнопок мыши
	void Update () {
		mouseDown = Input.GetMouseButton (mouseKey);
		mouseHit = Input.GetMouseButtonDown (mouseKey);
		mouseUp = Input.GetMouseButtonUp (mouseKey);

		// The time since the last mouse movement or click, reported as deltaTime.
		mouseTimer += Time.deltaTime;
		tapTimer += Time.deltaTime;

		if (mouseDown) {
			mousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			mouseDeltaPos = mousePos - mouseLatePos;
		} else {
			mousePos = Vector2.zero;
			mouseDeltaPos = Vector2.zero;
		}

		// Stored every frame, so the first held frame measures the delta from the last frame's
		// pointer position.
		mouseLatePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

		if (mouseDeltaPos != Vector2.zero || mouseUp || mouseHit) {
			mouseTimerOut = mouseTimer;
			mouseTimer = 0;
		}

		//Обновление таймера двойных тапов
		if (mouseHit && tapTimer < 0.4f) {
			taps++;
		} 

		if (mouseDown) {
			// After a 0.4 s gap the count starts again at 1. tapTimer resets while the button is
			// held.
			if (tapTimer > 0.4f) {
				taps = 1;
			} 
			tapTimer = 0;
		}
	}



//=========Присваивание данных==========

	float deltaTime{get {return mouseTimerOut;}}
	
	Vector2 deltaPosition{get {return mouseDeltaPos;}}
	
	int fingerId{get {return 0;}}
	
	/// <summary>
	/// No button state maps to Canceled instead of no touch, so the editor always reports one
	/// touch.
	/// </summary>
	TouchPhase phase {
		get{
			if(!mouseDown && !mouseHit && !mouseUp){
				return TouchPhase.Canceled;
			}
			if(mouseDown && !mouseHit && !mouseUp){
				if(mouseDeltaPos != Vector2.zero)
					return TouchPhase.Moved;
				else
					return TouchPhase.Stationary;
			}
			if(mouseDown && mouseHit && !mouseUp){
				return TouchPhase.Began;
			}
			return TouchPhase.Ended;
		}
	}

	Vector2 position {get {return mousePos;}}
	
	int tapCount {get {return taps;}}

	//Вывод тачей со всеми имеющимися параметрами
	public MouseTouch[] touches{
			get{
			// The editor always returns exactly one mouse touch with fingerId 0. On a device, real
			// touches are copied, and with no touches the array is empty.
			if(Application.isEditor){
					MouseTouch singleMouseTouchClass = new MouseTouch();
					MouseTouch[] mts = new MouseTouch[1];
					singleMouseTouchClass.deltaPosition = deltaPosition;
					singleMouseTouchClass.deltaTime = deltaTime;
					singleMouseTouchClass.fingerId = fingerId;
					singleMouseTouchClass.phase = phase;
					singleMouseTouchClass.position = position;
					singleMouseTouchClass.tapCount = tapCount;
					singleMouseTouchClass.isMouse = true;
					mts[0] = singleMouseTouchClass;
				return mts;
			}
			else{
					MouseTouch[] mts = new MouseTouch[Input.touchCount];
					for (int i = 0; i < Input.touchCount; i++) {
						MouseTouch singleTouchClass = new MouseTouch();
						singleTouchClass.deltaPosition = Input.touches[i].deltaPosition;
						singleTouchClass.deltaTime = Input.touches[i].deltaTime;
						singleTouchClass.fingerId = Input.touches[i].fingerId;
						singleTouchClass.phase = Input.touches[i].phase;
						singleTouchClass.position = Input.touches[i].position;
						singleTouchClass.tapCount = Input.touches[i].tapCount;
						singleTouchClass.isMouse = false;
						mts[i] = singleTouchClass;
					}
					return mts;
			}
			}
	}
}
