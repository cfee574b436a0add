/*
 * Exposes the first instance to start as the static Instance, through which callers show or hide
 * the UI object.
 */
using UnityEngine;

public class NewGUIController : MonoBehaviour 
{
	public GameObject UI;
    public static NewGUIController Instance { get; private set; }


    void Start()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
    
	public void SetGUIEnable(bool _enable)
	{
		UI.SetActive(_enable);
	}
}
