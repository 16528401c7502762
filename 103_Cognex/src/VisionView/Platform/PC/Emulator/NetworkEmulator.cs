using System;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Net;
using Cognex.VisionView.Platform.CogNamerApi;
using Cognex.VisionView.Platform.Services;
using System.Net;
using System.Net.NetworkInformation;
using Cognex.Telvaren.Diagnostics;
using System.Net.Sockets;
using System.Threading;

namespace Cognex.VisionView.Platform.PC.Emulator
{
	public class NetworkEmulator :INetworkControlService, INetworkService
	{
		#region INetworkControlService Members
		void INetworkControlService.SetDHCPTimeout(int timeout)
		{
		}

		void INetworkControlService.SetHostName(string hostname)
		{
		}

		void INetworkControlService.SetPrimaryNetworkInterface(TelvarenLocalNetworkInterface net)
		{
		}

		void INetworkControlService.SetNetworkInterface(TelvarenLocalNetworkInterface net)
		{
		}

		void INetworkControlService.ResetNetworkDriver(ManualResetEvent exitEvt)
		{
		}

		#endregion

		#region INetworkService Members

		TelvarenCogNamerDeviceInfo INetworkService.GetDeviceInfo()
		{
			return null;
		}

		TelvarenLocalNetworkInterface INetworkService.CreatePrimaryNetworkInterface()
		{
			return null;
		}

		int INetworkService.GetDHCPTimeout()
		{
			// -1 is returned as the DHCP timeout, not a measured or configured value.
			return -1;
		}

		string INetworkService.GetHostName()
		{
			return Dns.GetHostName();
		}

		string[] INetworkService.GetLocalDevices()
		{
			return new string[] { };
		}

		TelvarenLocalNetworkInterface[] INetworkService.CreateAllNetworkInterfaces()
		{
			return null;
		}

		IPAddress INetworkService.GetCurrentIP()
		{
			return IPAddress.Parse("0.0.0.0");
		}	

		string INetworkService.GetCurrentIPString()
		{
			return String.Empty;
		}

		/// <summary>
		/// Always succeeds at once, unlike PCNetwork.WaitForValidIPAddress, which polls the real
		/// adapters.
		/// </summary>
		bool INetworkService.WaitForValidIPAddress(int timeout, ManualResetEvent exitEvt)
		{
			// return true since we do not need an IP address on the pc to access win32
			return true;
		}

		#endregion
	}
}
