/*
 * Counts survival seconds each frame and keeps them formatted as minutes and seconds, so 75.4
 * becomes 1:15. The count stops for good once the GameController's BlackFadeOut component is
 * enabled.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	private string text;
	private BlackFadeOut bfo;

	public float timeFloat;
	public string survivalTime;
	private bool increaseTime = true;
	

	void Awake(){
		GameObject GC = GameObject.Find ("GameController");
		bfo = GC.GetComponent<BlackFadeOut>();
	}
	// Update is called once per frame
	void Update () {
		finalScore();
		if (increaseTime) {
			timeFloat += Time.deltaTime;
		}
		survivalTime = TimeFormater(timeFloat);
	}
	
	string finalScore(){
		string theScore = null;
		if (bfo.enabled) {
			increaseTime = false;
			theScore = TimeFormater (timeFloat);
		}
		return theScore;
	}
	
	string TimeFormater(float t){
		
		return string.Format("{0}:{1:00}",(int)timeFloat/60, (int)timeFloat % 60);
	}
}
