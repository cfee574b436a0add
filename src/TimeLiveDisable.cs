/*
 * Deactivates its object after timeToLive seconds and resets the timer, so reactivation restarts
 * the count.
 */
using UnityEngine;

public class TimeLiveDisable : MonoBehaviour {

	public float timeToLive;
	private float _time;
	
	void Update () {
		_time += Time.deltaTime;
		if (_time > timeToLive) {
			gameObject.SetActive(false);
			_time = 0;
		}
	}
}
