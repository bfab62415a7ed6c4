public enum E_AIBall
{
	NoTarget, FollowDelay
}
