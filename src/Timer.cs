using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {
	public Score sc;
	
	public Text timerText; 
	
	// Use this for initialization
	void Start () {
		timerText = transform.GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		// Copies the formatted time from Score each frame, so it stops changing when Score stops
		// counting.
		timerText.text = sc.survivalTime;	
	}
}
