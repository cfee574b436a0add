/*
 * Positions a GUITexture once, at Start, centred on the parent GUIButtonsController's centre and
 * sized by scaleX/scaleY times the controller's and its own allScale. It does not follow later
 * screen or setting changes.
 */
using UnityEngine;

public class GUIButtons : MonoBehaviour
{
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
    public float allScale;
    public float currentValue;
    private GUIButtonsController parentController;

    private void Start()
    {
        this.parentController = (GUIButtonsController)base.transform.parent.GetComponent(typeof(GUIButtonsController));
        this.parentController.UpdateGUI();
        this.scale = new Vector2(this.scaleX, this.scaleY) * this.parentController.allScale * this.allScale;
        // Subtracting half the size makes parrentPos the texture's centre rather than its corner.
        this.pos = new Vector2(this.parentController.parrentPos.x, this.parentController.parrentPos.y) - this.scale / 2f;
        base.guiTexture.pixelInset = new Rect(this.pos.x, this.pos.y, this.scale.x, this.scale.y);
    }
}
