/*
 * Lays out one on-screen button as a GUITexture placed relative to the GUIButtonsController on its
 * parent object. Every layout pass first asks that controller to recompute its own rectangle and
 * scale. It then centres this button at the controller's centre plus an offset multiplied by the
 * controller's allScale. The size is scaleX/scaleY times both the controller's and this button's
 * allScale. When the "Classic" preference is "True", the shoot, reload and snipe flags pick
 * special placements; otherwise posX/posY are used directly, and Update and UpdateGUI run the same
 * steps.
 */
using System;
using UnityEngine;

public class GUIButton : MonoBehaviour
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
    /// <summary>
    /// Per-button size multiplier applied on top of the controller's allScale; at 0 the button
    /// collapses to zero size.
    /// </summary>
    public float allScale;
    public float currentValue;
    private GUIButtonsController parentController;
    /// <summary>
    /// These flags only matter in classic mode and are tested independently, so if more than one is
    /// set the last matching block's pixelInset wins; if none is set, classic mode leaves the
    /// texture where it was.
    /// </summary>
    public bool isShoot;
    public bool isReload;
    public bool isSnipe;

    private void Update()
    {
        // PlayerPrefs.GetString returns an empty string for a missing key, so an unset preference
        // selects the non-classic layout.
        if (PlayerPrefs.GetString("Classic").Equals("True"))
        {
            if (this.isShoot)
            {
                // The parent must carry a GUIButtonsController; calling its UpdateGUI first
                // refreshes parrentPos and allScale before they are read.
                this.parentController = (GUIButtonsController)base.transform.parent.GetComponent(typeof(GUIButtonsController));
                this.parentController.UpdateGUI();
                this.scale = new Vector2(this.scaleX, this.scaleY) * this.parentController.allScale * this.allScale;
                // Subtracting half the size turns the centre into the bottom-left corner:
                // parrentPos (100,100), controller allScale 1, posX 50, posY 0 and a 40x40 size
                // give pos (130,80); relativePosX adds a fraction of the screen width before
                // mirroring.
                this.pos = new Vector2(this.parentController.parrentPos.x + this.posX * this.parentController.allScale + this.relativePosX * Screen.width, this.parentController.parrentPos.y + this.posY * this.parentController.allScale) - this.scale / 2f;
                // Mirrors horizontally: with width 800 and pos.x 130, x becomes 800-130-40 = 630,
                // keeping the same gap from the right edge that pos gave from the left.
                base.guiTexture.pixelInset = new Rect(Screen.width - this.pos.x - this.scale.x, this.pos.y, this.scale.x, this.scale.y);
            }
            if (this.isReload)
            {
                this.parentController = (GUIButtonsController)base.transform.parent.GetComponent(typeof(GUIButtonsController));
                this.parentController.UpdateGUI();
                this.scale = new Vector2(this.scaleX, this.scaleY) * this.parentController.allScale * this.allScale;
                // Reload ignores posX/posY and uses a fixed offset of 90 by 80, scaled by the
                // controller's allScale.
                this.pos = new Vector2(this.parentController.parrentPos.x + 90f * this.parentController.allScale, this.parentController.parrentPos.y + 80f * this.parentController.allScale) - this.scale / 2f;
                base.guiTexture.pixelInset = new Rect(this.pos.x, this.pos.y, this.scale.x, this.scale.y);
            }
            if (this.isSnipe)
            {
                this.parentController = (GUIButtonsController)base.transform.parent.GetComponent(typeof(GUIButtonsController));
                this.parentController.UpdateGUI();
                this.scale = new Vector2(this.scaleX, this.scaleY) * this.parentController.allScale * this.allScale;
                // Snipe keeps the controller's x and moves 130 scaled units along y.
                this.pos = new Vector2(this.parentController.parrentPos.x + 0f * this.parentController.allScale, this.parentController.parrentPos.y + 130f * this.parentController.allScale) - this.scale / 2f;
                base.guiTexture.pixelInset = new Rect(this.pos.x, this.pos.y, this.scale.x, this.scale.y);
            }
            // The return stops the general layout below from overwriting the classic placement.
            return;
        }
        this.parentController = (GUIButtonsController)base.transform.parent.GetComponent(typeof(GUIButtonsController));
        this.parentController.UpdateGUI();
        this.scale = new Vector2(this.scaleX, this.scaleY) * this.parentController.allScale * this.allScale;
        // Non-classic layout: same centring as the shoot case but without relativePosX and without
        // mirroring.
        this.pos = new Vector2(this.parentController.parrentPos.x + this.posX * this.parentController.allScale, this.parentController.parrentPos.y + this.posY * this.parentController.allScale) - this.scale / 2f;
        base.guiTexture.pixelInset = new Rect(this.pos.x, this.pos.y, this.scale.x, this.scale.y);
    }

    /// <summary>
    /// Repeats Update's layout immediately, so callers can refresh the button without waiting for
    /// the next frame.
    /// </summary>
    public void UpdateGUI()
    {
        if (PlayerPrefs.GetString("Classic").Equals("True"))
        {
            if (this.isShoot)
            {
                this.parentController = (GUIButtonsController)base.transform.parent.GetComponent(typeof(GUIButtonsController));
                this.parentController.UpdateGUI();
                this.scale = new Vector2(this.scaleX, this.scaleY) * this.parentController.allScale * this.allScale;
                this.pos = new Vector2(this.parentController.parrentPos.x + this.posX * this.parentController.allScale + this.relativePosX * Screen.width, this.parentController.parrentPos.y + this.posY * this.parentController.allScale) - this.scale / 2f;
                base.guiTexture.pixelInset = new Rect(Screen.width - this.pos.x - this.scale.x, this.pos.y, this.scale.x, this.scale.y);
            }
            if (this.isReload)
            {
                this.parentController = (GUIButtonsController)base.transform.parent.GetComponent(typeof(GUIButtonsController));
                this.parentController.UpdateGUI();
                this.scale = new Vector2(this.scaleX, this.scaleY) * this.parentController.allScale * this.allScale;
                this.pos = new Vector2(this.parentController.parrentPos.x + 90f * this.parentController.allScale, this.parentController.parrentPos.y + 80f * this.parentController.allScale) - this.scale / 2f;
                base.guiTexture.pixelInset = new Rect(this.pos.x, this.pos.y, this.scale.x, this.scale.y);
            }
            if (this.isSnipe)
            {
                this.parentController = (GUIButtonsController)base.transform.parent.GetComponent(typeof(GUIButtonsController));
                this.parentController.UpdateGUI();
                this.scale = new Vector2(this.scaleX, this.scaleY) * this.parentController.allScale * this.allScale;
                this.pos = new Vector2(this.parentController.parrentPos.x + 0f * this.parentController.allScale, this.parentController.parrentPos.y + 130f * this.parentController.allScale) - this.scale / 2f;
                base.guiTexture.pixelInset = new Rect(this.pos.x, this.pos.y, this.scale.x, this.scale.y);
            }
            return;
        }
        this.parentController = (GUIButtonsController)base.transform.parent.GetComponent(typeof(GUIButtonsController));
        this.parentController.UpdateGUI();
        this.scale = new Vector2(this.scaleX, this.scaleY) * this.parentController.allScale * this.allScale;
        this.pos = new Vector2(this.parentController.parrentPos.x + this.posX * this.parentController.allScale, this.parentController.parrentPos.y + this.posY * this.parentController.allScale) - this.scale / 2f;
        base.guiTexture.pixelInset = new Rect(this.pos.x, this.pos.y, this.scale.x, this.scale.y);
    }
}
