using UnityEngine;

//Ящик с патронами
public class AmmoBox : MonoBehaviour {

	public AudioClip ammoSound;
	//Сколько патрон добавит
	public int addAmmo;
	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			ShootController gun = other.gameObject.GetComponentInChildren<ShootController>();
			//Если количество патрон меньше 260 (в рюкзаке) то добавляем
			if(gun.maxCharges < 260){
				int ammo = gun.maxCharges + addAmmo;
				if(ammo < 260){
					gun.maxCharges += addAmmo;
				}
				else{
					gun.maxCharges = 260;
				}
				GameObject.FindGameObjectWithTag("GunSounds").audio.PlayOneShot(ammoSound);
				Destroy(this.gameObject);
			}
		}
	}
}
