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
			if (value == null)
				return null;

			using (var stream = new MemoryStream())
			{
				new DataContractJsonSerializer(value.GetType(), knownTypes).WriteObject(stream, value);
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}
	}
}
