using UnityEngine;

//Экран смерти
public class DeadScreenController : MonoBehaviour {

	//Окно с мозгами и кнопками воскрешения и выхода в меню
	public GameObject deadScreen;

	public void ShowDeadScreen(){
		deadScreen.SetActive(true);
	}
}
