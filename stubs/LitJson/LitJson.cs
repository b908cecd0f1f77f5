// Stand-in for LitJson: the served package lacks JsonMapper.ToJson(object,bool,bool) and cannot read
// Dictionary<int,...>, so this hands on to System.Text.Json (public fields included).
using System;
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace LitJson
{
	public static class JsonMapper
	{
		private static JsonSerializerOptions _options=new JsonSerializerOptions{IncludeFields=true};

		public static string ToJson(object obj,bool prettyPrint,bool unused)
		{
			return JsonSerializer.Serialize(obj,obj.GetType(),new JsonSerializerOptions(_options){WriteIndented=prettyPrint});
		}

		public static T ToObject<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json,_options);
		}
	}

	/// <summary>A JSON object built key by key.</summary>
	public class JsonData
	{
		private Dictionary<string,object> _values=new Dictionary<string,object>();

		public object this[string key]
		{
			set {_values[key]=value;}
		}

		public string ToJson()
		{
			return JsonSerializer.Serialize(_values,new JsonSerializerOptions{Encoder=JavaScriptEncoder.UnsafeRelaxedJsonEscaping});
		}
	}
}
