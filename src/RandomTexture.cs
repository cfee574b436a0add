using UnityEngine;

public class RandomTexture : MonoBehaviour {
	public Texture[] tex;
	// Use this for initialization
	void Start () {
		// Random.Range with ints excludes the max, so every index is valid; an empty array throws.
		renderer.material.mainTexture = tex[Random.Range(0,tex.Length)];
	}
}
