using System;

namespace Cognex.Explorer.InSight
{
	internal interface IFirmwareServer : IDisposable
	{
		/// <summary>
		/// May throw SolmetorSensorUpdateException when the version cannot be read.
		/// </summary>
		string FirmwareVersion { get; }

		bool ContainsFirmwareFile(string filename);

		void InitFirmwareServerTelnet(int telnetPort, string username, string password);

		event FirmwareUpdateEventHandler Progress;
	}
}
