// Stand-in for the game's server: JSON helpers for the answers it builds and the requests it reads.
using System;
using System.Collections.Generic;

namespace GameServer
{
	using LitJson;
	using JsonData = LitJson.JsonData;

	public static class Json
	{
		// An object from name/value pairs: Obj("a", 1, "b", "x").
		public static JsonData Obj(params object[] kv)
		{
			JsonData d = new JsonData();
			d.SetJsonType(JsonType.Object);
			for (int i = 0; i + 1 < kv.Length; i += 2) d[(string)kv[i]] = Val(kv[i + 1]);
			return d;
		}

		public static JsonData Arr<T>(IEnumerable<T> items, Func<T, JsonData> make)
		{
			JsonData d = new JsonData();
			d.SetJsonType(JsonType.Array);
			if (items != null) foreach (T item in items) d.Add(make(item));
			return d;
		}

		// { "list": [...] }, the shape of most answer blocks.
		public static JsonData List<T>(IEnumerable<T> items, Func<T, JsonData> make, params object[] kv)
		{
			JsonData d = Obj(kv);
			d["list"] = Arr(items, make);
			return d;
		}

		public static JsonData Val(object o)
		{
			if (o == null || o is JsonData) return (JsonData)o;
			if (o is bool) return new JsonData((bool)o);
			if (o is long) return new JsonData((long)o);
			if (o is string) return new JsonData((string)o);
			return new JsonData(Convert.ToInt32(o));
		}

		public static int Int(JsonData d, string key, int def = 0)
		{
			if (d == null || !d.IsObject || !d.ContainsKey(key)) return def;
			JsonData v = d[key];
			if (v == null) return def;
			if (v.IsInt) return (int)v;
			if (v.IsLong) return (int)(long)v;
			if (v.IsDouble) return (int)(double)v;
			int n;
			return v.IsString && int.TryParse((string)v, out n) ? n : def;
		}

		public static long Long(JsonData d, string key)
		{
			if (d == null || !d.IsObject || !d.ContainsKey(key) || d[key] == null) return 0;
			JsonData v = d[key];
			return v.IsLong ? (long)v : v.IsInt ? (int)v : 0;
		}

		public static string Str(JsonData d, string key, string def = "")
		{
			if (d == null || !d.IsObject || !d.ContainsKey(key) || d[key] == null) return def;
			return d[key].IsString ? (string)d[key] : d[key].ToJson();
		}

		public static JsonData Get(JsonData d, string key)
		{
			return (d != null && d.IsObject && d.ContainsKey(key)) ? d[key] : null;
		}

		public static IEnumerable<JsonData> Items(JsonData d)
		{
			if (d == null || !d.IsArray) yield break;
			for (int i = 0; i < d.Count; i++) yield return d[i];
		}
	}

	// A request body: blocks by name ("user", "puzzle" ...), missing ones read as empty.
	public class Request
	{
		public readonly JsonData Body;

		public Request(JsonData body)
		{
			Body = body;
		}

		public JsonData this[string block] { get { return Json.Get(Body, block); } }

		public int Int(string block, string key) { return Json.Int(this[block], key); }
		public string Str(string block, string key) { return Json.Str(this[block], key); }
		public IEnumerable<JsonData> List(string block) { return Json.Items(Json.Get(this[block], "list")); }
	}
}
