using UnityEngine;

public class GameController : MonoBehaviour {

	/// <summary>
	/// Static so the value survives the load of the Time scene, which reads it. Start resets it for
	/// each new run.
	/// </summary>
	public static int currentTime = 0;
	public string resetLevel;
	public bool isPaused;
	
	private Score SC;
	
	
	// Use this for initialization
	void Start () 
	{
		SC = transform.GetComponent<Score>();
		currentTime = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		ResetLevel();
		PauseLevel();
		// Whole seconds only. 65.9 s is stored as 65.
		currentTime = (int)SC.timeFloat;
	}
	
	void ResetLevel()
	{
		//When pressed R (Keycode = 114), restart the level
		if (Input.GetKeyDown(KeyCode.R))
		{
			Application.LoadLevel(resetLevel);
		}
	}
	
	void PauseLevel()
	{
		//changing the isPaused state 
		//When pressed P (Keycode = 112), pause the level
		if (Input.GetKeyDown(KeyCode.P))
		{
			isPaused = !isPaused;
		}
		
		//Pause the time
		if (isPaused){
			// With a time scale of 0, Time.deltaTime is 0, so the Score timer and light shrinking
			// stop while paused.
			Time.timeScale = 0.0f;
		}else{
			Time.timeScale = 1.0f;	
		}
	}
	
	public void GotoTimeMenu(){
		Record();
		Invoke("GoToTM", 0.1f);
	}
	
	public void GoToTM(){
		Application.LoadLevel("Time");
	}
	
	public void Record(){
		// GetInt returns 0 when no best exists yet, so any positive first time is saved.
		if (currentTime > PlayerPrefs.GetInt("DimBest")){
			PlayerPrefs.SetInt ("DimBest", currentTime);
		}
		
	}
}
