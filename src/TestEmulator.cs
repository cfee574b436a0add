/*
 * Debug display: each GUI pass prints every field of every touch reported by the
 * MouseTouchEmulator on the same object.
 */
using UnityEngine;

//Тест для эмулятора, вывод на экран тачей
public class TestEmulator : MonoBehaviour {

	private MouseTouchEmulator mouseTouchEmulator;

	// Use this for initialization
	void Start () {
		mouseTouchEmulator = GetComponent<MouseTouchEmulator>();
	}
	
	void OnGUI(){
		// In the editor this is one touch built from the mouse; on devices there is one per real
		// touch.
		foreach(MouseTouch touch in mouseTouchEmulator.touches){
			GUILayout.Label(touch.deltaPosition.ToString());
			GUILayout.Label(touch.deltaTime.ToString());
			GUILayout.Label(touch.fingerId.ToString());
			GUILayout.Label(touch.phase.ToString());
			GUILayout.Label(touch.position.ToString());
			GUILayout.Label(touch.tapCount.ToString());
			GUILayout.Label (touch.isMouse.ToString());
		}
	}
}
