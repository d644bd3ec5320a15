using UnityEngine;

/// <summary>
/// Full-screen black overlay. Scenes hold this script disabled; once enabled it fades its own
/// renderer from clear to opaque black over fadeTime seconds, the 2 seconds its callers wait.
/// </summary>
public class BlackFadeOut : MonoBehaviour {
	
	public float fadeTime = 2f;
	private float alpha;
	
	// Update is called once per frame
	void Update () {
		if (alpha < 1) {
			alpha += Time.deltaTime / fadeTime;
			renderer.material.color = new Color(0f,0f,0f,alpha);
		}
	}
}
