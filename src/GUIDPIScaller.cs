using UnityEngine;

public class GUIDPIScaller : MonoBehaviour {

	public UnityEngine.UI.CanvasScaler scaller;
	Vector2 scale;

	// Use this for initialization
	void Start () {
		scale = scaller.referenceResolution;


		// The reference resolution grows with screen density. For example, 800x480 at 160 dpi
		// becomes 1280x768.
		scaller.referenceResolution = scale * Screen.dpi * 0.01f;


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
