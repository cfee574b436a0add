/*
 * Virtual joystick driven by UI pointer events. Presses and drags add to a target position for
 * joyBody, and release resets it. Each Update clamps the target to maxJoyPos from the start
 * position, eases the body toward it and publishes the result in the static CurrentValue. Two
 * buttons add a fixed forward or backward step through the static joyButtonsValue. Start calls
 * Init, which must run before Update uses rectTransform.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIJoystick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler {

	public static Vector3 CurrentValue{get; private set;}

	public static float joyButtonsValue = 0;

	public float maxJoyPos;
	public float joySmooth;

	private Vector3 initPosition;
	private Vector3 targetPosition;

	public GameObject joyBody;

	private RectTransform rectTransform;

	public void Init()
	{
		rectTransform = joyBody.GetComponent<RectTransform>();
		
		initPosition = rectTransform.localPosition;
		targetPosition = initPosition;
	}

	public void OnPointerDown(PointerEventData eventData)
	{ 
		targetPosition += new Vector3(eventData.delta.x, eventData.delta.y, 0);
	}

	public void OnDrag(PointerEventData eventData)
	{
		// Drag deltas are scaled by 295 / Screen.height, so equal shares of screen height move the
		// target equally at any resolution; the press delta above is added unscaled.
		targetPosition += new Vector3(eventData.delta.x, eventData.delta.y, 0) * (295f / Screen.height);
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		targetPosition = initPosition;
	}
	
	public void OnJoyButtonDown(bool down)
	{
		// A button press toggles: from 0 it sets -0.5 or +0.5 depending on down, and from any
		// nonzero value it sets 0. Releasing either button also clears it.
		if(joyButtonsValue == 0)
		{
			if(down)
			{
				joyButtonsValue = -0.5f;
			}
			else
			{
				joyButtonsValue = 0.5f;
			}
		}
		else
		{
			joyButtonsValue = 0;
		}
	}
	
	public void OnJoyButtonUp(bool down)
	{
		joyButtonsValue = 0;
	}

	void UpdateTransform()
	{
		Vector3 needPos = targetPosition;
		float distance = Vector3.Distance(initPosition, needPos);
		
		Vector3 direction = targetPosition - initPosition;
		direction.Normalize();
		
		if(distance > maxJoyPos)
		{
			distance = maxJoyPos;
			needPos = initPosition + direction * maxJoyPos;
		} 
		else 
		{
			needPos = initPosition + direction * distance;
		}

		rectTransform.localPosition = Vector3.Lerp(rectTransform.localPosition, needPos, joySmooth * Time.deltaTime);
		
		// Screen y maps to world z; length is distance/maxJoyPos, 0..1, independent of the
		// smoothing. The joy buttons add their forward or back step.
		CurrentValue = new Vector3(direction.x, 0, direction.y) * (distance/maxJoyPos) + new Vector3(0, 0, joyButtonsValue);
	}
	
	void Start()
	{
		Init();
	}

	void Update()
	{
		UpdateTransform();
	}	
}
