/*
 * Runs the player's gun: Shoot fires a hitscan ray with effects and spends a round, while Update
 * drives reloads and refreshes the ammo texts. Start finds its helpers by tag, so those tagged
 * objects must exist, and ammo carried between scenes arrives through PlayerPrefs.
 * currenChargeCount is the magazine and maxCharges the reserve; a reload moves rounds from reserve
 * to magazine after RechargeSpeed seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShootController : MonoBehaviour {

	private ParticleSystem shootSmoke;
	
	private ShellCreator shell;

	private Animation boltAnim;

	private SoundsController sounds;

	public static ShootController Instance { get; private set; }

	public GunType gunType;
	private GunMove gunMove;
	
	private GunAnimationsController gunAnim;

	//Префабы эффекта пули на стене и крови
	public Transform bulletSparcPrefab;
	public Transform bulletBloodPrefab;

	public Transform shootFlame;

	private Text textCurrentCharges;
	private Text textMaxCharges;
	
	public int maxCharges; //Максимальное количество патронов

	//Шанс появления огня
	public float flameRand;

	private float shootTimer; //Вспомогательная переменная для скорострельности
	private float rechargeTimer; //Вспомогательная переменная для перезарядки

	//Вспомогательная переменная для перезарядки
	public int currenChargeCount;
	
	//Перезарягаемся ли мы
	public bool isReloaded;

	//Вспомогательные переменные для Raycast'а
	private Vector3 dirrection;
	private RaycastHit hit;
	private int layarMask;

	void Start () {
		shootSmoke = GameObject.FindGameObjectWithTag ("ShootSmoke").GetComponent<ParticleSystem> ();

		shell  = GameObject.FindGameObjectWithTag ("PlayerShell").GetComponent<ShellCreator> ();

		boltAnim = GameObject.FindGameObjectWithTag ("GunBolt").GetComponent<Animation> ();

		gunAnim	= GameObject.FindGameObjectWithTag ("GunMesh").GetComponent<GunAnimationsController> ();
		sounds = GameObject.FindGameObjectWithTag ("GunSounds").GetComponent<SoundsController> ();

		textCurrentCharges = GameObject.FindGameObjectWithTag("GunCurrentCharges").GetComponent<Text>();
		textMaxCharges = GameObject.FindGameObjectWithTag("GunMaxCharges").GetComponent<Text>();
		
		gunType = GetComponent<GunType> ();
		Instance = this;
		gunMove = GetComponent<GunMove> ();

		isReloaded = true;
		// Charges saved by the menu or the last level; the inspector values stay where none are saved.
		currenChargeCount = PlayerPrefs.GetInt("CurrentCharges", currenChargeCount);
		maxCharges = PlayerPrefs.GetInt("MaxCharges", maxCharges);
		textMaxCharges.text = "/"+maxCharges;
		textCurrentCharges.text = currenChargeCount.ToString();
		// 1 << 13 selects layer 13; Shoot inverts it, so the ray hits every layer except 13.
		layarMask = 1 << 13;
	}
	
	//Выстрел
	public void Shoot(){
		// A shot needs a loaded round, no reload in progress, the ReloadEnd clip stopped and more
		// time since the last shot than RateOfFire.
		if (currenChargeCount > 0 && isReloaded
		    && !gunAnim.animation.IsPlaying("ReloadEnd")
		    && shootTimer > gunType.RateOfFire
		    ) {
			// The flash appears with chance flameRand, e.g. 0.3 shows it on about three shots in
			// ten.
			if(UnityEngine.Random.value < flameRand){
					float rand = Random.Range(0.5f,0.6f);
					float randy = Random.Range(-10,10);
				shootFlame.transform.localScale = new Vector3(rand, rand, rand);
				shootFlame.transform.localRotation = 
						Quaternion.Euler(new Vector3(270,270,randy));
					shootFlame.gameObject.SetActive(true);
			}
			shootSmoke.Play ();
			shell.CreateShell ();
			boltAnim.Play ();
			sounds.ShootSound ();
			gunMove.ShootAnim ();
			// The ray starts 0.1 above the gun and goes along its forward axis with no range
			// limit.
			if (Physics.Raycast (transform.position+Vector3.up*0.1f, dirrection, out hit, Mathf.Infinity, ~layarMask)) {
				if (hit.transform.tag == "Enemy") {
					Instantiate (bulletBloodPrefab,
					             hit.point,
					             Quaternion.LookRotation (hit.normal));
					// Enemy hits call DmgToZombie on the hit transform and push its rigidbody
					// along the gun's forward axis.
					hit.transform.GetComponent<DmgToZombie> ().ApplyDamage ();
					hit.rigidbody.AddForce (transform.TransformDirection (Vector3.forward) * 100);
				}
				if (hit.transform.tag == "Static") {
					Instantiate (bulletSparcPrefab,
					             hit.point,
					             Quaternion.LookRotation (hit.normal));
				}
			}
			// A round is spent even when the ray hits nothing.
			currenChargeCount -= 1;
			textCurrentCharges.text = currenChargeCount.ToString();
			shootTimer = 0;
		}
	}

	//Перезарядка
	void RechargeGun(){
		// This runs every frame while reloading; the timer completes the reload only after
		// RechargeSpeed seconds.
		if(maxCharges > 0 && currenChargeCount < gunType.NumberOfCharges){
			sounds.ReloadSound();
			gunAnim.ReloadBegan();
			rechargeTimer += Time.deltaTime;
			if(rechargeTimer > gunType.RechargeSpeed){
				// Example: magazine size 30, current 10, reserve 50: 20 rounds move over, leaving
				// 30 in reserve. With reserve 15, 15 - 20 is not positive, so all 15 go in, giving
				// 25.
				if(maxCharges - (gunType.NumberOfCharges - currenChargeCount)>0){
				maxCharges -= gunType.NumberOfCharges - currenChargeCount;
					currenChargeCount = gunType.NumberOfCharges;
				}
				else{
					currenChargeCount += maxCharges;
					maxCharges = 0;
				} 
				textCurrentCharges.text = currenChargeCount.ToString();
				gunAnim.ReloadEnd();
				isReloaded = true;
				rechargeTimer = 0;
			}
		}
	}

	void Update () {
		//Вычесление Raycast'а
		dirrection = transform.TransformDirection (Vector3.forward) * 1000;
		//Обновление таймера скорострельности
		shootTimer += Time.deltaTime;
		//Если патроны в винтовке закончились, то перезаряжает её 
		if(currenChargeCount < 1){
			// An empty magazine reloads by itself, without the Reload button.
			RechargeGun();
		}
		//При перезарядке вызываем функцию перезарядки
		else if (!isReloaded) {
			RechargeGun();
		}
		//Обновление количества патронов
		textMaxCharges.text = "/"+maxCharges;
		textCurrentCharges.text = currenChargeCount.ToString();
	}

	//Кнопка перезарядки
	public void Reload(){
		// This only raises the request; Update's RechargeGun does the timed work while isReloaded
		// stays false.
		if(maxCharges > 0 && currenChargeCount < gunType.NumberOfCharges){
			isReloaded = false;
		}
	}
}
