// Stand-in for Unity's UI package: texts and images keep what they are given; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
		public Color color = Color.white;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Sprite overrideSprite;
		public float fillAmount = 1f;
	}
}
