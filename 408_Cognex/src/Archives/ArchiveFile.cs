/*
 * Opens a zip file through DotNetZip with UTF-8 entry names and applies the given password, so
 * callers can share one opened ZipFile and its encoding.
 */
using System.Text;
using Ionic.Zip;

namespace Archives
{
	internal class ArchiveFile
	{
		public ArchiveFile(string fileName, string password = null)
		{
			this.zipFile = Open(fileName, password);
		}

		public Encoding GetEncoding()
		{
			return encoding;
		}

		public ZipFile GetZipFile()
		{
			return this.zipFile;
		}

		public static ZipFile Open(string fileName, string password)
		{
			// A null, empty or whitespace password leaves Encryption at None. Any other password
			// selects WinZip AES-256.
			return new ZipFile(fileName, encoding)
			{
				Password = password,
				Encryption = string.IsNullOrWhiteSpace(password) ? EncryptionAlgorithm.None : EncryptionAlgorithm.WinZipAes256
			};
		}

		private static readonly Encoding encoding = Encoding.UTF8;

		private readonly ZipFile zipFile;
	}
}
