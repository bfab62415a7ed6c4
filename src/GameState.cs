public enum GameState
{
	Starting, Readying, WillEnterReady, Playing, Win, Settlement
}
