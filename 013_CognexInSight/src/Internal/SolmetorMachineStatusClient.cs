using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.Serialization;
using Cognex.InSight.Internal.Resources;
using Cognex.InSight.NativeMode;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Used to retrieve In-Sight status
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	[System.Runtime.InteropServices.Guid("602FBAC9-898B-4518-9D6F-65FF5945320A")]
	public sealed class SolmetorMachineStatusClient : IDisposable
	{
		private readonly SolmetorNativeModeClient mNativeModeClient;
		private IPAddress mIPAddress;

		/// <summary>
		/// Construct the machine stats object
		/// </summary>
		public SolmetorMachineStatusClient()
		{
			mNativeModeClient = new SolmetorNativeModeClient();
		}

		/// <summary>
		/// Disconnect calls this method, so the status client can be reconnected after a
		/// disconnect.
		/// </summary>
		void IDisposable.Dispose()
		{
			mNativeModeClient.Disconnect();

			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Connect to the In-Sight status port and begin sampling.
		/// </summary>
		/// <param name="address">The IP address of the In-Sight to connect to.</param>
		[System.Runtime.InteropServices.ComVisible(false)]
		public void Connect(IPAddress address)
		{
			mIPAddress = address;
			// The status commands go over port 1070; both Connect overloads use the same port.
			mNativeModeClient.Connect(address, 1070);
		}

		/// <summary>
		/// Connect to the In-Sight status port and begin sampling.
		/// </summary>
		/// <param name="hostname">The IP address of the In-Sight to connect to.</param>
		public void Connect(String hostname)
		{
			// The resolved address is kept, so RemoteIPAddress is set after a connect by hostname.
			mIPAddress = SolmetorInSight.DnsResolve(hostname);
			mNativeModeClient.Connect(mIPAddress, 1070);
		}

		/// <summary>
		/// Disconnects the connection to the In-Sight status port and resets the 
		/// list of collected samples.
		/// </summary>
		public void Disconnect()
		{
			((IDisposable)this).Dispose();
		}

		/// <summary>
		/// Gets whether the SolmetorMachineStatusClient object is connected to an In-Sight
		/// status port.
		/// </summary>
		public bool Connected
		{
			get { return mNativeModeClient.Connected; }
		}

		/// <summary>
		/// Gets the IP address of the In-Sight status port to which the SolmetorMachineStatusClient object
		/// connects.
		/// </summary>     
		[System.Runtime.InteropServices.ComVisible(false)]
		public IPAddress RemoteIPAddress
		{
			get { return mIPAddress; }
		}

		/// <summary>
		/// Gets the IP address of the In-Sight status port to which the SolmetorMachineStatusClient object
		/// connects.
		/// </summary>     
		public string RemoteIPAddressString
		{
			get { return mIPAddress.ToString(); }
		}

		/// <summary>
		/// Returns null when not connected, when the camera rejects the buffer index, or when any
		/// step fails. A failure also drops the connection, so callers should check Connected
		/// before retrying.
		/// </summary>
		public SolmetorMachineStatus GetStatusBuffer(int bufferIndex)
		{
			if (!mNativeModeClient.Connected)
			{
				return null;
			}

			SolmetorMachineStatus ms = null;

			try
			{
				string command = Strings.NL("getmsbuffer(") + bufferIndex + Strings.NL(")");
				mNativeModeClient.SendCommandNoWait(command);

				string preamble = mNativeModeClient.GetRawResponseLine();
				// An empty first line is taken as a lost link, so the client disconnects.
				if (preamble == "")
				{
					mNativeModeClient.Disconnect();
					return null;
				}

				// first is the boolean success (1) or failure (0).
				int success = Int32.Parse(preamble, CultureInfo.InvariantCulture);
				// It returns "0" if invalid buffer index was passed to it.
				if (success != 1)
				{
					// A rejected index keeps the connection open; only exceptions and empty
					// replies disconnect.
					return null;
				}

				// next is the length of the ASCII xml that follows
				preamble = mNativeModeClient.GetRawResponseLine();
				int responseSize = Int32.Parse(preamble, CultureInfo.InvariantCulture);

				// Grab that XML as a string and parse it into the members of a SolmetorMachineStatus object.
				int bomBytes = 0;
				byte[] bytesFromCamera = mNativeModeClient.GetResponseBytes(responseSize);
				int bytesForEncoding = bytesFromCamera.Length;
				// A leading zero byte is skipped before decoding. For example, a reply of 500
				// bytes starting with 0 decodes 499 bytes from offset 1.
				if (bytesFromCamera[0] == 0)
				{
					bomBytes = 1;
					bytesForEncoding--;
				}

				string xml = IspEncoding.GetEncoding().GetString(bytesFromCamera, bomBytes,
				                                                 bytesForEncoding);

				using (StringReader sr = new StringReader(xml))
				{
					XmlSerializer serializer = new XmlSerializer(typeof(MachineStatus));
					// DTDs are ignored and no resolver is set, so the XML cannot pull in external
					// content.
					XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
					MachineStatus ms2 = (MachineStatus)serializer.Deserialize(XmlReader.Create(sr, settings));
					ms = new SolmetorMachineStatus(ms2);
				}
			}
			catch (Exception)
			{
				mNativeModeClient.Disconnect();
			}

			return ms;
		}

		/// <summary>
		/// Follows the same reply format as GetStatusBuffer: a success flag line, a length line,
		/// then that many bytes of XML.
		/// </summary>
		public SolmetorDiagnosticLog GetDiagnosticLog()
		{
			if (!mNativeModeClient.Connected)
			{
				return null;
			}

			SolmetorDiagnosticLog dl = null;

			try
			{
				String command = Strings.NL("getdiagnosticlog()");
				mNativeModeClient.SendCommandNoWait(command);

				string preamble = mNativeModeClient.GetRawResponseLine();
				if (preamble == "")
				{
					mNativeModeClient.Disconnect();
					return null;
				}

				// first is the boolean success (1) or failure (0).
				int success = Int32.Parse(preamble, CultureInfo.InvariantCulture);
				if (success != 1)
				{
					return null;
				}

				// next is the length of the ASCII xml that follows
				preamble = mNativeModeClient.GetRawResponseLine();
				int responseSize = Int32.Parse(preamble, CultureInfo.InvariantCulture);

				// Grab that XML as a string and parse it into the members of a SolmetorDiagnosticLog object.
				int bomBytes = 0;
				byte[] bytesFromCamera = mNativeModeClient.GetResponseBytes(responseSize);
				int bytesForEncoding = bytesFromCamera.Length;
				if (bytesFromCamera[0] == 0)
				{
					bomBytes = 1;
					bytesForEncoding--;
				}

				string xml = IspEncoding.GetEncoding().GetString(bytesFromCamera, 0,
				                                                 bytesFromCamera.Length);

				// The stream skips a leading zero byte, the same way the status buffer reply does.
				using (MemoryStream ms = new MemoryStream(bytesFromCamera, bomBytes, bytesForEncoding))
				{
					XmlSerializer serializer = new XmlSerializer(typeof(DiagnosticLog));
					XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
					DiagnosticLog dl2 = (DiagnosticLog)serializer.Deserialize(XmlReader.Create(ms, settings));
					dl = new SolmetorDiagnosticLog(dl2);
				}
			}
			catch (Exception)
			{
				mNativeModeClient.Disconnect();
			}

			return dl;
		}
	}
}
