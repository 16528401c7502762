/*
 * Declares the sensor operations and values a firmware upgrade needs, so FirmwareUpgradeController
 * works against any implementation.
 */
namespace Cognex.Explorer.InSight
{
	internal interface IInSightSensor
	{
		void Connect();
		void StartFirmwareDownload();
		void Disconnect();

		string Name { get; }
		string ModelNumber { get; }
		string FirmwareFilename { get; }
		int FirmwareReconnectDelay { get; }
		int TelnetPort { get; }
		string UserName { get; }
		string Password { get; }
		bool SupportedByFirmware(string version);
	}
}
