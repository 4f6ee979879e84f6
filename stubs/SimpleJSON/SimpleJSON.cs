// Stand-in for SimpleJSON: JSON.Parse, JSONNode, JSONArray, JSONClass; System.Text.Json does the reading and quoting.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		// Text that is not JSON gives null.
		public static JSONNode Parse(string aJSON)
		{
			if (aJSON == null)
			{
				return null;
			}
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(aJSON))
				{
					return From(doc.RootElement);
				}
			}
			catch (JsonException)
			{
				// Malformed text gives null here. SimpleJSON's own hand-written parser is lenient
				// and throws only on some errors, such as unbalanced quotation marks.
				return null;
			}
		}

		static JSONNode From(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Array:
					JSONArray a = new JSONArray();
					foreach (JsonElement item in e.EnumerateArray())
					{
						a.Add(From(item));
					}
					return a;
				case JsonValueKind.Object:
					JSONClass c = new JSONClass();
					foreach (JsonProperty p in e.EnumerateObject())
					{
						c[p.Name] = From(p.Value);
					}
					return c;
				case JsonValueKind.String: return new JSONData(e.GetString(), true);
				case JsonValueKind.Null: return new JSONNode();
				default: return new JSONData(e.GetRawText(), false);
			}
		}
	}

	// A plain JSONNode is a missing value (absent key, index out of range, JSON null): it equals null and reads as "".
	public class JSONNode
	{
		public virtual JSONNode this[string aKey]
		{
			get { return new JSONNode(); }
			set { }
		}

		public virtual JSONNode this[int aIndex]
		{
			get { return new JSONNode(); }
		}

		public virtual int Count
		{
			get { return 0; }
		}

		public virtual string Value
		{
			get { return ""; }
		}

		public bool AsBool
		{
			get
			{
				bool b;
				return bool.TryParse(Value, out b) ? b : Value != "";
			}
		}

		public JSONArray AsArray
		{
			get { return this as JSONArray; }
		}

		public override string ToString()
		{
			return "null";
		}

		public static implicit operator string(JSONNode d)
		{
			return d == null ? null : d.Value;
		}

		public static implicit operator JSONNode(string s)
		{
			return new JSONData(s, true);
		}

		public static bool operator ==(JSONNode a, object b)
		{
			if (b == null)
			{
				return ReferenceEquals(a, null) || a.GetType() == typeof(JSONNode);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return this == obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	// A string, number or boolean.
	internal class JSONData : JSONNode
	{
		readonly string value;
		readonly bool quoted;

		internal JSONData(string value, bool quoted)
		{
			this.value = value;
			this.quoted = quoted;
		}

		public override string Value
		{
			get { return value; }
		}

		public override string ToString()
		{
			return quoted ? JsonSerializer.Serialize(value) : value;
		}
	}

	public class JSONArray : JSONNode
	{
		readonly List<JSONNode> items = new List<JSONNode>();

		public override JSONNode this[int aIndex]
		{
			get { return aIndex >= 0 && aIndex < items.Count ? items[aIndex] : new JSONNode(); }
		}

		public override int Count
		{
			get { return items.Count; }
		}

		public void Add(JSONNode aItem)
		{
			items.Add(aItem);
		}

		public override string ToString()
		{
			return "[" + string.Join(",", items) + "]";
		}
	}

	public class JSONClass : JSONNode
	{
		readonly List<KeyValuePair<string, JSONNode>> fields = new List<KeyValuePair<string, JSONNode>>();

		public override JSONNode this[string aKey]
		{
			get
			{
				int i = fields.FindIndex(f => f.Key == aKey);
				return i < 0 ? new JSONNode() : fields[i].Value;
			}
			set
			{
				fields.RemoveAll(f => f.Key == aKey);
				fields.Add(new KeyValuePair<string, JSONNode>(aKey, value));
			}
		}

		public override int Count
		{
			get { return fields.Count; }
		}

		public override string ToString()
		{
			return "{" + string.Join(",", fields.Select(f => JsonSerializer.Serialize(f.Key) + ":" + f.Value.ToString())) + "}";
		}
	}
}
