using UnityEngine;

//Moves the texture to make the grass and road look like there is movement.
public class TextureMovementScript : MonoBehaviour {
	
	public float moveConstant;
	public Material mat;
	public float x = 1f;
	public float y = 1f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once in a frame
	void Update () {
		// Zero speed resets the offset to (1,1). Otherwise x grows once per frame.
		if(moveConstant == 0) {
			x = 1f;
			y = 1f;
		} else {
			x += moveConstant;
		}
		mat.SetTextureOffset("_MainTex", new Vector2(x, y));
	}
}
