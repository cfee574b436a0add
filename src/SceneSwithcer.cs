/*
 * Loads the mainMenu scene as soon as this object starts.
 */
using UnityEngine;

//Переключение сцен
public class SceneSwithcer : MonoBehaviour {


	void Start () {
		Application.LoadLevel("mainMenu");
	}
}
