/*
 * When the player enters this trigger, saves magazine and reserve ammo plus levelName to
 * PlayerPrefs, then gives levelName to the Fade object and sets its mode false; ShootController
 * reads that ammo back when it starts.
 */
using UnityEngine;

public class EndLevel : MonoBehaviour {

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
