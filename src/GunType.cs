/*
 * Holds a gun's stats for inspector editing and exposes them read-only; RateOfFire converts rounds
 * per minute into seconds between shots.
 */
using UnityEngine;

public class GunType : MonoBehaviour {

	public int damage;
	public int effectiveRange;
	public float rateOfFire;
	public int numberOfCharges;
	public float rechargeSpeed;
	public float recoil;
	
	//=======================Properties========================

	public int Damage{
		get{return damage;}
	}

	public int EffectiveRange{
		get{return effectiveRange;}
	}

	public float RateOfFire{
		// For example 600 gives 1/(600/60) = 0.1 seconds; zero gives infinity.
		get{return 1/(rateOfFire/60);}
	}

	public int NumberOfCharges{
		get{return numberOfCharges;}
	}

	public float RechargeSpeed{
		get{return rechargeSpeed;}
	}

	public float Recoil{
		get{return recoil;}
	}

}
