/*
 * Each frame copies text into the attached GUIText and offsets it by posX and posY from one of
 * five reference points, chosen by state.
 */
using UnityEngine;

public class TextController : MonoBehaviour 
{

	public string text;
	public int posX;
	public int posY;
	public bool[] state = new bool[5];
	private int currentState = -1;
	
	void Update () 
	{
		guiText.text = text;
		
		for(int i = 0; i < state.Length; i++)
		{
			// The first true flag fixes currentState for good; with no true flag the offset is
			// left as it is.
			if(state[i] == true && currentState == -1)
			{
				currentState = i;
			}
		}
		switch (currentState) 
		{
			case 0:
				guiText.pixelOffset = new Vector2(posX, posY);
				break;
			case 1:
				guiText.pixelOffset = new Vector2(posX, Screen.height - posY);
				break;
			case 2:
				guiText.pixelOffset = new Vector2(Screen.width - posX, Screen.height - posY);
				break;
			case 3:
				guiText.pixelOffset = new Vector2(Screen.width - posX, posY);
				break;
			case 4:
				guiText.pixelOffset = new Vector2(Screen.width / 2 - posX, Screen.height / 2 - posY);
				break;
		}
	}
}
