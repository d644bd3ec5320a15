using UnityEngine;

public class MonsGenerator : MonoBehaviour {
	
	public MonsController mon;
	public int monsterQuantity = 5;
	public float outOfLightArea = 0.5f;
	private float spawnVariationX;
	private float spawnVariationY;
	
	private Camera c;
	public static MonsGenerator instance;

	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start () {
		// The pool is only created when a prefab is assigned.
		if (mon) {
			mon.CreatePool();
		}
		// Half the visible width and height of the main camera, so spawns fall within one screen
		// around this object.
		spawnVariationX = Camera.main.orthographicSize*Camera.main.aspect;
		spawnVariationY = Camera.main.orthographicSize;
		
		monsterSpawn(monsterQuantity);
	}
	
	public void monsterSpawn(int quantity) {
		for (int i = 0; i < quantity; i ++ ) {
			
			//spawn monster in range 
			Vector3 v = new Vector3 (transform.position.x + 
			                         Random.Range(-spawnVariationX, spawnVariationX), 
			                         transform.position.y + Random.Range(-spawnVariationY, spawnVariationY), 
			                         transform.position.z);
			// Points inside the light plus outOfLightArea are retried with i--. If the whole area
			// is lit, the loop never ends.
			if ( Vector3.Distance(v, CharController.instance.transform.position) < SpotLight.instance.getRadius() + outOfLightArea) {
				i--;
			} else {
				mon.Spawn(v);
			}
			
		}
	}
}
