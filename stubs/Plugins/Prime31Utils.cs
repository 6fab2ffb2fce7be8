// Stand-in for Prime31's shared helpers (Utils, Json, JsonExtensions): logging and JSON reading,
// handed on to UnityEngine.Debug, MiniJSON and System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject( object obj )
		{
			UnityEngine.Debug.Log( JsonSerializer.Serialize( obj, Json.sOptions ) );
		}
	}

	public static class Json
	{
		internal static readonly JsonSerializerOptions sOptions = new JsonSerializerOptions { IncludeFields = true, PropertyNameCaseInsensitive = true };

		/// <summary>
		/// json is JSON text, or an already parsed value that is written back to text first.
		/// </summary>
		public static T decodeObject<T>( object json )
		{
			string text = json as string ?? JsonSerializer.Serialize( json, sOptions );
			return JsonSerializer.Deserialize<T>( text, sOptions );
		}
	}

	public static class JsonExtensions
	{
		public static Dictionary<string, object> dictionaryFromJson( this string json )
		{
			return MiniJSON.Json.Deserialize( json ) as Dictionary<string, object>;
		}
	}
}
