/*
 * Draws one damage texture with a random size, position and rotation in OnGUI, fades it out, and
 * destroys its game object once timeLive seconds of repaints have passed.
 */
using UnityEngine;

public class PlayerDamageTextureController : MonoBehaviour 
{
	public Texture tex;
	public float scaleX;
	public float scaleY;
	private float scale;
	
	public float randScale;
	public float randPosX;
	public float randPosY;
	public float randRotation;
	private float GUIRotation;
	private Vector2 GUIPos;
	private Rect textureRect;
	
	public float timeLive;
	private float _time;
	private float fadeIn;

	void Start () 
	{
		scale = Random.Range(1, randScale);
		
		// The rect is centred on a point shifted from the screen centre by up to randPosX of the
		// width and randPosY of the height. Example: width 1000, scaleX 100 and scale 1 give a
		// rect 200 pixels wide, starting 100 pixels left of that point.
		GUIPos = new Vector2(Screen.width/2 + Random.Range(-Screen.width * randPosX, Screen.width * randPosX) - scaleX * Screen.width * 0.002f * scale / 2,
	                          Screen.height/2 + Random.Range(-Screen.height * randPosY, Screen.height * randPosY) - scaleY * Screen.height * 0.002f * scale / 2);
		
		GUIRotation = Random.Range(-randRotation, randRotation);
		
		textureRect = new Rect(GUIPos.x, GUIPos.y, scaleX * Screen.width * 0.002f * scale , scaleY * Screen.height * 0.002f * scale);
	}
	
	void OnGUI()
	{
		// OnGUI runs for several events a frame; the timer counts the one repaint.
		if (Event.current.type == EventType.Repaint)
			_time += Time.deltaTime;
		
		// Alpha falls linearly to 0 at timeLive. With timeLive 10 it starts at 10 * 0.1 = 1; a
		// larger timeLive starts it above 1.
		fadeIn =  (timeLive - _time) * (timeLive/100);

		if (_time > timeLive)
		{
			Destroy(gameObject);
		}
		
		GUIUtility.RotateAroundPivot(GUIRotation, GUIPos);
		GUI.color = new Color (1, 1, 1, fadeIn);
		GUI.DrawTexture(textureRect, tex);
	}
	
}
