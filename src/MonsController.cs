using UnityEngine;

public class MonsController : MonoBehaviour {
	
	public GameObject drop;
	public GameObject splash;
	//fixed once to keey monsters in a same line, can be tuned separetly
	public float detectOffset;
	public float distance;
	
	
	private SpotLight spotLight;
	private CharController player;
	public float chaseSpeed = 0.015f;
	private bool facingRight = true;
	public bool isIluminated;

	public float exposingTime = 3f;//time contiune exposed
	private float timer;

	public float dyingFXDuration = 1f;

	void Start () {
		player = CharController.instance;
		spotLight = SpotLight.instance;
	}
	
	void Update () {
		LightDetect(Time.deltaTime);
		Move(isIluminated);
		Exposure(isIluminated);
	}

	/// <summary>
	/// A monster counts as lit when its centre is within the light radius plus its half width plus
	/// detectOffset. Example: 2 + 0.5 + 0.3 = 2.8 units.
	/// </summary>
	void LightDetect(float t){
		//distances of monster and light
		float monsExtent = gameObject.collider2D.bounds.extents.x;// monster collider
		float lightRadius = spotLight.getRadius();			// light radius
		Vector2 c = new Vector2(spotLight.transform.position.x, spotLight.transform.position.y);
		distance = Vector2.Distance(c,transform.position);

		float attractZone = monsExtent + lightRadius + detectOffset;
		if (attractZone >= distance) {
			isIluminated = true;
		} 
		if (attractZone < distance) {
			isIluminated = false;
		} 
	}

	//attract by light and head to the character direction
	void Move(bool b){
		//go to light
		if (b) {
			// Lerp moves a fixed fraction per frame, so the approach speed depends on frame rate.
			// Scaled by timeScale, it stops while paused.
			transform.position = Vector2.Lerp(transform.position, player.transform.position, chaseSpeed * Time.timeScale);
		}
		
		//head to the character direction
		Vector2 diff = player.transform.position - transform.position;
		// A difference of zero counts as facing right.
		if (diff.x >= 0 && !facingRight){
			flip();
		} else if (diff.x < 0 && facingRight){
			flip();
		}
	}

	void flip(){
		facingRight = !facingRight;
		Vector3 scale = transform.localScale;
		scale.x *= -1f;
		transform.localScale = scale;
	}

	void Exposure(bool b){
		// Exposure must be continuous. Leaving the zone resets the timer to zero.
		if (b) {
			timer += Time.deltaTime;
			DyingFX();
			if(timer >= exposingTime){
				Killed();
			}
		} else {
			timer = 0f;
		}
	}

	void DyingFX(){
		Transform monsGraphic = transform.FindChild("MonsGraphic");

		if(monsGraphic != null){
			// One cosine period per dyingFXDuration. Taking the absolute value gives two fades per
			// period.
			float t = Time.time / dyingFXDuration * (2* Mathf.PI);
			float c = Mathf.Cos(t) * 0.5f;
			Color cc = monsGraphic.gameObject.renderer.material.color;
			cc.a = Mathf.Abs(c);
			monsGraphic.gameObject.renderer.material.color = cc;
		}
	}
	void DropFX(){

	}

	void Killed(){
		// Returned to the pool rather than destroyed. The drop and splash still use this position.
		this.Recycle<MonsController>();
		Instantiate(drop,transform.position, transform.rotation);
		Instantiate (splash, transform.position, transform.rotation);
		// Spawning one replacement keeps the number of monsters constant.
		MonsGenerator.instance.monsterSpawn(1);
	}
}
