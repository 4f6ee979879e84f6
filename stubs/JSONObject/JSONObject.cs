// Stand-in for JSONObject: parse from a string, list, Count, Clear, GetField, str; System.Text.Json does the parsing.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public class JSONObject
{
	// Children in order: array items, or object values (keys alongside).
	public List<JSONObject> list = new List<JSONObject>();
	public string str;
	readonly List<string> keys = new List<string>();

	public JSONObject(string text, int maxDepth, bool storeExcessLevels, bool strict)
	{
		try
		{
			using (JsonDocument doc = JsonDocument.Parse(text ?? ""))
			{
				Fill(doc.RootElement);
			}
		}
		catch (JsonException e)
		{
			Debug.LogWarning("JSONObject: not JSON: " + e.Message);
		}
	}

	JSONObject(JsonElement e)
	{
		Fill(e);
	}

	void Fill(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Array:
				foreach (JsonElement item in e.EnumerateArray())
				{
					list.Add(new JSONObject(item));
				}
				break;
			case JsonValueKind.Object:
				foreach (JsonProperty p in e.EnumerateObject())
				{
					keys.Add(p.Name);
					list.Add(new JSONObject(p.Value));
				}
				break;
			case JsonValueKind.String:
				str = e.GetString();
				break;
		}
	}

	public int Count
	{
		get { return list.Count; }
	}

	public void Clear()
	{
		list.Clear();
		keys.Clear();
		str = null;
	}

	public JSONObject GetField(string name)
	{
		int i = keys.IndexOf(name);
		return i < 0 ? null : list[i];
	}
}
