using System.Composition;
using System.IO;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;

namespace Cognex.Designer.Implementation
{
	/// <summary>
	/// Converter for <see cref="BinaryObject"/>.
	/// </summary>
	[Export(typeof(ILargeObjectConverter))]
	[Shared]
	public class BinaryObjectConverter : ILargeObjectConverter
	{
		#region ILargeObjectConverter members

		/// <summary>
		/// Determines if this type can be supported by the converter.
		/// </summary>
		/// <param name="type">The type to check.</param>
		/// <returns>True if <see cref="BinaryObject"/> else false.</returns>
		public bool CanConvert(System.Type type)
		{
			return type == typeof(BinaryObject);
		}

		/// <summary>
		/// Converts the binary object to a byte array.
		/// </summary>
		/// <param name="value">The objet to convert.</param>
		/// <returns>A byte array with the data.</returns>
		public byte[] ToByteArray(object value)
		{
			return ((BinaryObject)value).RawData;
		}

		/// <summary>
		/// Converts the binary object into a stream.
		/// </summary>
		/// <param name="value">The object to convert.</param>
		/// <param name="destinationStream">The stream to write to.</param>
		public void ToStream(object value, Stream destinationStream)
		{
			// Just write the bytes out to the stream
			var obj = (byte[])((BinaryObject)value).RawData;
			destinationStream.Write(obj, 0, obj.Length);
		}

		/// <summary>
		/// Converts a byte array into a binary object.
		/// </summary>
		/// <param name="type">The type of object being converted.</param>
		/// <param name="data">The data.</param>
		/// <returns>A <see cref="BinaryObject"/>.</returns>
		public object ToObject(System.Type type, byte[] data)
		{
			var obj = new BinaryObject
			{
				RawData = data
			};

			return obj;
		}

		/// <summary>
		/// Converts a stream of data into a binary object.
		/// </summary>
		/// <param name="type">The type of object being converted.</param>
		/// <param name="sourceStream">The stream to read.</param>
		/// <returns>A <see cref="BinaryObject"/>.</returns>
		public object ToObject(System.Type type, Stream sourceStream)
		{
			// Read the entire stream of bytes out into a byte array to feed into our object.
			using var stream = new MemoryStream();
			sourceStream.CopyTo(stream);

			return ToObject(type, stream.ToArray());
		}
		#endregion
	}
}
