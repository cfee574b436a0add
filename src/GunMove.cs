/*
 * Moves the held gun and camera: Update picks a target offset from joystick and look deltas, aimed
 * or hip, and FixedUpdate eases position, rotation and field of view toward it by the factor
 * hardness. ShootAnim, called per shot by ShootController, kicks the gun back and jerks the camera
 * by random amounts scaled by the gun's recoil, which the easing then pulls back.
 */
using UnityEngine;

public class GunMove : MonoBehaviour {

	private MainGUIController GUIController;

	public float hardness; 
	public float moveHardness;

	private GameObject cam;
	private GameObject _cam;
	private int fieldOfView;

	private Vector3 currentPosition;
	private Vector3 currentPositionBack;
	private Vector3 outPosition;
	private Vector3 snipePosition;
	private Vector3 currentRotation;
	private Vector3 currentCamRotation;
	private Vector3 randomCam;
	public Vector3 randomCamVector;

	private GunType gunType;
	
	//Анимация отдачи
	public void ShootAnim(){
		// The x part is always zero or negative and doubled; the y part spans plus or minus
		// recoil; randomCamVector accumulates every kick.
		randomCam = new Vector3(Random.Range(-gunType.Recoil, 0) * 2, Random.Range(-gunType.Recoil, gunType.Recoil), 0);
		randomCamVector += randomCam;
		transform.localPosition = currentPositionBack + snipePosition
			+ (Vector3.back+new Vector3(0, 0, Random.Range(-gunType.Recoil,gunType.Recoil))) * 0.03f;
		transform.localRotation = Quaternion.Euler(currentRotation
			+ new Vector3(Random.Range(-gunType.Recoil,0),Random.Range(-gunType.Recoil,gunType.Recoil)*0.3f,0) * 15);
		cam.transform.localRotation = Quaternion.Euler(
			currentCamRotation + randomCam*5);
	}

	void Start () {
		currentPosition = transform.localPosition;
		currentRotation = transform.localRotation.eulerAngles;
		gunType = GetComponent<GunType>();
		cam = GameObject.FindGameObjectWithTag("Cam");
		_cam = GameObject.FindGameObjectWithTag ("CamAnimationController");
		GUIController = GameObject.FindGameObjectWithTag ("MainGUIController").GetComponent<MainGUIController> ();
	}

	void Update () {
		//Если зажат джойстик, то увеличиваем угол обзора
		if (GUIController.snipe) {
			// Aiming narrows the field of view to 30 and swaps the resting offset for a fixed aim
			// offset; hip mode uses 60.
			fieldOfView = 30;
			snipePosition = new Vector3(-0.05766633f, -0.07056541f, 0.1339119f);
			currentPositionBack = Vector3.zero;
			outPosition = (GUIController.moveVector + (GUIController.deltaLookVector*5))*moveHardness*0.001f + snipePosition;
		}
		else{
			fieldOfView = 60;
			currentPositionBack = currentPosition;
			snipePosition = Vector3.zero;
			outPosition = currentPosition + (GUIController.moveVector + (GUIController.deltaLookVector*5))*moveHardness*0.001f;
		}
	}

	void FixedUpdate () {
		transform.localPosition = Vector3.Lerp(
			transform.localPosition,
			outPosition,
			hardness
			);
		transform.localRotation = Quaternion.Lerp(
				transform.localRotation,
				Quaternion.Euler(currentRotation),
				hardness
			);
		_cam.camera.fieldOfView = Mathf.Lerp(
			_cam.camera.fieldOfView,
			fieldOfView,
			hardness
			);
		// Cached here so ShootAnim adds its kick to the camera rotation as of the last physics
		// step.
		currentCamRotation = cam.transform.localRotation.eulerAngles;
	}
}
