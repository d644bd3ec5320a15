using UnityEngine;

public class MenuCircle : MonoBehaviour {
	public float rotatespeed = 0.2f;
	
	// Use this for initialization
	void Start () {
	}
	
	void Awake () {
	}
	
	// Update is called once per frame
	void Update () {
		// rotatespeed is in degrees per second, so at 0.2 a turn takes 30 minutes.
		transform.Rotate(Vector3.forward * rotatespeed * Time.deltaTime);
	}
	
	void OnMouseExit(){
	}
}
