// Stand-in for the MiniJSON plug-in (ANMiniJSON.Json): Deserialize hands on to System.Text.Json.
// Objects become Dictionary<string, object>, arrays List<object>; text that is not JSON gives null.
using System.Collections.Generic;
using System.Text.Json;

namespace ANMiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			if(json == null)
				return null;
			try
			{
				using(JsonDocument document = JsonDocument.Parse(json))
					return Convert(document.RootElement);
			}
			catch(JsonException)
			{
				return null;
			}
		}

		static object Convert(JsonElement element)
		{
			switch(element.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> map = new Dictionary<string, object>();
					foreach(JsonProperty property in element.EnumerateObject())
						map[property.Name] = Convert(property.Value);
					return map;
				case JsonValueKind.Array:
					List<object> list = new List<object>();
					foreach(JsonElement item in element.EnumerateArray())
						list.Add(Convert(item));
					return list;
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					long whole;
					if(element.TryGetInt64(out whole))
						return whole;
					return element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}
