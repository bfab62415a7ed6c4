public enum BallState
{
	eWait, eBeAttack, eSwing, eWin
}
