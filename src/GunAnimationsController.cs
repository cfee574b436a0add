/*
 * Drives the gun mesh's sway and reload animations from the GUI controller's state.
 * ShootController calls ReloadBegan and ReloadEnd, and the two flags make each act once per reload
 * cycle; Update skips sway while a reload is flagged or its end clips play.
 */
using UnityEngine;

public class GunAnimationsController : MonoBehaviour {

	private MainGUIController mainGUIController;
	public Animation gun;

	private bool isPlayngBegin; //Проигрывается ли анимация перезарядки винтовки
	private bool isPlayngEnd; //Проигрывается ли анимация перезарядки винтовки

	void Start () {
		mainGUIController = GameObject.FindGameObjectWithTag ("MainGUIController").GetComponent<MainGUIController> ();
	}

	//Начало анимации перезаряда
	public void ReloadBegan(){
		// The flag stops Reload from restarting on every frame, since RechargeGun keeps calling
		// this until the reload finishes.
		if (!animation.IsPlaying ("GunReloadBegan") && isPlayngBegin == false) {
			gun.animation.Play ("Reload");
			isPlayngBegin = true;
			isPlayngEnd = false;
		}
	}

	//Конец анимации перезаряда
	public void ReloadEnd(){
		if (isPlayngEnd == false) {
			isPlayngBegin = false;
			isPlayngEnd = true;
		}
	}

	//Перемещение винтовки
	void Update () {
		if(!animation.IsPlaying ("GunReloadEnd")
		   && isPlayngBegin == false
		   && !animation.IsPlaying("ReloadEnd")
		   ){ //проверка если игрок не перезаряжается
			if(mainGUIController.speed > 0.1f){
				if(!mainGUIController.snipe){
				// Sway playback speed scales with move speed, e.g. speed 50 gives 50 * 0.02 = 1.0.
				animation["GunForward"].speed = mainGUIController.speed * 0.02f;
				animation.CrossFade("GunForward", 0);
				}
				else{
					animation["GunForwardSnipe"].speed = mainGUIController.speed * 0.02f;
					animation.CrossFade("GunForwardSnipe", 0);
				}
			}
			else{
				animation.CrossFade("GunIdle");
			}
		}
	}
}
