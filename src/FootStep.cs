/*
 * Plays the step clip with a random pitch between 0.8 and 1.05.
 */
using UnityEngine;

//Шаги
public class FootStep : MonoBehaviour {

	public AudioClip step;

	public void StepSound(){
		audio.pitch = Random.Range(0.8f,1.05f);
		audio.PlayOneShot (step);
	}
}
