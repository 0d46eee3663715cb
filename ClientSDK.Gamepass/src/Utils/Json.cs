/*
 * Serializes and parses with System.Text.Json while honouring JsonFx attributes. Fields are
 * included, JsonIgnore drops a member, JsonName renames it, and a property with a non-public
 * setter becomes writable. Both public methods build a fresh options object carrying the Members
 * modifier and ValueConverter on every call.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Fx = JsonFx.Json;

namespace ClientSDK.Utils {

	public static class Json {

		public static string GetJsonString(object value, bool prettyPrint, bool skipNull) {
			// Serializing as the runtime type keeps the members of derived classes; a null value
			// is passed as object and gives the text null.
			return JsonSerializer.Serialize(value, value == null ? typeof(object) : value.GetType(), Options(prettyPrint, skipNull));
		}

		public static T GetObjectFromJson<T>(string json) {
			return JsonSerializer.Deserialize<T>(json, Options(false, false));
		}

		private static JsonSerializerOptions Options(bool prettyPrint, bool skipNull) {
			JsonSerializerOptions options = new JsonSerializerOptions {
				WriteIndented = prettyPrint,
				IncludeFields = true,
				DefaultIgnoreCondition = skipNull ? JsonIgnoreCondition.WhenWritingNull : JsonIgnoreCondition.Never,
				TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { Members } }
			};
			options.Converters.Add(new ValueConverter());
			return options;
		}

		private static void Members(JsonTypeInfo info) {
			// ToList copies the list, since removing from info.Properties while enumerating it
			// would throw.
			foreach (JsonPropertyInfo property in info.Properties.ToList()) {
				MemberInfo member = (MemberInfo)property.AttributeProvider;
				if (member.IsDefined(typeof(Fx.JsonIgnoreAttribute))) {
					info.Properties.Remove(property);
				}
				Fx.JsonNameAttribute name = member.GetCustomAttribute<Fx.JsonNameAttribute>();
				if (name != null) {
					property.Name = name.Name;
				}
				// The default resolver leaves Set null for a non-public setter, but SetMethod also
				// returns a non-public accessor, so such a property is filled through reflection.
				if (property.Set == null && member is PropertyInfo setter && setter.SetMethod != null) {
					property.Set = setter.SetValue;
				}
			}
		}

		/// <summary>
		/// Gives the first member that carries the attribute, or null if none does.
		/// </summary>
		private static T Marked<T>(T[] members, Type attribute) where T : MemberInfo {
			return members.FirstOrDefault(m => m.IsDefined(attribute));
		}

		// A type with a [JsonValue] method is written as its result and read through its [JsonConstructor] constructor.
		private class ValueConverter : JsonConverterFactory {
			public override bool CanConvert(Type type) {
				return Marked(type.GetMethods(), typeof(Fx.JsonValueAttribute)) != null;
			}

			public override JsonConverter CreateConverter(Type type, JsonSerializerOptions options) {
				return (JsonConverter)Activator.CreateInstance(typeof(ValueConverter<>).MakeGenericType(type));
			}
		}

		private class ValueConverter<T> : JsonConverter<T> {
			private readonly MethodInfo value = Marked(typeof(T).GetMethods(), typeof(Fx.JsonValueAttribute));
			private readonly ConstructorInfo constructor = Marked(typeof(T).GetConstructors(), typeof(Fx.JsonConstructorAttribute));

			public override T Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions options) {
				// Reads the JSON as the type of the constructor's first parameter and passes that
				// value alone; a type without a public [JsonConstructor] constructor can be
				// written but not read.
				return (T)constructor.Invoke(new[] { JsonSerializer.Deserialize(ref reader, constructor.GetParameters()[0].ParameterType, options) });
			}

			public override void Write(Utf8JsonWriter writer, T obj, JsonSerializerOptions options) {
				JsonSerializer.Serialize(writer, value.Invoke(obj, null), options);
			}
		}
	}

}
