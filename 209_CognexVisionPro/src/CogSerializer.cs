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
			IFormatter formatter = (IFormatter)Activator.CreateInstance(formatterType);
			using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
			{
				formatter.Serialize(stream, obj);
			}
		}
	}
}
