using System;
using System.IO;

namespace Cognex.VisionPro.Implementation
{
	/// <summary>
	/// An in-memory stream whose contents are handed over as a list of byte arrays (CogSerialized keeps a
	/// saved object so) and can be rebuilt from such a list.
	/// </summary>
	public class CogMemoryStream : MemoryStream
	{
		public CogMemoryStream()
		{
		}

		/// <summary>A stream holding the arrays' bytes one after another, positioned at the start.</summary>
		public CogMemoryStream(byte[][] arrays)
		{
			if (arrays == null)
				throw new ArgumentNullException(nameof(arrays));
			foreach (byte[] array in arrays)
				if (array != null)
					Write(array, 0, array.Length);
			Position = 0;
		}

		/// <summary>The stream's whole contents (one array; an empty stream gives one empty array).</summary>
		public byte[][] ToByteArrays()
		{
			return new[] { ToArray() };
		}
	}
}
