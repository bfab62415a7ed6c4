/*
 * Applies a chosen skin. SetAction plays a click sound, stores the item's index in PlayerPrefs
 * under a key picked by type, then refreshes both the menu preview ball and the player's ball so
 * they show the new choice.
 */
using UnityEngine;

public class SkinSetAction : MonoBehaviour {

	public string type;
	public int index;

	public void SetAction () {
		// An unknown type plays no sound and saves nothing, but the refresh still runs.
		switch (type) {
		case "glove":
			GameObject.Find ("Audio").transform.Find ("bo").GetComponent<AudioSource> ().Play ();
			PlayerPrefs.SetInt ("gloveSkin", index);
			break;
		case "cap":
			GameObject.Find ("Audio").transform.Find ("bo").GetComponent<AudioSource> ().Play ();
			PlayerPrefs.SetInt ("capSkin", index);
			break;
		case "bang":
			GameObject.Find ("Audio").transform.Find ("bo").GetComponent<AudioSource> ().Play ();
			PlayerPrefs.SetInt ("bangSkin", index);
			break;
		}
        refreshSkin();
	}

	/// <summary>
	/// Static, so any code can redraw both balls after changing skin prefs.
	/// </summary>
	public static void refreshSkin(){
		GameObject.Find ("menuSkinBall").GetComponent<RefreshSkin> ().Refresh ();

		PlayerBall player = MainLoop.Instance.ballController.playerBall.GetComponent<PlayerBall>();
		player.ball.GetComponent<RefreshSkin> ().Refresh ();
	}
}
