using UnityEngine;
using UnityEngine.UI;

public class CurrentTime : MonoBehaviour {
	
	public Text timerText; 
	public Text bestTime;
	private int bTime;
	// Use this for initialization
	void Start () {
		
		// GetInt returns 0 when no best exists yet, shown as "0:00".
		bTime = PlayerPrefs.GetInt("DimBest");
		
		timerText = transform.GetComponent<Text>();
		// 125 seconds formats as "2:05".
		timerText.text = string.Format("{0}:{1:00}",GameController.currentTime/60, GameController.currentTime % 60);
		bestTime.text = string.Format("{0}:{1:00}", bTime / 60, bTime % 60);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
