/*
 * Logs the Ended screen once; the IsEnded preference blocks later logs.
 */
using UnityEngine;

public class EndScene : MonoBehaviour {

	void Start(){
		if (GoogleAnalytics.instance && !PlayerPrefs.GetString ("IsEnded").Equals ("True")) {
			GoogleAnalytics.instance.LogScreen ("Ended");
			PlayerPrefs.SetString("IsEnded", "True");
		}
	}
}
