/*
 * Lets Json.NET write any ICustomSerializable by serializing the object returned by its
 * ToSerializableObject in its place; reading back throws NotSupportedException.
 */
using System;
using Cognex.Designer.ProjectConverter.Core;
using Newtonsoft.Json;

namespace ProjectSerialization
{
	internal class CustomSerializableConverter : JsonConverter
	{
		private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		public override bool CanConvert(Type e)
		{
			return typeof(ICustomSerializable).IsAssignableFrom(e);
		}

		public override object ReadJson(JsonReader e, Type o, object r, JsonSerializer s)
		{
			throw new NotSupportedException();
		}

		public override void WriteJson(JsonWriter e, object o, JsonSerializer r)
		{
			ICustomSerializable customSerializable = (ICustomSerializable)o;
			object serializableObject;
			try
			{
				serializableObject = customSerializable.ToSerializableObject();
			}
			catch (Exception exception)
			{
				Logger.Error(exception, "Cannot serialize object of type " + o.GetType().Name);
				// A failed conversion is logged and written as JSON null, so the rest of the
				// document still serializes.
				serializableObject = null;
			}
			// Uses the calling serializer so its settings and converters also apply to the
			// substitute object.
			r.Serialize(e, serializableObject);
		}
	}
}
