/*
 * Any 2D trigger entering this pickup refills the shared spotlight once, then the pickup destroys
 * itself.
 */
using UnityEngine;

public class LightDrop : MonoBehaviour {

	private SpotLight spotLight;
	private CharController player;

	void Awake()
	{
	}
	
	void Start () 
	{
		player = CharController.instance;
		spotLight = SpotLight.instance;
	}
	
	void Update () {
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		spotLight.lightRefill();
		Destroy (gameObject);
	}
}
