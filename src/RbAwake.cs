/*
 * Wakes the attached Rigidbody about once per second of frame time.
 */
using UnityEngine;

public class RbAwake : MonoBehaviour {
	public float timePass = 0;
	void Update () {
		timePass +=Time.deltaTime;
		if(timePass>1)
		{
			timePass = 0;
			GetComponent<Rigidbody>().WakeUp();
		}
	}
}
