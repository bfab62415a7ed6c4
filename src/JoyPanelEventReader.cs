/*
 * Turns joystick panel events into player input. "pointDown" sets the static PlayerBall.autoRun
 * and marks the tagged player as first touched, "pointUp" clears autoRun, and "pointMove" only
 * marks the first touch; other event types are ignored.
 */
using UnityEngine;

public class JoyPanelEventReader : MonoBehaviour {
	//之前的数据
	public float nLen=0;
	public void Start() {
	}
	
	public void OnEvent(JoyPanelEventData msEvent) {
		switch (msEvent.strType)
		{
		case "pointDown":{
			PlayerBall.autoRun = true;
			GameObject playerGameObj = GameObject.FindGameObjectWithTag ("Player");
			if (playerGameObj) {
				PlayerBall playerBall = playerGameObj.GetComponent<PlayerBall> ();
				if(playerBall!=null){
					playerBall.FirstTouched = true;
				}
			}
		}break;
		case "pointUp":{ 
			PlayerBall.autoRun = false;
		}break;
		case "pointMove":{
			GameObject playerGameObj = GameObject.FindGameObjectWithTag ("Player");
			if (playerGameObj) {
				PlayerBall playerBall = playerGameObj.GetComponent<PlayerBall> ();
				if(playerBall!=null){
					playerBall.FirstTouched = true;
				}
			}
		}break;
		
		
		default:
			break;
		}
	}
}
