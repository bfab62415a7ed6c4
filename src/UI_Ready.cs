using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The ready screen: lists the round's AI names, counts down, then lets the round start.
/// </summary>
public class UI_Ready : MonoBehaviour
{
	public static List<string> names = new List<string>();

	public Text namesText;
	public Text countText;
	public int seconds = 3;

	void OnEnable()
	{
		StartCoroutine(CountDown());
	}

	IEnumerator CountDown()
	{
		namesText.text = string.Join("\n", names);
		for (int i = seconds; i > 0; i--)
		{
			countText.text = i.ToString();
			yield return new WaitForSeconds(1f);
		}
		MainLoop.Instance.canPlay = true;
	}
}
