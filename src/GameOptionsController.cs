/*
 * Drives an options window in which touches from MouseTouchEmulator drag two slider points, toggle
 * a sound checkbox and press apply or cancel. Dragging moves each point's
 * TouchFieldControllerRealTime.posX within a fixed range. Apply converts the positions to values,
 * writes them and the checkbox to PlayerPrefs, saves, and clears GameMenuController.menuState.
 * Cancel only clears menuState.
 */
using System.IO;
using UnityEngine;

public class GameOptionsController : MonoBehaviour
{
    public GUITexture controlSliderPoint;
    public GUITexture volumeSliderPoint;
    public GUITexture enableSoundField;
    public GUITexture applyField;
    public GUITexture cancelField;
    private MouseTouchEmulator emulator;
    private GameMenuController menuController;
    public bool soundCheckBox;
    private float control;
    private float volume;
    /// <summary>
    /// Set when a touch begins on the slider point and cleared only by a touch in the Ended phase;
    /// while set, every touch in the list moves the point.
    /// </summary>
    private bool controlSliderState;
    private bool volumeSliderState;

    private void Start()
    {
        this.emulator = GameObject.FindGameObjectWithTag("MouseTouchEmulator").GetComponent<MouseTouchEmulator>();
        this.menuController = GameObject.FindGameObjectWithTag("MainMenuController").GetComponent<GameMenuController>();
    }

    private void Update()
    {
        foreach (MouseTouch touch in this.emulator.touches)
        {
            if (this.RectChek(this.controlSliderPoint.guiTexture.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
            {
                this.controlSliderState = true;
            }
            if (this.controlSliderState)
            {
                // The horizontal delta is subtracted, so moving right lowers posX; the result is
                // then clamped to -93..7.
                this.controlSliderPoint.GetComponent<TouchFieldControllerRealTime>().posX -= touch.deltaPosition.x;
                if (this.controlSliderPoint.GetComponent<TouchFieldControllerRealTime>().posX > 7f)
                {
                    this.controlSliderPoint.GetComponent<TouchFieldControllerRealTime>().posX = 7f;
                }
                else if (this.controlSliderPoint.GetComponent<TouchFieldControllerRealTime>().posX < -93f)
                {
                    this.controlSliderPoint.GetComponent<TouchFieldControllerRealTime>().posX = -93f;
                }
                if (touch.phase == TouchPhase.Ended)
                {
                    this.controlSliderState = false;
                }
            }
            if (this.RectChek(this.volumeSliderPoint.guiTexture.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
            {
                this.volumeSliderState = true;
            }
            if (this.volumeSliderState)
            {
                // Same drag and clamp as the control slider.
                this.volumeSliderPoint.GetComponent<TouchFieldControllerRealTime>().posX -= touch.deltaPosition.x;
                if (this.volumeSliderPoint.GetComponent<TouchFieldControllerRealTime>().posX > 7f)
                {
                    this.volumeSliderPoint.GetComponent<TouchFieldControllerRealTime>().posX = 7f;
                }
                else if (this.volumeSliderPoint.GetComponent<TouchFieldControllerRealTime>().posX < -93f)
                {
                    this.volumeSliderPoint.GetComponent<TouchFieldControllerRealTime>().posX = -93f;
                }
                if (touch.phase == TouchPhase.Ended)
                {
                    this.volumeSliderState = false;
                }
            }
            if (this.RectChek(this.enableSoundField.guiTexture.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
            {
                // The child is set to the negation before the flag flips, so its visibility
                // matches the new flag value.
                this.enableSoundField.gameObject.transform.GetChild(0).gameObject.SetActive(!this.soundCheckBox);
                this.soundCheckBox = !this.soundCheckBox;
            }
            if (this.RectChek(this.applyField.guiTexture.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
            {
                // Shifts the clamped range -93..7 to -100..0; for example posX -43 stores -50.
                this.control = this.controlSliderPoint.GetComponent<TouchFieldControllerRealTime>().posX - 7f;
                this.volume = this.volumeSliderPoint.GetComponent<TouchFieldControllerRealTime>().posX - 7f;
                PlayerPrefs.SetFloat("control", this.control);
                PlayerPrefs.SetFloat("volume", this.volume);
                if (this.soundCheckBox)
                {
                    // Stored as 1 or 0 because PlayerPrefs has no bool type.
                    PlayerPrefs.SetInt("soundCheckBox", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("soundCheckBox", 0);
                }
                // Writes the preferences to disk immediately instead of waiting for Unity to save
                // them.
                PlayerPrefs.Save();
                // An empty state matches no case in GameMenuController's switch.
                this.menuController.menuState = string.Empty;
            }
            if (this.RectChek(this.cancelField.guiTexture.pixelInset, touch.position) && touch.phase == TouchPhase.Began)
            {
                this.menuController.menuState = string.Empty;
            }
        }
    }

    private bool RectChek(Rect inputRect, Vector2 inputPos)
    {
        // A point exactly on the rectangle's edge does not count as inside.
        return inputPos.x > inputRect.xMin && inputPos.x < inputRect.xMax && inputPos.y > inputRect.yMin && inputPos.y < inputRect.yMax;
    }

    /// <summary>
    /// Writes each string as its own line to config.option under Application.persistentDataPath,
    /// replacing any existing file.
    /// </summary>
    private void CreateFile(string[] strArray)
    {
        StreamWriter streamWriter = File.CreateText(Application.persistentDataPath + "/config.option");
        foreach (string value in strArray)
        {
            streamWriter.WriteLine(value);
        }
        streamWriter.Close();
    }
}
