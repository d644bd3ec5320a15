using UnityEngine;

public class EndGame : MonoBehaviour 
{
	private float elapsed = 0;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		EscEndGame();
	}
	
	void EscEndGame()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			// Only time with Esc held counts. The sum is not reset on release, so separate presses
			// add up toward the 2 seconds.
			elapsed += Time.deltaTime;
			if (elapsed >= 2f)
			{
				Application.Quit();
			}
		}
		
		
	}
}
