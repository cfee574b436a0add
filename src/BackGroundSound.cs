/*
 * Plays this object's AudioSource 1.2 seconds after the scene starts.
 */
using UnityEngine;

public class BackGroundSound : MonoBehaviour {

	void Start () {
		audio.PlayDelayed (1.2f);
	}
}
