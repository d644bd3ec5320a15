using UnityEngine;

public class BloodSelfDestroy : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Removes the splash 2 seconds after it appears.
		Invoke ("SelfDestroy", 2f);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void SelfDestroy(){
		Destroy(gameObject);
	}
}
