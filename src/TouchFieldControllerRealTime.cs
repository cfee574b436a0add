/*
 * Uses the same layout rules as TouchFieldController, but recomputes them every Update, so the
 * rect follows changes to the fields and to the screen size. The anchor picked by the first true
 * state flag still stays fixed once found.
 */
using UnityEngine;

public class TouchFieldControllerRealTime : MonoBehaviour {

	public float posX;
	public float posY;
	
	public float screenScaleX;
	public float screenScaleY;
	
	public int scaleX;
	public int scaleY;
	
	public bool[] state = new bool[5];
	private int currentState = -1;

	void Update () 
	{
		
		for(int i = 0; i < state.Length; i++)
		{
			if(state[i] == true && currentState == -1)
			{
				currentState = i;
			}
		}
		
		switch (currentState) 
		{
			case 0:
				guiTexture.pixelInset = new Rect(posX - scaleX/2, posY - scaleY/2, scaleX + Screen.width * screenScaleX, scaleY + Screen.height * screenScaleY);
				break;
			case 1:
				// In cases 1 and 2 the fixed-size part is centred posY pixels below the top edge
				// and the screen-scaled part extends downward from it. This mirrors case 0, where
				// that part is centred posY above the bottom and grows upward.
				guiTexture.pixelInset = new Rect(posX - scaleX, Screen.height - (posY + scaleY/2 + Screen.height * screenScaleY), scaleX + Screen.width * screenScaleX, scaleY + Screen.height * screenScaleY);
				break;
			case 2:
				guiTexture.pixelInset = new Rect(Screen.width - (posX + scaleX/2 + Screen.width * screenScaleX), Screen.height - (posY + scaleY/2 + Screen.height * screenScaleY), scaleX + Screen.width * screenScaleX, scaleY + Screen.height * screenScaleY);
				break;
			case 3:
				guiTexture.pixelInset = new Rect(Screen.width - (posX + scaleX/2 + Screen.width * screenScaleX), posY - scaleY/2, scaleX + Screen.width * screenScaleX, scaleY + Screen.height * screenScaleY);
				break;
			case 4:
				guiTexture.pixelInset = new Rect(Screen.width/2 - (posX + scaleX/2 + Screen.width * screenScaleX), Screen.height/2 + posY - scaleY/2, scaleX + Screen.width * screenScaleX, scaleY + Screen.height * screenScaleY);
				break;
		}
	}
}
