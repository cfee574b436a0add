using UnityEngine;

//Анимации камеры при получении урона
public class CamAnimationController : MonoBehaviour {

	public void PlayerDamage(int dmg, string anim){
		CharacterMainCotroll.Instance.playerHP -= dmg;
		// The hit clip is "hit1" or "hit2"; at zero HP the fade clip runs and its end event calls
		// CamFadeEndGame.Play.
		if (CharacterMainCotroll.Instance.playerHP > 0)
			animation.Play("hit" + anim);
		else
			animation.Play("fade");
	}
}
