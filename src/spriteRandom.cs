/*
 * Picks a random sprite for the SpriteRenderer when it starts or on request.
 */
using UnityEngine;

public class spriteRandom : MonoBehaviour {
    
	public Sprite[] _sps;

	// Use this for initialization
	public void Start () {
		randomChange ();
	}

	public void randomChange () {
		// The integer Random.Range excludes its max, so the index stays within 0 to Length - 1.
		GetComponent<SpriteRenderer> ().sprite = _sps [Random.Range (0, _sps.Length)];
	}

}
