/*
 * Destroys its object once it has existed longer than timeToLive seconds.
 */
using UnityEngine;

public class TimeLive : MonoBehaviour {

	public float timeToLive;
	private float _time;
	
	void Update () {
		_time += Time.deltaTime;
		if (_time > timeToLive) {
			Destroy (gameObject);
		}
	}
}
