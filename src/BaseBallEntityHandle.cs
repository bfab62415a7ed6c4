/*
 * Drives a bat Animator for a ball entity. Swing and BeAttack restart their clips from normalized
 * time 0, while Wait and Win are played without a start time. Update returns the animator to
 * "wait" once the "huibang" clip's normalized time reaches 1, so a swing plays through once and
 * then drops back to the idle pose.
 */
using UnityEngine;

public class BaseBallEntityHandle : MonoBehaviour {
    public Animator bangAnimator;
    public GameObject _beAttack1;
    public GameObject _HuiChen;
    public GameObject _huoqiuShenTiParent;
    public GameObject [] _huoqiuShenTi;
    public GameObject _huobaParent;
    public GameObject [] _huoba;
    public GameObject _jiangbei;

	public void Swing() {
		bangAnimator.Play("huibang",0,0);
	}
	public void BeAttack() {
		bangAnimator.Play("beAttack",0,0);
	}
	public void Wait() {
		bangAnimator.Play("wait",0);
	}
	public void Win() {
		bangAnimator.Play("Win",0);
	}

	public void OnStartAnima() {
	}

	public void Update() {
		bool startCache = false;
		AnimatorStateInfo info = bangAnimator.GetCurrentAnimatorStateInfo(0);
		if (info.IsName("huibang")) {
			if (info.normalizedTime!=0) {
				startCache=true;
			}
			if (info.normalizedTime>=1|| (startCache&&info.normalizedTime==0)) {
				bangAnimator.Play("wait",0);
			}
		}
	}
}
