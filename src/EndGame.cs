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
			// Only time with Esc held counts. Releasing Esc resets the sum, so only a 2 second hold
			// quits.
			elapsed += Time.deltaTime;
			if (elapsed >= 2f)
			{
				Application.Quit();
			}
		}
		else
		{
			elapsed = 0;
		}
		
		
	}
}
