// Stand-in for NGUI, the UI plug-in: the widgets' shown values and a key-to-text localization table.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public float fillAmount;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public static class Localization
{
	public static Dictionary<string, string> dictionary = new Dictionary<string, string>();

	public static string Localize(string key)
	{
		string text;
		return dictionary.TryGetValue(key, out text) ? text : key;
	}
}
