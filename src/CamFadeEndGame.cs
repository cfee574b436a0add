/*
 * Play looks up the DeadScreen-tagged object and shows its dead screen.
 */
using UnityEngine;

public class CamFadeEndGame : MonoBehaviour {

	public void Play(){
		GameObject.FindGameObjectWithTag ("DeadScreen").GetComponent<DeadScreenController> ().ShowDeadScreen ();
	}
}
