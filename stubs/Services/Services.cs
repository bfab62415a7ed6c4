// Stand-ins for the outside services: ads (CMBAdmobUtil) and analytics (AnalyticsUtil,
// DataCollector). No ad is shown and nothing is sent; DataCollector logs each event with its count.
using System.Collections.Generic;
using UnityEngine;

public class CMBAdmobUtil : MonoBehaviour { }

public class AnalyticsUtil : MonoBehaviour { }

public class DataCollector
{
	public static readonly DataCollector Instance = new DataCollector();
	public readonly Dictionary<string, int> counts = new Dictionary<string, int>();

	void Event(string name)
	{
		counts.TryGetValue(name, out int count);
		counts[name] = ++count;
		Debug.Log("Analytics: " + name + " #" + count);
	}

	public void Win() { Event("Win"); }
	public void Faild() { Event("Faild"); }
}
