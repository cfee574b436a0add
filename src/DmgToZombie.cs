/*
 * Each ApplyDamage call subtracts dmg from the ZombieAI on the root object and plays a hit
 * animation.
 */
using UnityEngine;

public class DmgToZombie : MonoBehaviour {

	private ZombieAI zombieAi;
	public int dmg;

	void Start () {
		zombieAi = transform.root.GetComponent<ZombieAI> ();
	}

	//Наносим урон в определенной зоне
	public void ApplyDamage(){
		if (zombieAi.HP > 0) {
			zombieAi.HP -= dmg;
			// Integer Random.Range excludes 3, so this picks hit1 or hit2.
			zombieAi.animation.CrossFade("hit" + Random.Range(1,3));
		}
	}
}
