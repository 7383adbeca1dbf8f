/*
 * Turns objects into bytes and back with BinaryFormatter, and keeps server data in a string-keyed
 * bag. The tests store leaderboard entries as Base64 of these bytes. A missing key reads as null,
 * which ToInt turns into 0 and ToString into an empty string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ServerActions
{
	public class ServerActions
	{
		public static byte[] Serialize(object data)
		{
			using (var stream = new MemoryStream())
			{
				new BinaryFormatter().Serialize(stream, data);
				return stream.ToArray();
			}
		}

		public static object Deserialize(byte[] data)
		{
			using (var stream = new MemoryStream(data))
			{
				return new BinaryFormatter().Deserialize(stream);
			}
		}
	}

	public class JSON
	{
		readonly Dictionary<string, object> fields = new Dictionary<string, object>();

		public object this[string key]
		{
			get
			{
				object value;
				return fields.TryGetValue(key, out value) ? value : null;
			}
			set { fields[key] = value; }
		}

		public int ToInt(string key)
		{
			return Convert.ToInt32(this[key]);
		}

		public string ToString(string key)
		{
			return Convert.ToString(this[key]);
		}
	}
}
