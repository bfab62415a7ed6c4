// Stand-in for the Unity engine's Mathf: the maths helpers the project calls.
namespace UnityEngine
{
	public static class Mathf
	{
		public static int Min(int a, int b) { return a < b ? a : b; }
	}
}
