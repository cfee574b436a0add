/*
 * Shows a banner three seconds after start and hides it by playing the same clip backward;
 * Instance holds the first one created.
 */
using UnityEngine;
using System.Collections;

//Скрипт для показа баннера
public class BanerController : MonoBehaviour {

	public static BanerController Instance { get; private set; }

	void Awake() {
		if (Instance == null)
			Instance = this;
	}

	public void Show()
	{
		animation ["baner"].speed = 1;
		animation.Play ("baner");
	}

	public void Hide()
	{
		animation ["baner"].speed = -1;
		// Reverse play must start from the clip's end; from time zero it would finish at once.
		animation ["baner"].time = animation ["baner"].length;
		animation.Play ("baner");
	}

	public void OnDown()
	{
		Application.OpenURL("https://twitter.com/example_dev");
	}

	public IEnumerator ShowBanner(float time)
	{
		yield return new WaitForSeconds (time);
		Show ();
	}

	void Start () {
		StartCoroutine (ShowBanner (3f));
	}
}
