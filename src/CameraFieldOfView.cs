using UnityEngine;

//Скрипт для увеличения поля зрения при зажатии джойстика
public class CameraFieldOfView : MonoBehaviour {

	void Update () {
		// Copies the parent camera's FOV each frame so the overlay camera zooms along with it.
		camera.fieldOfView = transform.parent.camera.fieldOfView;
	}
}
