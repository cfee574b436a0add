/*
 * Gates continuing a saved game and reviving on the "brains" count kept in PlayerPrefs, and
 * reports each outcome through inspector-wired UnityEvents. CheckGame decides whether continuing
 * is possible, LoadGame spends one brain and loads the saved scene, and Resurection spends three
 * brains and refills health and ammo through other singletons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class ContinueGame : MonoBehaviour
{
    public UnityEvent onGameExist = new UnityEvent();
    public UnityEvent onGameDoesntExist = new UnityEvent();
    public UnityEvent onResurection = new UnityEvent();
    public UnityEvent onNotEnoughtBrains = new UnityEvent();
    public void CheckGame()
    {
        // A saved level of "1" counts as no game to continue, and "1" is also the default when
        // nothing is saved.
        if (PlayerPrefs.GetString("SavedLevel", "1") == "1")
        {
            onGameDoesntExist.Invoke();
        }
        else
        {
            int brains = PlayerPrefs.GetInt("brains", 5);
            // The brain count defaults to 5 when the key is absent, and a count of zero or less
            // blocks continuing.
            if (!(brains > 0))
            {
                onNotEnoughtBrains.Invoke();
            }
            else
                onGameExist.Invoke();
        }
    }

    public void Resurection()
    {
        int brains = PlayerPrefs.GetInt("brains", 5);
        // Reviving costs three brains, so a count of 2 or less fires the not-enough event; for
        // example, 5 becomes 2.
        if (!(brains > 2))
        {
            onNotEnoughtBrains.Invoke();
        }
        else
        {
            brains -= 3;
            PlayerPrefs.SetInt("brains", brains);
            Brains.Instance.UpdateInfo();
            CharacterMainCotroll.Instance.playerHP = 100;
            // Ammo is only raised to the gun's charge count and never lowered.
            if (ShootController.Instance.currenChargeCount < ShootController.Instance.gunType.numberOfCharges)
                ShootController.Instance.currenChargeCount = ShootController.Instance.gunType.numberOfCharges;
            if (ShootController.Instance.maxCharges < ShootController.Instance.gunType.numberOfCharges)
                ShootController.Instance.maxCharges = ShootController.Instance.gunType.numberOfCharges;
            onResurection.Invoke();
        }
    }
    public void LoadGame()
    {
        int brains = PlayerPrefs.GetInt("brains", 5);
        // LoadGame does no balance check itself; CheckGame is what reports a count of zero or
        // less.
        brains--;
        PlayerPrefs.SetInt("brains", brains);
        Brains.Instance.UpdateInfo();
        SceneManager.LoadScene(PlayerPrefs.GetString("SavedLevel", "1"));
    }
}
