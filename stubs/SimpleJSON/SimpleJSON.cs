// Stand-in for the SimpleJSON library (namespace SimpleJSON): a JSON node tree with indexers,
// string/number conversions and creation through missing keys. Parsing is done by System.Text.Json.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace SimpleJSON {
	public static class JSON {
		// Blank text gives null (InfoGunEquip re-parses the text of a missing node).
		public static JSONNode Parse (string text) {
			if (string.IsNullOrWhiteSpace (text)) return null;
			using (JsonDocument doc = JsonDocument.Parse (text)) return Build (doc.RootElement);
		}

		static JSONNode Build (JsonElement e) {
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				JSONClass c = new JSONClass ();
				foreach (JsonProperty p in e.EnumerateObject ()) c [p.Name] = Build (p.Value);
				return c;
			case JsonValueKind.Array:
				JSONArray a = new JSONArray ();
				foreach (JsonElement x in e.EnumerateArray ()) a.Add (Build (x));
				return a;
			case JsonValueKind.String: return new JSONData (e.GetString (), true);
			default: return new JSONData (e.GetRawText (), false); // number, true, false, null
			}
		}
	}

	public abstract class JSONNode {
		public virtual JSONNode this [string key] { get { return null; } set { } }
		public virtual JSONNode this [int index] { get { return null; } set { } }
		public virtual int Count { get { return 0; } }
		public virtual string Value { get { return null; } set { } }
		// Writing a number or flag stores it unquoted, so ToString gives JSON numbers and booleans.
		protected internal virtual void SetRaw (string raw) { }

		public int AsInt {
			get { int v; return int.TryParse (Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
			set { SetRaw (value.ToString (CultureInfo.InvariantCulture)); }
		}
		public float AsFloat {
			get { float v; return float.TryParse (Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f; }
			set { SetRaw (value.ToString (CultureInfo.InvariantCulture)); }
		}
		public bool AsBool {
			get { bool v; return bool.TryParse (Value, out v) && v; }
			set { SetRaw (value ? "true" : "false"); }
		}
		public virtual JSONArray AsArray { get { return this as JSONArray; } }

		public static implicit operator string (JSONNode n) { return n == null ? null : n.Value; }
		public static implicit operator JSONNode (string s) { return new JSONData (s, true); }

		static readonly JsonSerializerOptions plain = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
		protected static string Quote (string s) { return JsonSerializer.Serialize (s, plain); }
	}

	public class JSONData : JSONNode {
		string text;
		bool isString;
		public JSONData (string text, bool isString) { this.text = text; this.isString = isString; }
		public override string Value { get { return text; } set { text = value; isString = true; } }
		protected internal override void SetRaw (string raw) { text = raw; isString = false; }
		public override string ToString () { return isString ? Quote (text) : text; }
	}

	public class JSONClass : JSONNode {
		readonly Dictionary<string, JSONNode> items = new Dictionary<string, JSONNode> ();
		public override JSONNode this [string key] {
			get { JSONNode n; return items.TryGetValue (key, out n) ? n : new JSONLazy (this, key); }
			set { items [key] = value; }
		}
		public override int Count { get { return items.Count; } }
		public override string ToString () {
			return "{" + string.Join (",", items.Select (p => Quote (p.Key) + ":" + p.Value.ToString ())) + "}";
		}
	}

	public class JSONArray : JSONNode {
		readonly List<JSONNode> items = new List<JSONNode> ();
		// An index outside the array reads as a missing node; writing there (e.g. -1) appends.
		public override JSONNode this [int index] {
			get { return index >= 0 && index < items.Count ? items [index] : new JSONLazy (this, index); }
			set { if (index >= 0 && index < items.Count) items [index] = value; else items.Add (value); }
		}
		public override int Count { get { return items.Count; } }
		public void Add (JSONNode n) { items.Add (n); }
		public override string ToString () { return "[" + string.Join (",", items) + "]"; }
	}

	// A missing key or index: reads as empty (null, 0, false); the first write through it puts a
	// real node in its parent (a class for a key, an array for an index, a value for AsInt etc.).
	class JSONLazy : JSONNode {
		readonly JSONNode parent;
		readonly string key;
		readonly int index;
		JSONNode made;

		public JSONLazy (JSONNode parent, string key) { this.parent = parent; this.key = key; }
		public JSONLazy (JSONNode parent, int index) { this.parent = parent; this.index = index; }

		JSONNode Make (JSONNode n) {
			if (made == null) {
				made = n;
				if (key != null) parent [key] = n; else parent [index] = n;
			}
			return made;
		}

		public override JSONNode this [string k] {
			get { return made != null ? made [k] : new JSONLazy (this, k); }
			set { Make (new JSONClass ()) [k] = value; }
		}
		public override JSONNode this [int i] {
			get { return made != null ? made [i] : new JSONLazy (this, i); }
			set { Make (new JSONArray ()) [i] = value; }
		}
		public override string Value { get { return made == null ? null : made.Value; } set { if (made != null) made.Value = value; else Make (new JSONData (value, true)); } }
		protected internal override void SetRaw (string raw) { if (made != null) made.SetRaw (raw); else Make (new JSONData (raw, false)); }
		public override JSONArray AsArray { get { return Make (new JSONArray ()) as JSONArray; } }
		public override string ToString () { return made == null ? "" : made.ToString (); }
	}
}
