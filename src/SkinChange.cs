using UnityEngine;

/// <summary>
/// On the ball model: the parts that take a skin, and the body skins it can wear.
/// </summary>
public class SkinChange : MonoBehaviour
{
	public GameObject glove;
	public GameObject cap;
	public GameObject bat;
	public SkinnedMeshRenderer body;
	public Material[] bodySkins;
	public int skinIndex;

	public void ChangeSkin(int index)
	{
		skinIndex = index;
		body.materials = new Material[] { bodySkins[index] };
	}

	public void randomSkin()
	{
		ChangeSkin(Random.Range(0, bodySkins.Length));
	}

	public Color GetTextureColor()
	{
		return bodySkins[skinIndex].color;
	}
}
