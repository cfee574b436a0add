/*
 * Plays a rewarded video ad through Unity Ads with game time paused, and sets Time.timeScale back
 * to 1 when the ad reports a result. Start stores this component in m_mono so the static methods
 * can run the waiting coroutine on it, which means ShowAd needs Start to have run first.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;


public class ADsController : MonoBehaviour {
	
	public static bool firstShow {get; private set; }
	public static bool isInit {get; private set; }


	const float maxADInitTime = 20f;
	public static int rndAd = 0;
	public static MonoBehaviour m_mono;
	
	public static void ShowNonSkipAd(ShowOptions options)
	{
		
		m_mono.StartCoroutine(ShowNonSkipAdProcess(options));
	}
	
	public static IEnumerator ShowNonSkipAdProcess(ShowOptions options)
	{
		var startTime = Time.realtimeSinceStartup;
		// Polls once per frame while the ad is not ready, for at most 10 seconds of real time,
		// then calls Show whether or not it became ready.
		while (!Advertisement.IsReady() && (Time.realtimeSinceStartup - startTime) < 10f)
			yield return null;
		Advertisement.Show("rewardedVideo", options);
	}
	
	public void Start()
	{
		m_mono = this;
		DontDestroyOnLoad(gameObject);
		Advertisement.Initialize("YOUR_GAME_ID", false); 
		Application.LoadLevel("mainMenu");
	}
	
	public static void ShowAd()
	{
		
		
		ShowOptions options = new ShowOptions();
		
		options.resultCallback += OnAdShowed;
		
		Time.timeScale = 0;
		ShowNonSkipAd(options);
		
	}
	public static void ShowAd(System.Action<ShowResult> action)
	{

		
		ShowOptions options = new ShowOptions();

		// The caller's action is added before OnAdShowed, so it runs first.
		options.resultCallback += action;

		options.resultCallback += OnAdShowed;

		Time.timeScale = 0;
		
		ShowNonSkipAd(options);
		
		
	}

	public static void OnAdShowed(ShowResult result){
		Time.timeScale = 1;
	}
	
	
}
