using UnityEngine;

//Затемнение экрана при смене сцены
public class Fade : MonoBehaviour {

	public string levelName;
	//true - осветление в начале сцены, false - затемнение и загрузка levelName
	public bool mode = true;

	private float alpha = 1;
	private float lastTime;

	void Start () {
		guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		lastTime = Time.realtimeSinceStartup;
	}

	void Update () {
		// Runs on real time: the pause menu stops time before it fades out to the main menu.
		float delta = Time.realtimeSinceStartup - lastTime;
		lastTime = Time.realtimeSinceStartup;
		if (mode) {
			alpha = Mathf.Clamp01(alpha - delta);
		} else {
			alpha += delta;
			if (alpha >= 1) {
				Time.timeScale = 1;
				Application.LoadLevel(levelName);
			}
		}
		guiTexture.color = new Color(0, 0, 0, Mathf.Clamp01(alpha));
	}
}
