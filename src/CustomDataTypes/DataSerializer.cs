/*
 * Serializes only the public fields tagged with DataIndexAttribute, each under its index as a
 * string key. GetObjectData writes them, and the protected constructor reads them back by the same
 * keys.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace CustomDataTypes
{
	[AttributeUsage(AttributeTargets.Field)]
	public class DataIndexAttribute : Attribute
	{
		public readonly int index;

		public DataIndexAttribute(int index)
		{
			this.index = index;
		}
	}

	[Serializable]
	public class DataSerializer<T> : ISerializable
	{
		public DataSerializer()
		{
		}

		protected DataSerializer(SerializationInfo info, StreamingContext context)
		{
			foreach (FieldInfo field in typeof(T).GetFields())
				foreach (DataIndexAttribute data in field.GetCustomAttributes(typeof(DataIndexAttribute), false))
					field.SetValue(this, info.GetValue(data.index.ToString(), field.FieldType));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Fields are looked up on T but read from this object, so T has to be the deriving
			// class.
			foreach (FieldInfo field in typeof(T).GetFields())
				foreach (DataIndexAttribute data in field.GetCustomAttributes(typeof(DataIndexAttribute), false))
					info.AddValue(data.index.ToString(), field.GetValue(this), field.FieldType);
		}
	}
}
