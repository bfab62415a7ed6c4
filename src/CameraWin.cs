/*
 * While enabled, raises the object above the position it had when enabled by 15 times the curve
 * value, sampling the curve at 0.3 units per second.
 */
using UnityEngine;

public class CameraWin : MonoBehaviour {

	public AnimationCurve _curve;
	public Vector3 vecPosStart;
	public bool play;
	public float f_value;
	void OnEnable() {
		vecPosStart = transform.position;
		f_value = 0;
		play = true;
	}

	void OnDisable() {
		play = false;
	}


	void Update () {
		if (play) {
			f_value += Time.deltaTime*(0.3f);
			float f = _curve.Evaluate (f_value); 
			f *= 15;
			transform.position = new Vector3 (vecPosStart.x, vecPosStart.y + f, vecPosStart.z);
		}
	}
}
