/*
 * Drives the player's spotlight, which others reach through the static instance set in Awake. Each
 * frame it flickers the intensity, narrows the cone and follows the target with a look-ahead.
 * Drops widen the cone through lightRefill, monsters read its reach through getRadius, and at 5
 * degrees it starts the fade and the move to the time menu.
 */
using UnityEngine;

public class SpotLight : MonoBehaviour {
	public static SpotLight instance;
	public GameController GC;
	public CharController CC;
	
	public bool flickerIntensity; //Is Light Flicker?
	public bool flickerSize;
	public float flickerIntensityDuration = 1f;
	public float shrinkAngle; 
	public float flickerMinIntensity = 0.5f;
	public float shrinkSpeed = 3f;
	public float refillSpeed = 3f;
	public Transform target;
	public float damping = 0.1f;
	public float lookAheadFactor = 1f;
	public float lookAheadReturnSpeed = 0.5f;
	public float lookAheadMoveThreshold = 0.1f;
	
	private float offsetZ;
	private Vector3 lastTargetPosition;
	private Vector3 currentVelocity;
	private Vector3 lookAheadPos;
	
	void Awake(){
		instance = this;
	}
	
	void Start () {
		shrinkAngle = light.spotAngle;
		
		lastTargetPosition = target.position;
		offsetZ = (transform.position - target.position).z;
		transform.parent = null;
	}
	
	// Update is called once per frame
	void Update () {
		Flickering(Time.time);
		Shrinking (Time.deltaTime);
		LightTracking();
	}
	
	void Flickering(float t) {
		if (flickerIntensity) {
			float phase = t / flickerIntensityDuration * (2* Mathf.PI);
			// With flickerMinIntensity 0.5 the intensity swings from 0 to 1 once per
			// flickerIntensityDuration.
			float c = Mathf.Cos ( phase ) * 0.5f + flickerMinIntensity;
			light.intensity = c;
		}
	}
	
	//shrink flashlight
	public void Shrinking (float dt){
		// At shrinkSpeed 3 a 30 degree cone falls to 5 degrees in about 8.3 seconds.
		shrinkAngle = light.spotAngle - dt * shrinkSpeed;
		light.spotAngle = shrinkAngle;
		
		if (shrinkAngle <= 5f) {
			GameObject GC = GameObject.Find ("GameController");
			GC.GetComponent<BlackFadeOut>().enabled = true;
			Invoke ("toTimeMenu", 1f);
		}
	}
	
	/// <summary>
	/// A 60 degree cone at z = -10 lights a radius of tan(30°) × 10, about 5.77.
	/// </summary>
	public float getRadius() {
		// get the radius of spotlight
		return Mathf.Tan(light.spotAngle / 2 * Mathf.Deg2Rad) * Mathf.Abs(transform.position.z);
	}
	
	//method from light drop
	public void lightRefill() {
		shrinkAngle += refillSpeed;
		light.spotAngle = shrinkAngle;
		CC.LightCircle();
	}
	
	public void LightTracking() {
		//Follow Character
		float xmove = (target.position - lastTargetPosition).x;
		
		// A move beyond the threshold in one frame points the look-ahead toward that side, and
		// smaller moves let it ease back to zero.
		bool difference = Mathf.Abs(xmove) > lookAheadMoveThreshold;
		if (difference) {
			lookAheadPos = lookAheadFactor * Vector3.right * Mathf.Sign(xmove);
		} else {
			lookAheadPos = Vector3.MoveTowards(lookAheadPos, Vector3.zero, Time.deltaTime * lookAheadReturnSpeed); 
		}
		
		Vector3 aheadPos = target.position + lookAheadPos + Vector3.forward * offsetZ;
		transform.position = Vector3.SmoothDamp (transform.position, aheadPos, ref currentVelocity, damping);
		
		lastTargetPosition = target.position;
		
	}
	
	public void toTimeMenu() {
		GC.GotoTimeMenu();
	}
}
