/*
 * Static helpers for horizontal impulse vectors and for differences between headings in degrees.
 */
using UnityEngine;

public class MyMath {
	public MyMath() {
	}
	/// <summary>
	/// Converts degrees to radians, with sine driving x and cosine driving z; 90° with force 10
	/// gives (10, 0, 0).
	/// </summary>
	public static Vector3 GetImpuseByAngles(float angles = 0,float force = 0) {
		float hudu = angles * (Mathf.PI / 180.0f);
		float impluseX = force * Mathf.Sin (hudu);
		float impluseY = force * Mathf.Cos (hudu);
		Vector3 impluseVector = new Vector3 (impluseX, 0, impluseY);
		return impluseVector;
	}
	/// <summary>
	/// 350 and 10 differ by 340, which is reported as the shorter 20.
	/// </summary>
	public static float GetAngle(float angleA,float angleB) {
		float _angleD = Mathf.Abs(angleA - angleB);
		if (_angleD > 180) {
			return 360-_angleD;
		} else {
			return _angleD;
		}
	}
}
