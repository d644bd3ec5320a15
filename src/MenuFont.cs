using UnityEngine;

/// <summary>
/// Menu item: hovering makes four trees and a circle appear in sequence, leaving makes them vanish,
/// and a click fades to black then loads loadLevel.
/// </summary>
public class MenuFont : MonoBehaviour {
	
	public AudioClip start;
	private AudioSource source;
	public string loadLevel;
	public Transform tree1;
	public Transform tree2;
	public Transform tree3;
	public Transform tree4;
	public Transform circle;
	public Transform blackblock;
	public float alpha1;
	public float alpha2;
	public float alpha3;
	public float alpha4;
	public float alpha5;
	public float alpha6;
	private bool branchGone;
	private bool StartGame;
	
	
	void Awake(){
		source = GetComponent<AudioSource>();
		tree1.renderer.material.color = new Color(1f,1f,1f,0f);
		tree2.renderer.material.color = new Color(1f,1f,1f,0f);
		tree3.renderer.material.color = new Color(1f,1f,1f,0f);
		tree4.renderer.material.color = new Color(1f,1f,1f,0f);
		// The circle starts at 1.05, the upper bound the exit code grows back to.
		circle.transform.localScale = new Vector3(1.05f,1.05f,1.05f);
		circle.renderer.material.color = new Color(1f,1f,1f,0f);
		blackblock.renderer.material.color = new Color(1f,1f,1f,0f);
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Fade out in a cascade. Each tree starts fading once the one before drops below 0.7, at
		// 0.1 alpha per frame.
		if (branchGone) {
			if (tree1.renderer.material.color.a >= 0){
				alpha1 -= 0.1f;
				tree1.renderer.material.color = new Color(1f,1f,1f,alpha1);
			}
			if (tree1.renderer.material.color.a < 0.7){
				if (tree2.renderer.material.color.a >= 0){
					alpha2 -= 0.1f;
					tree2.renderer.material.color = new Color(1f,1f,1f,alpha2);
				}
			}
			if (tree2.renderer.material.color.a < 0.7){
				if (tree3.renderer.material.color.a >= 0){
					alpha3 -= 0.1f;
					tree3.renderer.material.color = new Color(1f,1f,1f,alpha3);
				}
			}
			if (tree3.renderer.material.color.a < 0.7){
				if (tree4.renderer.material.color.a >= 0){
					alpha4 -= 0.1f;
					tree4.renderer.material.color = new Color(1f,1f,1f,alpha4);
				}
				else {
					// The fade out ends only when tree4 goes below 0. Until then, alpha values
					// keep falling below 0.
					branchGone = false;
				}
			}
			if (circle.renderer.material.color.a > 0f){
				alpha5 -= 0.1f;
				circle.renderer.material.color = new Color(1f,1f,1f,alpha5);
			}
			// The circle grows back at 0.3 per second until its scale passes 1.05.
			if (circle.transform.localScale.x <= 1.05f) {
				circle.transform.localScale += new Vector3(0.3f,0.3f,0f) * Time.deltaTime;
			}
			// The text grows back at 1.5 per second until its scale passes 1.1.
			if (transform.localScale.x < 1.1f) {
				transform.localScale += new Vector3(1.5f,1.5f,0f) * Time.deltaTime;
			}
		}
		
		if (StartGame) {
			// Alpha rises 0.1 per frame, so the level loads about 10 frames after StartGame.
			if (blackblock.renderer.material.color.a < 1) {
				alpha6 +=0.1f;
				blackblock.renderer.material.color = new Color(1f,1f,1f,alpha6);
			} else {			
				Application.LoadLevel(loadLevel);
			}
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
		// Fade in is the mirror image: each tree starts once the previous one is above 0.7. The
		// alpha fields can drift outside 0 to 1 and carry over to the next hover.
		if (tree1.renderer.material.color.a < 1){
			alpha1 += 0.1f;
			tree1.renderer.material.color = new Color(1f,1f,1f,alpha1);
		}
		if (tree1.renderer.material.color.a > 0.7){
			if (tree2.renderer.material.color.a < 1){
				alpha2 += 0.1f;
				tree2.renderer.material.color = new Color(1f,1f,1f,alpha2);
			}
		}
		if (tree2.renderer.material.color.a > 0.7){
			if (tree3.renderer.material.color.a < 1){
				alpha3 += 0.1f;
				tree3.renderer.material.color = new Color(1f,1f,1f,alpha3);
			}
		}
		if (tree3.renderer.material.color.a > 0.7){
			if (tree4.renderer.material.color.a < 1){
				alpha4 += 0.1f;
				tree4.renderer.material.color = new Color(1f,1f,1f,alpha4);
			}
		}
		if (circle.renderer.material.color.a < 1){
			alpha5 += 0.1f;
			circle.renderer.material.color = new Color(1f,1f,1f,alpha5);
		}
		// The circle shrinks at 0.3 per second while the pointer stays over it.
		if (circle.transform.localScale.x >= 1f) {
			circle.transform.localScale -= new Vector3(0.3f,0.3f,0f) * Time.deltaTime;
		}
	}
	
	void OnMouseExit(){
		//get back to the original scale
		if (transform.localScale.x < 1.1f) {
			// OnMouseExit fires once, so Update goes on growing it while branchGone.
			transform.localScale += new Vector3(1.5f,1.5f,0f) * Time.deltaTime;
		}
		
		//if the alpha is changed, declearing the tree will be gone.
		//the fading itself is done in Update
		branchGone = true;
	}
	
	void OnMouseDown(){
		source.PlayOneShot(start);
		
		// The black fade waits 2 seconds after the click sound.
		Invoke("startGame", 2f);
		
		//Calling BlackFadeOut script
		BlackFadeOut StartEnter = GameObject.Find("Transition").GetComponent<BlackFadeOut>();
		StartEnter.enabled = true;
	}
	
	void startGame(){
		StartGame = true;
	}
}
