/*
 * CreateShell spawns a copy of the shell prefab at this object's position and rotation.
 */
using UnityEngine;

//Создание гильзы
public class ShellCreator : MonoBehaviour {

	public Transform shellPrefab;

	public void CreateShell(){
		Instantiate (shellPrefab, transform.position, transform.rotation);
	}
}
