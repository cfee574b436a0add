using UnityEngine;

//Звуки для оружия
public class SoundsController : MonoBehaviour {
	
	public AudioClip shoot; //Выстрел
	public AudioClip reload; //Перезарядка
	
	public bool reloadSoundIsPlaying; //Проигрывается ли звук перезарядки
	
	private float soundTimer; //Вспомогательная переменная для отсчёта затяжки в звуке перезарядки
	
	//Выстрел
	public void ShootSound(){
		audio.pitch = Random.Range (0.98f, 1.02f);
		audio.PlayOneShot (shoot);
	}
	
	//Перезарядка
	public void ReloadSound(){
		audio.pitch = 1;
		// The reload clip starts 0.35 s late, and the flag blocks retriggering for 3 s while
		// RechargeGun calls this every frame.
		if(!reloadSoundIsPlaying && !audio.isPlaying){
			audio.clip = reload;
			audio.PlayDelayed (0.35f);
			soundTimer = Time.deltaTime;
			reloadSoundIsPlaying = true;
		}
	}
	
	void Update () {
		//Подсчёт времени после начала перезарядки
		if (reloadSoundIsPlaying) {
			soundTimer += Time.deltaTime;
		} else {
			soundTimer = 0;
		}

		//Остановка звука перезарядки
		if (soundTimer > 3) {
			reloadSoundIsPlaying = false;
		}
	}
}
