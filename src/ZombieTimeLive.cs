/*
 * After timeToLive seconds, hides the first child and sinks the object at 0.1 units per second,
 * destroying it six seconds later.
 */
using UnityEngine;

public class ZombieTimeLive : MonoBehaviour {

	public float timeToLive;
	private float _time;
	private Vector3 down;
	
	void Update () {
		_time += Time.deltaTime;
		if (_time > timeToLive) {
			transform.GetChild(0).gameObject.SetActive(false);
			down = Vector3.down;
			if(_time > timeToLive+6){
				Destroy(gameObject);
			}
		}
		transform.Translate(down*Time.deltaTime*0.1f);
	}
}
