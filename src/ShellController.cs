/*
 * Each frame spins and drifts a spent casing along fixed directions plus small random jitter,
 * scaled by frame time and power.
 */
using UnityEngine;

//Увеличение скорости и вращение гильз
public class ShellController : MonoBehaviour {

	public Transform mesh;
	public float power;
	public float random;

	void Update () {
		// The jitter is scaled by 0.001, so random barely alters the base spin.
		mesh.Rotate((new Vector3(-2,2,0)
		              + new Vector3(
					Random.Range(-random,random),
					Random.Range(-random,random),    
					Random.Range(-random,random)
					)* 0.001f) * Time.deltaTime * power * 3);
		transform.Translate((new Vector3(0.02f,0,-0.02f)
		                   + new Vector3(
			Random.Range(-random,random),
			Random.Range(-random,random),
			Random.Range(-random,random)
			)* 0.002f) * Time.deltaTime * power);
	}
}
