/*
 * When the player enters the trigger, stores magazine and reserve ammo plus levelName in
 * PlayerPrefs and saves them, then hands levelName to the Fade object with its mode set false.
 * ShootController.Start reads the ammo back.
 */
using UnityEngine;

public class SwitchLevel : MonoBehaviour {
	
	private Fade fade;
	public string levelName;
	private ShootController shootControl;

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			fade = GameObject.FindGameObjectWithTag("Fade").GetComponent<Fade>();
			shootControl = GameObject.FindGameObjectWithTag("Gun").GetComponent<ShootController>();
			PlayerPrefs.SetInt("CurrentCharges", shootControl.currenChargeCount);
			PlayerPrefs.SetInt("MaxCharges", shootControl.maxCharges);
			PlayerPrefs.SetString ("SavedLevel", levelName);
			PlayerPrefs.Save();
			fade.levelName = levelName;
			fade.mode = false;
		}
	}
}
