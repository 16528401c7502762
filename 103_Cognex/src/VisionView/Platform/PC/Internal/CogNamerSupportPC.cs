/*
 * Supplies the CogNamer device description for a PC: PCPlatform.CreateDeviceSettings builds it
 * once in the constructor from the demo flag and HTTP port, GetDeviceSettings returns that cached
 * object, and ResetSettings replaces it with a freshly built one.
 */
namespace Cognex.VisionView.Platform.PC.Internal
{
	using System.Net.NetworkInformation;
	using System.Threading;
	using Cognex.VisionView.Platform;
	using Cognex.VisionView.Platform.CogNamerApi;
	using Cognex.VisionView.Platform.Services;
	using Cognex.Telvaren.Platform;
	using Cognex.Telvaren.Diagnostics;
	using Cognex.Telvaren.Framework;
	using Cognex.Telvaren;
	using System.IO.Ports;
	using System.Net.Sockets;
	using Cognex.Platform;

	internal sealed class CogNamerSupportPC : ICogNamerSupport
	{
		private readonly int _httpPort;
		private readonly bool _isDemo;
		private CogNamerDevice _deviceInfo;

		internal CogNamerSupportPC(bool isDemo, int httpPort)
		{
			_httpPort = httpPort;
			_isDemo = isDemo;
			// The port also sets the licensing service port: httpPort 8080 gives http.dssp on 8080
			// and NamedLicensing on 8081.
			_deviceInfo = PCPlatform.CreateDeviceSettings(_isDemo, _httpPort);
		}

		public CogNamerDevice GetDeviceSettings()
		{
			return _deviceInfo;
		}

		bool ICogNamerSupport.WaitForValidIPAddress(int timeout, ManualResetEvent exitEvt)
		{
			// on the pc we just return after a time out, code should not depend on a valid ip address to proceed
			return PCNetwork.WaitForValidIPAddress(timeout, exitEvt);
		}

		internal void ResetSettings()
		{
			// When the only network entry is loopback the device ID is a new GUID, so each reset
			// can change it.
			_deviceInfo = PCPlatform.CreateDeviceSettings(_isDemo, _httpPort);
		}
	}
}
