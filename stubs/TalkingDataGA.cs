// Stand-in for the analytics SDK: an event and its parameters are written to the log instead of being sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class TalkingDataGA
{
	public static void OnEvent(string actionId, Dictionary<string, object> parameters)
	{
		Debug.Log("TalkingDataGA " + actionId + ": " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
	}
}
