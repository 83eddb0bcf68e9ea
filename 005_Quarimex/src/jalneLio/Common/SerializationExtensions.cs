/*
 * Turns objects into UTF-8 JSON text and back, using a new serializer on each call and passing
 * along any known types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace jalneLio.Common
{
	/// <summary>
	/// DataContract JSON, the wire text of the exchange with Main and of stored events.
	/// </summary>
	public static class SerializationExtensions
	{
		public static string ToJson(this object value, IEnumerable<Type> knownTypes = null)
		{
			// Null gives a null string, not the text null.
			if (value == null)
				return null;

			using (var stream = new MemoryStream())
			{
				new DataContractJsonSerializer(value.GetType(), knownTypes).WriteObject(stream, value);
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		public static T FromJson<T>(this string json, IEnumerable<Type> knownTypes = null)
		{
			// Null text throws from GetBytes, so pass only text that ToJson made from an object.
			using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
			{
				return (T)new DataContractJsonSerializer(typeof(T), knownTypes).ReadObject(stream);
			}
		}
	}
}
