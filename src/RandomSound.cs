using UnityEngine;

//Скрипт воспроизведения случайного звука из массива (для смерти зомби)
public class RandomSound : MonoBehaviour {

	//Массив звуков
	public AudioClip[] sounds;
	//Вспомагательные переменные для определени звукаа
	private static int lastNum = -1;
	private int currentNum;
	//Максимальное количество звуков
	private int maxSounds;

	void Start () {
		maxSounds = sounds.Length;
		// Rerolls so the same clip does not play twice in a row when there are at least two clips.
		do{
			currentNum = Random.Range(0,maxSounds);
		}while (maxSounds > 1 && currentNum.Equals(lastNum));//Проверяем, не последний ли звук было воспроизведен

		lastNum = currentNum;
		audio.PlayOneShot(sounds[currentNum]);
	}
}
