using UnityEngine;

public class FadeIn : MonoBehaviour {
	
	public float alphaT;
	public float fadeSpeed = 0.1f;
	
	void Awake () {
		// Starts transparent so the fade in always begins at alpha 0.
		transform.renderer.material.color = new Color(1f, 1f, 1f, 0f);
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		// Alpha rises fadeSpeed per frame, not per second. At 0.1, the fade takes about 10 frames.
		if (transform.renderer.material.color.a <= 1) {
			alphaT += fadeSpeed;
			transform.renderer.material.color = new Color(1f, 1f, 1f, alphaT);
		}
	}
}
