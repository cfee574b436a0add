/*
 * Applies the saved sound settings to every AudioSource in the scene: at start, and again whenever
 * Options raises its update event, which is unsubscribed on destroy. An empty Sound preference
 * marks a first run, so defaults are written first.
 */
using UnityEngine;

//Загружаем настройки
public class LoadSettings : MonoBehaviour {

	void Start () {
		Options.onUpdateEvent.AddListener(UpdateSettings);
		//Если настроек не обнаружено, то задаём базовые
		if(PlayerPrefs.GetString("Sound").Equals(string.Empty)){
			PlayerPrefs.SetFloat("Control",0.5f);
			PlayerPrefs.SetFloat("Volume",0.5f);
			PlayerPrefs.SetString("Sound","True");
			PlayerPrefs.SetString("Alternative","False");
			PlayerPrefs.SetString("Classic","True");
			UpdateSettings();
		}
		// With sound off each source is muted; otherwise each takes the saved Volume, 0.5 by
		// default.
		AudioSource[] audios = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		//Присваиваем звуку настройки по громкости
		foreach (AudioSource _audio in audios) {
			if(PlayerPrefs.GetString("Sound").Equals("True"))
					_audio.volume = PlayerPrefs.GetFloat("Volume");
			else
					_audio.volume = 0;
		}
	}

	void OnDestroy () {
		Options.onUpdateEvent.RemoveListener(UpdateSettings);
	}

	//Рефреш настроек по громкости
	public void UpdateSettings(){
		AudioSource[] audios = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		//Присваиваем звуку настройки по громкости
		foreach (AudioSource _audio in audios) {
			if(PlayerPrefs.GetString("Sound").Equals("True"))
						_audio.volume = PlayerPrefs.GetFloat("Volume");
			else
						_audio.volume = 0;
		}
	}
}
