/*
 * Places and sizes a GUITexture relative to the screen centre or one of its corners. Start lays it
 * out once, and UpdateGUI repeats the identical calculation so other code can refresh it after the
 * screen or settings change. Both the size and the anchor point come from fixed pixel values plus
 * fractions of the screen dimensions, and the result is written to pixelInset.
 */
using UnityEngine;

public class GUITextureObject : MonoBehaviour
{
    public bool center;
    public bool leftDown;
    public bool leftUp;
    public bool rightUp;
    public bool rightDown;
    public float posX;
    public float posY;
    public float relativePosX;
    public float relativePosY;
    public float scaleX;
    public float scaleY;
    public float relativeScaleX;
    public float relativeScaleY;
    private Vector2 pos;
    private Vector2 scale;
    public float currentValue;

    /// <summary>
    /// Anchor flags are checked in the order centre, left-down, left-up, right-up, right-down, and
    /// only the first true one is used; with none set, pos and scale keep their previous values,
    /// zero at first, giving an empty rectangle.
    /// </summary>
    private void Start()
    {
        if (this.center)
        {
            // Width and height both grow with Screen.height only, so the texture's aspect ratio
            // does not change with the screen's width.
            this.scale = new Vector2(this.scaleX + Screen.height * this.relativeScaleX, this.scaleY + Screen.height * this.relativeScaleY);
            // Subtracting half the size makes the anchor point the texture's centre: on 800x480
            // with a 100x100 size and zero offsets, pos is (350,190).
            this.pos = new Vector2(Screen.width / 2 + this.posX + Screen.height * this.relativePosX, Screen.height / 2 + this.posY + Screen.height * this.relativePosY) - this.scale / 2f;
        }
        else if (this.leftDown)
        {
            this.scale = new Vector2(this.scaleX + Screen.height * this.relativeScaleX, this.scaleY + Screen.height * this.relativeScaleY);
            this.pos = new Vector2(this.posX + Screen.width * this.relativePosX, this.posY + Screen.height * this.relativePosY) - this.scale / 2f;
        }
        else if (this.leftUp)
        {
            this.scale = new Vector2(this.scaleX + Screen.height * this.relativeScaleX, this.scaleY + Screen.height * this.relativeScaleY);
            // For the top edge the offset is added to Screen.height, so a negative posY or
            // relativePosY pulls the texture down into view.
            this.pos = new Vector2(this.posX + Screen.width * this.relativePosX, Screen.height + (this.posY + Screen.height * this.relativePosY)) - this.scale / 2f;
        }
        else if (this.rightUp)
        {
            this.scale = new Vector2(this.scaleX + Screen.height * this.relativeScaleX, this.scaleY + Screen.height * this.relativeScaleY);
            this.pos = new Vector2(Screen.width + (this.posX + Screen.width * this.relativePosX), Screen.height + (this.posY + Screen.height * this.relativePosY)) - this.scale / 2f;
        }
        else if (this.rightDown)
        {
            this.scale = new Vector2(this.scaleX + Screen.height * this.relativeScaleX, this.scaleY + Screen.height * this.relativeScaleY);
            // Right anchors add the offset to Screen.width; with zero offset the texture is
            // centred on the right edge, half off-screen.
            this.pos = new Vector2(Screen.width + (this.posX + Screen.width * this.relativePosX), this.posY + Screen.height * this.relativePosY) - this.scale / 2f;
        }
        base.guiTexture.pixelInset = new Rect(this.pos.x, this.pos.y, this.scale.x, this.scale.y);
    }

    /// <summary>
    /// Same layout as Start; keep the two in step when changing either.
    /// </summary>
    public void UpdateGUI()
    {
        if (this.center)
        {
            this.scale = new Vector2(this.scaleX + Screen.height * this.relativeScaleX, this.scaleY + Screen.height * this.relativeScaleY);
            this.pos = new Vector2(Screen.width / 2 + this.posX + Screen.height * this.relativePosX, Screen.height / 2 + this.posY + Screen.height * this.relativePosY) - this.scale / 2f;
        }
        else if (this.leftDown)
        {
            this.scale = new Vector2(this.scaleX + Screen.height * this.relativeScaleX, this.scaleY + Screen.height * this.relativeScaleY);
            this.pos = new Vector2(this.posX + Screen.width * this.relativePosX, this.posY + Screen.height * this.relativePosY) - this.scale / 2f;
        }
        else if (this.leftUp)
        {
            this.scale = new Vector2(this.scaleX + Screen.height * this.relativeScaleX, this.scaleY + Screen.height * this.relativeScaleY);
            this.pos = new Vector2(this.posX + Screen.width * this.relativePosX, Screen.height + (this.posY + Screen.height * this.relativePosY)) - this.scale / 2f;
        }
        else if (this.rightUp)
        {
            this.scale = new Vector2(this.scaleX + Screen.height * this.relativeScaleX, this.scaleY + Screen.height * this.relativeScaleY);
            this.pos = new Vector2(Screen.width + (this.posX + Screen.width * this.relativePosX), Screen.height + (this.posY + Screen.height * this.relativePosY)) - this.scale / 2f;
        }
        else if (this.rightDown)
        {
            this.scale = new Vector2(this.scaleX + Screen.height * this.relativeScaleX, this.scaleY + Screen.height * this.relativeScaleY);
            this.pos = new Vector2(Screen.width + (this.posX + Screen.width * this.relativePosX), this.posY + Screen.height * this.relativePosY) - this.scale / 2f;
        }
        base.guiTexture.pixelInset = new Rect(this.pos.x, this.pos.y, this.scale.x, this.scale.y);
    }
}
