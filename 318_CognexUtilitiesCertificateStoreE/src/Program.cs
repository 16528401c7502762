using System;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace Cognex.Utilities.CertificateStoreEditor
{
	class Program
	{
		/// <summary>
		/// This command line application requires one argument --
		/// the hex-encoded DER byte array of the certificate to install
		/// into the local machine's trusted root store.
		/// Successful installation will result in exit code 0; a failure
		/// will result in a non-zero exit code.
		/// </summary>
		static void Main(string[] args)
		{
			try
			{
				if (args.Length == 1)
				{
					byte[] bytes = ToByteArray(args.First());
					X509Store store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
					// Add needs ReadWrite. If the process lacks rights to the machine root store,
					// Open throws and the exit code is -1.
					store.Open(OpenFlags.ReadWrite);
					X509Certificate2 certificateToInject = new X509Certificate2(bytes);
					store.Add(certificateToInject);
					store.Close();
				}
				else
				{
					throw new ArgumentException("Exactly one argument is required: the hex-encoded certificate.");
				}
			}
			catch (Exception exception)
			{
				// The message goes only to trace listeners, so the caller sees just the exit code.
				Trace.WriteLine(exception.Message);
				Environment.Exit(-1);
			}
		}

		/// <summary>
		/// Convenience method to convert the hex-encoded byte-array.
		/// </summary>
		static byte[] ToByteArray(string hexString)
		{
			byte[] returnBytes = new byte[hexString.Length / 2];
			// Each pair of hex digits becomes one byte, so "0A1F" gives {0x0A, 0x1F}. An odd
			// length makes the last Substring throw, and a non-hex digit makes Convert.ToByte
			// throw. Main catches either and exits with -1.
			for (int i = 0; i < hexString.Length; i += 2)
				returnBytes[i / 2] = Convert.ToByte(hexString.Substring(i, 2), 16);
			return returnBytes;
		}
	}
}
