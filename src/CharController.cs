using UnityEngine;

/// <summary>
/// The player: the arrow keys move it, and LightCircle shows a light refill on it.
/// </summary>
public class CharController : MonoBehaviour {
	
	public static CharController instance;
	public float speed = 6f;
	public Transform lightCircle;
	public float fadeSpeed = 0.02f;
	private float alphaC;
	
	void Awake(){
		instance = this;
		lightCircle.renderer.material.color = new Color(1f,1f,1f,0f);
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 move = Vector3.zero;
		if (Input.GetKey(KeyCode.LeftArrow)) move.x -= 1f;
		if (Input.GetKey(KeyCode.RightArrow)) move.x += 1f;
		if (Input.GetKey(KeyCode.UpArrow)) move.y += 1f;
		if (Input.GetKey(KeyCode.DownArrow)) move.y -= 1f;
		transform.position += move * speed * Time.deltaTime;
		
		// The circle fades out again at fadeSpeed per frame, as the menu trees fade.
		if (alphaC > 0) {
			alphaC -= fadeSpeed;
			lightCircle.renderer.material.color = new Color(1f,1f,1f,alphaC);
		}
	}
	
	//called by SpotLight.lightRefill
	public void LightCircle(){
		alphaC = 1f;
		lightCircle.renderer.material.color = new Color(1f,1f,1f,alphaC);
	}
}
