/*
 * Draws an Exit button each GUI pass; pressing it quits the application.
 */
using UnityEngine;

public class Exit : MonoBehaviour {

	void OnGUI(){
		if (GUILayout.Button ("Exit")) {
			Application.Quit();
		}
	}
}
