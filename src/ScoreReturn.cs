using UnityEngine;

/// <summary>
/// Button on the time screen that reveals trees on hover and returns to MainGame when clicked.
/// </summary>
public class ScoreReturn : MonoBehaviour {
	
	public AudioClip start;
	private AudioSource source;
	public Transform tree1;
	public Transform tree2;
	public Transform tree3;
	public Transform tree4;
	public float alpha1;
	public float alpha2;
	public float alpha3;
	public float alpha4;
	public float alpha5;
	public float alpha6;
	private bool branchGone;
	private bool StartGame;
	public float fadeSpeed = 0.1f;
	
	void Awake(){
		source = GetComponent<AudioSource>();
		tree1.renderer.material.color = new Color(1f,1f,1f,0f);
		tree2.renderer.material.color = new Color(1f,1f,1f,0f);
		tree3.renderer.material.color = new Color(1f,1f,1f,0f);
		tree4.renderer.material.color = new Color(1f,1f,1f,0f);
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (branchGone) {
			if (tree1.renderer.material.color.a >= 0){
				alpha1 -= fadeSpeed;
				tree1.renderer.material.color = new Color(1f,1f,1f,alpha1);
			}
			// Cascade fade out: each tree follows once the previous one is below 0.7, at fadeSpeed
			// per frame.
			if (tree1.renderer.material.color.a < 0.7){
				if (tree2.renderer.material.color.a >= 0){
					alpha2 -= fadeSpeed;
					tree2.renderer.material.color = new Color(1f,1f,1f,alpha2);
				}
			}
			if (tree2.renderer.material.color.a < 0.7){
				if (tree3.renderer.material.color.a >= 0){
					alpha3 -= fadeSpeed;
					tree3.renderer.material.color = new Color(1f,1f,1f,alpha3);
				}
			}
			if (tree3.renderer.material.color.a < 0.7){
				if (tree4.renderer.material.color.a >= 0){
					alpha4 -= fadeSpeed;
					tree4.renderer.material.color = new Color(1f,1f,1f,alpha4);
				}
				else {
					// Only ends once tree4 is below 0.
					branchGone = false;
				}
			}
			// The text grows back at 1.5 per second until its scale passes 1.1.
			if (transform.localScale.x < 1.1f) {
				transform.localScale += new Vector3(1.5f,1.5f,0f) * Time.deltaTime;
			}
		}
		if (StartGame) {
			// Loads as soon as the flag is set, 2 seconds after the click, without waiting for any
			// fade.
			Application.LoadLevel ("MainGame");
		}
	}
	
	void OnMouseOver(){
		// Hovering again stops the fade out, so it does not cancel the fade in.
		branchGone = false;
		//make the text smaller, by modifing the scale
		//set a minimum scale to make them scale to the same size
		if (transform.localScale.x >= 1f) {
			transform.localScale -= new Vector3(0.1f,0.1f,0f) * Time.deltaTime;
		}
		if (tree1.renderer.material.color.a < 1){
			alpha1 += fadeSpeed;
			tree1.renderer.material.color = new Color(1f,1f,1f,alpha1);
		}
		// During fade in the next tree starts at 0.3 rather than 0.7, so the trees appear close
		// together.
		if (tree1.renderer.material.color.a > 0.3f){
			if (tree2.renderer.material.color.a < 1){
				alpha2 += fadeSpeed;
				tree2.renderer.material.color = new Color(1f,1f,1f,alpha2);
			}
		}
		if (tree2.renderer.material.color.a > 0.3f){
			if (tree3.renderer.material.color.a < 1){
				alpha3 += fadeSpeed;
				tree3.renderer.material.color = new Color(1f,1f,1f,alpha3);
			}
		}
		if (tree3.renderer.material.color.a > 0.3f){
			if (tree4.renderer.material.color.a < 1){
				alpha4 += fadeSpeed;
				tree4.renderer.material.color = new Color(1f,1f,1f,alpha4);
			}
		}
	}
	
	void OnMouseExit(){
		//get back to the original scale
		if (transform.localScale.x < 1.1f) {
			transform.localScale += new Vector3(1.5f,1.5f,0f) * Time.deltaTime;
		}
		
		//if the alpha is changed, declearing the tree will be gone.
		//the fading itself is done in Update
		branchGone = true;
	}
	
	void OnMouseDown(){
		source.PlayOneShot(start);
		
		Invoke("startGame", 2f);
		
		//Calling BlackFadeOut script
		BlackFadeOut StartEnter = gameObject.GetComponent<BlackFadeOut>();
		StartEnter.enabled = true;
	}
	
	void startGame(){
		StartGame = true;
	}

}
