using UnityEngine;

/// <summary>
/// Main-menu entry that shrinks on hover, plays a sound on click, then fades a black block in and
/// loads loadLevel.
/// </summary>
public class Credit : MonoBehaviour {
	
	public AudioClip start;
	private AudioSource source;
	public string loadLevel;
	public Transform blackblock;
	public float alpha5;
	public float alpha6;
	private bool branchGone;
	private bool StartGame;
	
	
	void Awake(){
		source = GetComponent<AudioSource>();
		// The black block starts fully transparent, so the later fade always runs from alpha 0
		// upward.
		blackblock.renderer.material.color = new Color(1f,1f,1f,0f);
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// OnMouseExit fires once, so the text grows back here until its scale passes 0.3.
		if (branchGone && transform.localScale.x < 0.3f) {
			transform.localScale += new Vector3(1.5f,1.5f,0f) * Time.deltaTime;
		}
		if (StartGame) {
			// Alpha rises 0.1 per frame, not per second, so the block is opaque after about 10
			// frames and the level loads on the next frame.
			if (blackblock.renderer.material.color.a < 1) {
				alpha6 +=0.1f;
				blackblock.renderer.material.color = new Color(1f,1f,1f,alpha6);
			} else {			
				Application.LoadLevel(loadLevel);
			}
		}
	}
	
	void OnMouseOver(){
		branchGone = false;
		//make the text smaller, by modifing the scale
		//set a minimum scale to make them scale to the same size
		if (transform.localScale.x >= 0.2f) {
			// Shrinks only while x is at least 0.2, so hovering stops near that size.
			transform.localScale -= new Vector3(0.1f,0.1f,0f) * Time.deltaTime;
		}
	}
	
	void OnMouseExit(){
		//get back to the original scale
		if (transform.localScale.x < 0.3f) {
			transform.localScale += new Vector3(1.5f,1.5f,0f) * Time.deltaTime;
		}
		
		branchGone = true;
	}
	
	void OnMouseDown(){
		source.PlayOneShot(start);
		
		// The black fade waits 2 seconds so the click sound can play first.
		Invoke("startGame", 2f);
		
		//Calling BlackFadeOut script
		BlackFadeOut StartEnter = GameObject.Find("Transition").GetComponent<BlackFadeOut>();
		StartEnter.enabled = true;
	}
	
	void startGame(){
		StartGame = true;
	}
}
