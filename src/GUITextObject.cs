/*
 * Anchors a GUIText to the screen centre or a corner every frame and scales its font with screen
 * height.
 */
using UnityEngine;

public class GUITextObject : MonoBehaviour
{
    public int fontSize;
    public bool center;
    public bool leftDown;
    public bool leftUp;
    public bool rightUp;
    public bool rightDown;
    public float posX;
    public float posY;
    public float relativePosX;
    public float relativePosY;
    private Vector2 pos;

    private void Update()
    {
        // The anchor flags are checked in order and the first true one wins; with none set, pos
        // keeps its last value, zero at first. Top and right anchors add the offset to the screen
        // edge, so negative offsets move inward.
        if (this.center)
        {
            this.pos = new Vector2(Screen.width / 2 + this.posX + Screen.width * this.relativePosX, Screen.height / 2 + this.posY + Screen.height * this.relativePosY);
        }
        else if (this.leftDown)
        {
            this.pos = new Vector2(this.posX + Screen.width * this.relativePosX, this.posY + Screen.height * this.relativePosY);
        }
        else if (this.leftUp)
        {
            this.pos = new Vector2(this.posX + Screen.width * this.relativePosX, Screen.height + (this.posY + Screen.height * this.relativePosY));
        }
        else if (this.rightUp)
        {
            this.pos = new Vector2(Screen.width + (this.posX + Screen.width * this.relativePosX), Screen.height + (this.posY + Screen.height * this.relativePosY));
        }
        else if (this.rightDown)
        {
            this.pos = new Vector2(Screen.width + (this.posX + Screen.width * this.relativePosX), this.posY + Screen.height * this.relativePosY);
        }
        base.guiText.pixelOffset = this.pos;
        // Integer division: fontSize 16 gives 320/16 = 20, and a 640 px screen yields 32. fontSize
        // must be between 1 and 320, or the divisor becomes zero and the division throws.
        base.guiText.fontSize = Mathf.FloorToInt(Screen.height / (320 / this.fontSize));
    }

    public void SetText(string text)
    {
        base.guiText.text = text;
    }
}
