using UnityEngine;

//Управление игроком: ходьба, обзор, стрельба и перезарядка
public class CharacterMainCotroll : MonoBehaviour {

	public static CharacterMainCotroll Instance;

	public int playerHP = 100;
	public bool shoot;

	private MainGUIController mainGUIController;
	private ShootController shootController;
	private Transform cam;

	void Awake() {
		if (!Instance)
			Instance = this;
	}

	void OnDestroy() {
		if (Instance)
			Instance = null;
	}

	void Start () {
		mainGUIController = GameObject.FindGameObjectWithTag("MainGUIController").GetComponent<MainGUIController>();
		shootController = GetComponentInChildren<ShootController>();
		cam = GameObject.FindGameObjectWithTag("Cam").transform;
	}

	void Update () {
		if (playerHP > 0) {
			//Ходьба по земле туда, куда смотрит игрок
			transform.Translate(new Vector3(mainGUIController.moveVector.x, 0, mainGUIController.moveVector.z) * 0.1f * Time.deltaTime);
			//Поворот по горизонтали и наклон камеры в пределах angleLimit
			transform.localRotation = Quaternion.Euler(0, mainGUIController.lookVector.y, 0);
			cam.localRotation = Quaternion.Euler(-Mathf.Clamp(mainGUIController.lookVector.x, -mainGUIController.angleLimit, mainGUIController.angleLimit), 0, 0);
			//Стрельба и перезарядка
			shoot = mainGUIController.shoot;
			if (shoot)
				shootController.Shoot();
			if (mainGUIController.reload)
				shootController.Reload();
		}
	}
}
