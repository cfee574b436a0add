/*
 * Each LateUpdate, picks one of four icons from the larger absolute x or z component of the move
 * vector, then eases currentValue toward a matching target; shooting forces the top icon and a
 * target of 120.
 */
using UnityEngine;
using UnityEngine.UI;

public class HearController : MonoBehaviour
{
    public Sprite[] icons;
    public MainGUIController gui;
    public Text text;
    public CharacterMainCotroll character;
    public float targetValue;
    public float currentValue;
    private Image image;

    private void Start()
    {
        this.image = base.GetComponent<Image>();
        this.image.sprite = this.icons[0];
    }

    private void LateUpdate()
    {
        if (Mathf.Abs(this.gui.moveVector.x) > Mathf.Abs(this.gui.moveVector.z))
        {
            this.targetValue = Mathf.Abs(this.gui.moveVector.x);
        }
        else
        {
            this.targetValue = Mathf.Abs(this.gui.moveVector.z);
        }
        // Bands: below 10 uses icons[0], below 20 icons[1], below 30 icons[2], below 40 icons[3];
        // at 40 or above the previous frame's sprite stays.
        if (this.targetValue < 10f)
        {
            this.image.sprite = this.icons[0];
        }
        else if (this.targetValue < 20f)
        {
            this.image.sprite = this.icons[1];
        }
        else if (this.targetValue < 30f)
        {
            this.image.sprite = this.icons[2];
        }
        else if (this.targetValue < 40f)
        {
            this.image.sprite = this.icons[3];
        }
        // text must parse as an integer, or int.Parse throws.
        if (this.character.shoot && int.Parse(this.text.text) > 0)
        {
            this.image.sprite = this.icons[3];
            this.targetValue = 120f;
        }
        // With Time.deltaTime at 0.02 the step is 0.2, so going from 0 toward 120 the first frame
        // reaches 24.
        this.currentValue = Mathf.Lerp(this.currentValue, this.targetValue, 10f * Time.deltaTime);
    }
}
