/*
 * When the player touches the box while below 100 HP, adds addHP capped at 100 (90 + 20 gives
 * 100), plays the pickup sound on the gun's audio and destroys the box; at full HP the box stays.
 */
using UnityEngine;

public class MedicalBox : MonoBehaviour {

	public AudioClip medSound;
	//Количество хп которое добавит
	public int addHP;

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
		int _hp = other.gameObject.GetComponent<CharacterMainCotroll>().playerHP;
		//Если количество хп меньше 100, то добавляем
		if(_hp < 100){
			int hp = _hp + addHP;
			if (hp < 100){
			other.gameObject.GetComponent<CharacterMainCotroll>().playerHP += addHP;
			}
			else{
				other.gameObject.GetComponent<CharacterMainCotroll>().playerHP = 100;
			}
			GameObject.FindGameObjectWithTag("GunSounds").audio.PlayOneShot(medSound);
			Destroy(this.gameObject);
		}
	}
  }
}
