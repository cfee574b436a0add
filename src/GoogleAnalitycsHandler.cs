/*
 * On start, logs the loaded scene's name as an analytics screen view.
 */
using UnityEngine;

//Отправка аналитики
public class GoogleAnalitycsHandler : MonoBehaviour {

	void Start () {
		GoogleAnalytics.instance.LogScreen (Application.loadedLevelName);
	}
}
