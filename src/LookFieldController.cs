/*
 * Turns drag deltas on a look area into look values for MainGUIController, scaled down while
 * sniping and by screen density.
 */
using UnityEngine;

using UnityEngine.EventSystems;

public class LookFieldController : MonoBehaviour, IDragHandler, IEndDragHandler  {

	public MainGUIController controller;

	private Vector2 currentLook;

	public void OnDrag (PointerEventData eventData){	
		float sensScale = 1f;
		if (controller.snipe == true) {

			sensScale = 0.3f;

		}
			
	


		currentLook.x += eventData.delta.x * sensScale;
		
		currentLook.y += eventData.delta.y * sensScale;


		float scale = Screen.height;
		if (Screen.dpi != 0) {
		
			// With dpi 160 the scale is 800, so an 8 pixel drag gives 8 / 800 * 450 = 4.5, negated
			// to -4.5.
			scale = Screen.dpi * 5;
		}
		
		controller.deltaLookVector = -(eventData.delta / scale) * 450 * sensScale;
			
		controller.lookUpdatePosition = currentLook / scale * 450;


	}

	public void OnEndDrag (PointerEventData eventData){

		// Clearing the delta on drag end keeps the last value from being applied after the finger
		// lifts.
		controller.deltaLookVector = Vector2.zero;

	}
}
