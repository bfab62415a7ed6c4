/*
 * Applies a bat hit when this trigger touches a "Body" collider. It fires on entry and on every
 * physics step of overlap, as long as the owning ball can swing and is not about to die.
 */
using UnityEngine;

public class HuiBang : MonoBehaviour {

	public Ball _ball = null;

	void exe (Collider other) {
		if (other.gameObject.CompareTag("Body")) {
			if (_ball.canSwing()&&!_ball.GetWillDie()) {
				_ball.updateBallSe (BallState.eSwing);
				GameObject ballGameObj = Ball.getBallGameObjWithBodyCollider (other);
				Ball beAttackBall = ballGameObj.GetComponent<Ball> ();
				//攻击你是玩家
				if (beAttackBall.isPlayer ()&&!_ball.Ignore()) { 
					beAttackBall.StartCoroutine(beAttackBall.beSwing(_ball));
				} else if(!beAttackBall.isPlayer()){
					beAttackBall.StartCoroutine(beAttackBall.beSwing(_ball));
				}
			}

		}
	}

	public void OnTriggerEnter (Collider other) {
		exe(other);
	}

	public void OnTriggerStay (Collider other) {
		exe (other);
	}

}
