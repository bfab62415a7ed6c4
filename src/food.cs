/*
 * Becomes selectable by AI once it enters a "Map" trigger. On leaving the map it hides itself,
 * removes its parent from the owning ball's list and destroys that parent.
 */
using UnityEngine;

public class food : MonoBehaviour {
	public bool canEat=false;
	public bool canAiChoose = false;
	public Ball _ball = null;
	public float nStartScale;
	void Start() {
		canEat=false;
		canAiChoose = false;
		nStartScale = transform.lossyScale.y;
	}
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.CompareTag("Map")) {
            canAiChoose = true;
		}
	}

	void OnTriggerExit (Collider other) {
		if (other.gameObject.CompareTag ("Map")) {
			this.gameObject.SetActive (false);
			_ball.removeCheLunList (transform.parent.gameObject);
			GameObject.Destroy(transform.parent.gameObject);
		}
	}

}
