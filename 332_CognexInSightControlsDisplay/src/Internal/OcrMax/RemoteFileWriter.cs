using Cognex.InSight;
using Cognex.InSight.Ftp;
using System;
using System.IO;
using System.Net;
namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
	internal class RemoteFileWriter
	{
		public RemoteFileWriter(SolmetorInSight inSight, SolmetorInSightDisplay display)
		{
			this.InSight = inSight;
			this.Display = display;
		}

		public SolmetorInSight InSight
		{
			get;
			private set;
		}

		public SolmetorInSightDisplay Display
		{
			get;
			private set;
		}

		/// <summary>
		/// The parent display if there is one, otherwise the display itself, so the FTP port comes
		/// from the top-level display.
		/// </summary>
		private SolmetorInSightDisplay PrimaryDisplay
		{
			get
			{
				if (Display == null)
					return null;

				if (Display.ParentDisplay != null)
					return Display.ParentDisplay;

				return Display;
			}
		}

		public void WriteFile(string path, byte[] data)
		{
			string filePath = null;

			try
			{
				if (path.StartsWith("ftp://"))
				{
					filePath = Path.GetTempFileName();

					File.WriteAllBytes(filePath, data);

					string urlPath = path.Substring(6);

					int s = urlPath.IndexOf('/');
					// A target with no path after the host returns without uploading; the finally
					// block still deletes the temporary file.
					if (s == -1)
						return;

					string host = urlPath.Substring(0, s);
					string remotePath = urlPath.Substring(s + 1);

					using(var client = new SolmetorFtpClient())
					{
						client.UsePasswordEncryption = InSight.AdvancedCapabilities.ImprovedEncryptionSupported;
						// The host must be an IP address literal, because IPAddress.Parse throws
						// for a name.
						client.Connect(IPAddress.Parse(host), InSight.Username, InSight.Password, PrimaryDisplay.FtpPort);
						client.SendFileToInSight(filePath, remotePath);
						client.Disconnect();
					}
				}
				else
					File.WriteAllBytes(path, data);
			}
			finally
			{
				// Errors from deleting the temporary file are swallowed, so they never replace the
				// result or exception of the write.
				try
				{
					if (!string.IsNullOrEmpty(filePath))
						File.Delete(filePath);
				}
				catch
				{ 
					// ignore
				}
			}
		}
	}
}
