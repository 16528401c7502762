/*
 * Reads and writes whole files as byte arrays, holding the file open with read sharing so other
 * readers are not blocked meanwhile.
 */
using System;
using System.IO;

namespace Cognex.Telvaren.InSight.Controls.OCRMax.AutoTune
{ 
	public static class FileExtention
	{
		public static byte[] ReadAllBytes(string path)
		{
			byte[] bytes;
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				int index = 0;
				long length = stream.Length;
				// Array sizes are int, so a file longer than int.MaxValue bytes is rejected before
				// allocating.
				if (length > 0x7fffffff)
				{
					throw new IOException("IO.IO_FileTooLong2GB");
				}
				int count = (int)length;
				bytes = new byte[count];
				// Stream.Read may return fewer bytes than requested, so the loop advances the
				// offset until the remaining count reaches zero.
				while (count > 0)
				{
					int n = stream.Read(bytes, index, count);
					index += n;
					count -= n;
				}
			}
			return bytes;
		}

		public static void WriteAllBytes(string path, byte[] bytes)
		{
			if (bytes == null)
			{
				throw new ArgumentNullException("bytes");
			}
			using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read))
			{
				stream.Write(bytes, 0, bytes.Length);
			}
		}
	}
}
