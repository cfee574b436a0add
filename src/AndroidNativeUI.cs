using UnityEngine;

//This is the script to disable soft buttons
public class AndroidNativeUI : MonoBehaviour
{
	public delegate void RunPtr ();
	
	//These are the flags for the UI Visibility
	//They need to be hexadecimal so we can do the bit arithmetic
	private const int SYSTEM_UI_FLAG_HIDE_NAVIGATION = 0x00000002;
	private const int SYSTEM_UI_FLAG_LAYOUT_STABLE = 0x00000100;
	private const int SYSTEM_UI_FLAG_LAYOUT_HIDE_NAVIGATION = 0x00000200;
	private const int SYSTEM_UI_FLAG_LAYOUT_FULLSCREEN = 0x00000400;
	private const int SYSTEM_UI_FLAG_IMMERSIVE = 0x00000800;
	private const int SYSTEM_UI_FLAG_IMMERSIVE_STICKY = 0x00001000;
	private const int SYSTEM_UI_FLAG_FULLSCREEN = 0x00000004;

	static private AndroidJavaObject activityInstance;
	static private AndroidJavaObject windowInstance;
	static private AndroidJavaObject viewInstance;
	
	/// <summary>
	/// Sets immersive-sticky full screen so the navigation bar stays hidden after a swipe. It does
	/// nothing until DisableNavigationUI has cached the decor view.
	/// </summary>
	public static void Run(){
		if (viewInstance != null)
		{       
			//The second parameter for SystemUiVisibility is the bit aritmetic
			//of all the flags disabled to be passed to the function
			viewInstance.Call("setSystemUiVisibility",
					SYSTEM_UI_FLAG_FULLSCREEN
					| SYSTEM_UI_FLAG_LAYOUT_HIDE_NAVIGATION 
					| SYSTEM_UI_FLAG_LAYOUT_FULLSCREEN 
					| SYSTEM_UI_FLAG_HIDE_NAVIGATION 
					| SYSTEM_UI_FLAG_LAYOUT_STABLE 
					| SYSTEM_UI_FLAG_IMMERSIVE_STICKY
				);
		}
	}
	

	public static void DisableNavigationUI ()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				activityInstance = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
				windowInstance = activityInstance.Call<AndroidJavaObject> ("getWindow");
				viewInstance = windowInstance.Call<AndroidJavaObject> ("getDecorView");

				// Perform operations of the main UI thread
				// In this case toggle the status bar
				AndroidJavaRunnable toggleStatus = new AndroidJavaRunnable (new RunPtr (Run).Invoke);
				// Android only lets the UI thread change view visibility, hence runOnUiThread.
				activityInstance.Call ("runOnUiThread", toggleStatus);
			}
		}
	}
	
	void Start ()
	{
		Run ();
		DisableNavigationUI ();
	}

	/// <summary>
	/// Android resets the flags when the app leaves the foreground, so they are set again on
	/// resume.
	/// </summary>
	void OnApplicationPause (bool pauseStatus)
	{
		if (!pauseStatus)
		{
			DisableNavigationUI ();
		}
	}
}
