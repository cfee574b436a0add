using UnityEngine;

//Скрипт для подсчёта FPS
public class FPS : MonoBehaviour {

	public float time;
	private float currentTime;
	private float GUITime;
	private int index;

	void OnGUI(){
	//Пересчет FPS через заданный интервал
		currentTime += Time.deltaTime;
		++index;
		if (currentTime > time) {
			// Average FPS over the interval: 60 calls in 0.5 s give 120. OnGUI can run several
			// times a frame, which inflates the count.
			GUITime = Mathf.Floor (1/(currentTime/index));
			currentTime = 0;
			index = 0;
		}
		//Вывод на экран
		GUILayout.Label (GUITime.ToString());
	}
}
