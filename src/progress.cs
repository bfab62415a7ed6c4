/*
 * Draws a fixed-size IMGUI scrollbar 70 pixels above this object's screen position, but only while
 * that point is on screen.
 */
using UnityEngine;

public class progress : MonoBehaviour {
	private Rect bloodBar;
	float barUpLength = 70;
	// Use this for initialization
	void Start () {
		bloodBar = new Rect (0,0,80,20);
		GUI.color = Color.white;
	}

	void OnGUI() {
		Vector2 pos = Camera.main.WorldToScreenPoint(transform.position);
		// Screen space has its origin at the bottom and GUI space at the top, so y is flipped
		// before being lifted by barUpLength.
		pos.y = Screen.height - pos.y - barUpLength;
		bloodBar.center = pos + new Vector2 (0,0);
		//Display the value of progress
		if(pos.x>Screen.width ||pos.y>Screen.height||pos.x<0||pos.y<0)
		{
		}
		else
		{
			
			GUI.HorizontalScrollbar (bloodBar, 0,1, 0.0f, 1);
		}
	}
}
