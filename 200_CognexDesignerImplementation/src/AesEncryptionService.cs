using System;
using System.IO;
using System.Security.Cryptography;
using Cognex.Designer.Core.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Implementation
{
	/// <summary>
	/// Implementation of the <see cref="IEncryptionService"/> service.
	/// </summary>
	public class AesEncryptionService<T> : IEncryptionService
		where T : HMAC, new()
	{
		private readonly byte[] salt;
		private readonly int keySizeBytes;
		private readonly int blockSizeBytes;
		private readonly int iterations;
		private readonly int _hashSize;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="AesEncryptionService{T}"/> class.
		/// </summary>
		public AesEncryptionService()
		{
			salt = new byte[] {0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08};
			keySizeBytes = 32;
			blockSizeBytes = 16;
			iterations = 1000;

			using (var hashAlgorithm = new T())
			{
				_hashSize = hashAlgorithm.HashSize;
			}
		}

		public int HashSize => _hashSize;

		/// <summary>
		/// Encrypts the <paramref name="data"/> with the given password.
		/// </summary>
		/// <param name="password">The password.</param>
		/// <param name="data">The data.</param>
		/// <returns>An encrypted byte array.</returns>
		public byte[] Encrypt(string password, byte[] data)
		{
			using (var deriveBytes = new Rfc2898DeriveBytes(password, salt, iterations))
			using (var algorithm = new AesManaged())
			using (var memoryStream = new MemoryStream())
			{
				using (var cryptoStream = new CryptoStream(
					memoryStream,
					algorithm.CreateEncryptor(
						deriveBytes.GetBytes(keySizeBytes),
						deriveBytes.GetBytes(blockSizeBytes)),
					CryptoStreamMode.Write))
				using (var binaryWriter = new BinaryWriter(cryptoStream))
				{
					binaryWriter.Write(data);
				}

				return memoryStream.ToArray();
			}
		}

		/// <summary>
		/// Decrypts the <paramref name="data"/> with the given password.
		/// </summary>
		/// <param name="password">The password.</param>
		/// <param name="data">The data.</param>
		/// <returns>A decrypted byte array.</returns>
		public byte[] Decrypt(string password, byte[] data)
		{
			using (var deriveBytes = new Rfc2898DeriveBytes(password, salt, iterations))
			using (var algorithm = new AesManaged())
			using (var memoryStream = new MemoryStream(data))
			using (var cryptoStream = new CryptoStream(
				memoryStream,
				algorithm.CreateDecryptor(
					deriveBytes.GetBytes(keySizeBytes),
					deriveBytes.GetBytes(blockSizeBytes)),
				CryptoStreamMode.Read))
			using (var binaryReader = new BinaryReader(cryptoStream))
			{
				return ToByteArray(binaryReader);
			}
		}

		private static byte[] ToByteArray(BinaryReader reader)
		{
			using (var stream = new MemoryStream())
			{
				var buffer = new byte[4096];
				int length;

				while ((length = reader.Read(buffer, 0, buffer.Length)) != 0)
				{
					stream.Write(buffer, 0, length);
				}

				return stream.ToArray();
			}
		}

		/// <summary>
		/// Gets the security signature for the data
		/// </summary>
		/// <param name="data">The data to protect.</param>
		/// <param name="key">The key to protect the data with.</param>
		/// <returns></returns>
		public byte[] GetSignature(byte[] data, byte[] key = null)
		{
			using (var hashAlgorithm = new T())
			{
				// if no key is specified pass in an empty key
				hashAlgorithm.Key = key ?? new byte[1];

				return hashAlgorithm.ComputeHash(data);
			}
		}

		/// <summary>
		/// Gets the security key from the given password.
		/// </summary>
		/// <param name="password">The password.</param>
		/// <returns> A security key token.</returns>
		public string GetSecurityKey(string password)
		{
			using (var deriveBytes = new Rfc2898DeriveBytes(password, salt, iterations))
			{
				var bytes = deriveBytes.GetBytes(keySizeBytes + blockSizeBytes);
				return Locator.Current.GetInstance<ITokenGenerator>().GenerateToken(Convert.ToBase64String(bytes));
			}
		}
	}
}
