/*
 * On the first frame the sibling monster is lit, plays the purr once at a volume from 0.8 to 1,
 * then removes this component so it cannot repeat.
 */
using UnityEngine;

public class MonsSound : MonoBehaviour {
	private MonsController mc;
	
	public AudioClip purr;
	private AudioSource source;
	private float volLowRange = .8f;
	private float volHighRange = 1f;

	void Awake(){
		source = GetComponent<AudioSource>();
		mc = gameObject.GetComponent<MonsController>();
	}

	void Update () {
		if (mc.isIluminated) {
			float v = Random.Range(volLowRange, volHighRange);
			source.PlayOneShot(purr, v);
			Debug.Log ("purrrrrr..");
			Destroy(this);
		}
	}
}
