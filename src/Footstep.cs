/*
 * Plays the walk clip at a random volume while any arrow key is held, at most once per
 * walkAudioSpeed seconds.
 */
using UnityEngine;
[RequireComponent(typeof(AudioSource))]

public class Footstep : MonoBehaviour {
	public AudioClip walk;
	public float walkAudioSpeed = 0.3f;
	private float walkAudioTimer;
	public bool isWalking;
	private float volLowRange = .8f;
	private float volHighRange = 1f;
	private AudioSource source;
	
	[Range(-0.8f,5)]  public float volumeOffset;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		PlayFootsteps();
	}
	
	void Awake(){
		source = GetComponent<AudioSource>();
	}
	
	public void PlayFootsteps(){
		audio.clip = walk;
		if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow)) {
			isWalking = true;
		} else {
			isWalking = false;
		}
		
		// The timer keeps growing while idle, so the first step sounds as soon as an arrow is
		// pressed, then roughly every 0.3 seconds by default.
		if (isWalking && walkAudioTimer > walkAudioSpeed) {
			float v = Random.Range(volLowRange+volumeOffset, volHighRange+volumeOffset);
			source.PlayOneShot(walk, v);
			walkAudioTimer = 0f;
		}
		
		walkAudioTimer += Time.deltaTime;
	}
}
