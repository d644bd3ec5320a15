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
		Vector3 p = CharController.instance.transform.position;
		float edge = SpotLight.instance.getRadius() + outOfLightArea;
		// True when the light plus outOfLightArea covers the whole spawn area, its farthest corner included.
		bool covered = new Vector3(Mathf.Abs(transform.position.x - p.x) + spawnVariationX, Mathf.Abs(transform.position.y - p.y) + spawnVariationY, 0f).magnitude <= edge;
		for (int i = 0; i < quantity; i ++ ) {
			
			//spawn monster in range 
			Vector3 v = new Vector3 (transform.position.x + 
			                         Random.Range(-spawnVariationX, spawnVariationX), 
			                         transform.position.y + Random.Range(-spawnVariationY, spawnVariationY), 
			                         transform.position.z);
			// Points inside the light plus outOfLightArea are retried with i--. If that covers the
			// whole area, the point is moved out to the edge instead.
			if (covered) {
				mon.Spawn(p + (v - p) * (edge / Vector3.Distance(v, p)));
			} else if ( Vector3.Distance(v, p) < edge) {
				i--;
			} else {
				mon.Spawn(v);
			}
			
		}
	}
}
