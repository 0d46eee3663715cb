// Stand-in for the JsonFx library (not served here): only the four attributes the code uses; ClientSDK.Utils.Json honours them.
using System;

namespace JsonFx.Json {
	public class JsonNameAttribute(string name) : Attribute {
		public string Name { get; } = name;
	}

	public class JsonIgnoreAttribute : Attribute {}

	public class JsonConstructorAttribute : Attribute {}

	public class JsonValueAttribute : Attribute {}
}
