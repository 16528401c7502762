using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Saves an object to a file and loads it back. No part held this class; it is written from its callers (the
	/// application wizard's configuration, part 362), with only the members they call. Loading reads the binary
	/// format, binding the saved types through CogSerializationBinder.
	/// </summary>
	public class CogSerializer
	{
		/// <summary>
		/// Loads the object saved in the file.
		/// </summary>
		public static object LoadObjectFromFile(string path)
		{
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Binder = new CogSerializationBinder(null);
				return formatter.Deserialize(stream);
			}
		}

		/// <summary>
		/// Saves the object to the file with a formatter of the given type (e.g. BinaryFormatter).
		/// </summary>
		public static void SaveObjectToFile(object obj, string path, Type formatterType)
		{
			SaveObjectToFile(obj, path, formatterType, CogSerializationOptionsConstants.All);
		}

		/// <summary>Saves the object to the file in the binary format.</summary>
		public static void SaveObjectToFile(object obj, string path)
		{
			SaveObjectToFile(obj, path, typeof(BinaryFormatter));
		}

		/// <summary>
		/// Saves the object to the file with a formatter of the given type, writing only the parts that the options
		/// keep.
		/// </summary>
		public static void SaveObjectToFile(object obj, string path, Type formatterType, CogSerializationOptionsConstants options)
		{
			IFormatter formatter = (IFormatter)Activator.CreateInstance(formatterType);
			formatter.Context = new StreamingContext(StreamingContextStates.File, CogSerializationOptionsContext.FromOptionBits(options));
			formatter.SurrogateSelector = new CogSerializationSurrogateSelector(formatter.SurrogateSelector);
			using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
			{
				formatter.Serialize(stream, obj);
			}
		}

		/// <summary>Saves the object to the stream in the binary format.</summary>
		public static void SaveObjectToStream(object obj, Stream stream)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.SurrogateSelector = new CogSerializationSurrogateSelector(null);
			formatter.Serialize(stream, obj);
		}

		/// <summary>Loads an object saved in the binary format from the stream.</summary>
		public static object LoadObjectFromStream(Stream stream)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Binder = new CogSerializationBinder(null);
			return formatter.Deserialize(stream);
		}

		/// <summary>
		/// The formatter type the file was saved with: the binary format begins with its header record (byte 0),
		/// the SOAP format with XML ('&lt;'); null when the file is empty or neither.
		/// </summary>
		public static Type GetFileFormat(string path)
		{
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				int b;
				while ((b = stream.ReadByte()) == 0xEF || b == 0xBB || b == 0xBF || (b >= 0 && char.IsWhiteSpace((char)b)))
				{
				}
				if (b == 0)
					return typeof(BinaryFormatter);
				if (b == '<')
					return typeof(System.Runtime.Serialization.Formatters.Soap.SoapFormatter);
				return null;
			}
		}

		/// <summary>
		/// True when the saved data holds no member of that name (it was saved by a version without it), so the
		/// loading object keeps its default for it.
		/// </summary>
		public static bool GetIsDefault(SerializationInfo info, string name)
		{
			foreach (SerializationEntry entry in info)
				if (entry.Name == name)
					return false;
			return true;
		}

		/// <summary>A deep copy of the object, made by saving it and loading it back.</summary>
		public static object DeepCopyObject(object obj)
		{
			return DeepCopyObject(obj, CogSerializationOptionsConstants.All);
		}

		/// <summary>A deep copy of the object, made by saving the parts that the options keep and loading them back.</summary>
		public static object DeepCopyObject(object obj, CogSerializationOptionsConstants options)
		{
			if (obj == null)
				return null;
			StreamingContext context = new StreamingContext(StreamingContextStates.Clone, CogSerializationOptionsContext.FromOptionBits(options));
			BinaryFormatter formatter = new BinaryFormatter(new CogSerializationSurrogateSelector(null), context);
			formatter.Binder = new CogSerializationBinder(null);
			using (MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, obj);
				stream.Position = 0;
				return formatter.Deserialize(stream);
			}
		}
	}
}
