using UnityEngine;

/// <summary>
/// Same click-to-fade behaviour as Credit, plus an automatic move to MainGame.
/// </summary>
public class Preface : MonoBehaviour {
	
	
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
		// The black block starts fully transparent, so the fade always begins at alpha 0.
		blackblock.renderer.material.color = new Color(1f,1f,1f,0f);
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (StartGame) {
			if (blackblock.renderer.material.color.a < 1) {
				// Alpha rises 0.1 per frame, so about 10 frames after StartGame the level loads.
				alpha6 +=0.1f;
				blackblock.renderer.material.color = new Color(1f,1f,1f,alpha6);
			} else {			
				Application.LoadLevel(loadLevel);
			}
		}
		
				// Scheduled every frame, so MainGame loads about 4 seconds after the scene starts,
				// even without a click.
				Invoke ("nextScene", 4f);
	}
	
	void nextScene(){
		Application.LoadLevel("MainGame");
	}
	
	void OnMouseOver(){
		//make the text smaller, by modifing the scale
		//set a minimum scale to make them scale to the same size
		if (transform.localScale.x >= 0.2f) {
			// Shrinks only while x is at least 0.2.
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
