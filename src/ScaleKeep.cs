using UnityEngine;

public class ScaleKeep : MonoBehaviour {
	float scale;
	// Use this for initialization
	
	void Start () {
		// Keeps the world scale at its Start value. Each frame local scale is multiplied by start
		// / current x scale, e.g. a parent that doubles gives 0.5.
		scale=transform.lossyScale.x;

	}
	
	// Update is called once per frame
	void Update () {
		float scalescale=scale/transform.lossyScale.x;
		Vector3 oldS=transform.localScale;
		oldS*=scalescale;
		transform.localScale=oldS;
	}
}
