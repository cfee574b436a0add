/*
 * Computes a scale factor from screen height and a rectangle for a control group's base texture,
 * then publishes the rectangle's centre in parrentPos and its size for child buttons to lay out
 * around.
 */
using UnityEngine;

public class GUIButtonsController : MonoBehaviour
{
    public float posX;
    public float posY;
    public float relativePosX;
    public float relativePosY;
    public float scaleX;
    public float scaleY;
    public float relativeScaleX;
    public float relativeScaleY;
    public float maxLimit;
    public float minLimit;
    public Vector2 pos;
    public float allScale;
    public float currentValue;
    public Vector3 parrentPos;
    public Vector3 parrentScale;
    public Vector2 scale;
    public float mode;

    public void UpdateGUI()
    {
        // Linear in screen height: 320 px gives 0.8, 1500 px gives 1.1 and 1080 px about 0.99;
        // scale is computed before the clamp, so this texture uses the raw factor while children
        // read the clamped allScale.
        this.allScale = 0.8f + (Screen.height - 320) * 0.3f / 1180f;
        this.scale = new Vector2(this.scaleX + Screen.height * this.relativeScaleX, this.scaleY + Screen.height * this.relativeScaleY) * this.allScale;
        if (this.allScale > this.maxLimit)
        {
            this.allScale = this.maxLimit;
        }
        if (this.allScale < this.minLimit)
        {
            this.allScale = this.minLimit;
        }
        this.pos = new Vector2(this.posX + Screen.width * this.relativePosX + this.scale.x * 0.8f, this.posY + Screen.height * this.relativePosY + this.scale.y * 0.8f) - this.scale / 2f;
        // Equals posX + width*relativePosX + 0.8*scale.x, and likewise for y: the centre of the
        // rectangle just placed.
        this.parrentPos = this.pos + this.scale / 2f;
        this.parrentScale = this.scale;
        base.guiTexture.pixelInset = new Rect(this.pos.x, this.pos.y, this.scale.x, this.scale.y);
    }
}
