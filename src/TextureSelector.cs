using UnityEngine;

//Choose a random texture from the grass garage
public class TextureSelector : MonoBehaviour {
	
	public Texture2D[] textures;
	
	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes the upper bound, so every index is possible.
		gameObject.renderer.material.mainTexture = textures[Random.Range(0,textures.Length)];
	}
	
	public void OnEnable() {
		gameObject.renderer.material.mainTexture = textures[Random.Range(0,textures.Length)];
	}
}
