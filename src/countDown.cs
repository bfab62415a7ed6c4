using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD's fire-stack timer: shows the stacks left and runs down one period.
/// </summary>
public class countDown : MonoBehaviour
{
	public Text countText;
	public Image bar;
	public float durTime;
	public float leftTime;

	public void setDurTime(float duration, int count)
	{
		durTime = duration;
		leftTime = duration;
		countText.text = count.ToString();
		bar.fillAmount = 1;
	}

	public void clear()
	{
		durTime = 0;
		leftTime = 0;
		countText.text = "";
		bar.fillAmount = 0;
	}

	void Update()
	{
		if (leftTime > 0)
		{
			leftTime = Mathf.Max(0, leftTime - Time.deltaTime);
			bar.fillAmount = leftTime / durTime;
		}
	}
}
