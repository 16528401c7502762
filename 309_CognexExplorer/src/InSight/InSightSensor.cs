/*
 * Adapts a SolmetorInSightSensor to IInSightSensor for firmware upgrades, working through a
 * private SolmetorInSight connection. Connect opens that connection in firmware-update-only mode
 * and caches the model number, firmware file name and reconnect delay, so those three properties
 * hold values only after Connect. StartFirmwareDownload asks the connected sensor to load the
 * firmware file over FTP, and SupportedByFirmware queries its flash memory size. Telnet port, user
 * name and password are read live from the connection.
 */
using System;
using System.Globalization;
using Cognex.InSight;
using Cognex.InSight.Sensor;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Internal;

namespace Cognex.Explorer.InSight
{
	internal class InSightSensor : IInSightSensor
	{
		private readonly ISolmetorExplorer mExplorer;
		private readonly SolmetorInSightSensor mSensor;
		private readonly SolmetorInSight mInSight = new SolmetorInSight();
		private string mModelNumber;
		private string mFirmwareUpgradeFilename;
		private int mFirmwareUpgradeReconnectDelay;

		internal InSightSensor(ISolmetorExplorer explorer, SolmetorInSightSensor sensor)
		{
			this.mExplorer = explorer;
			this.mSensor = sensor;
		}

		public void Connect()
		{
			string address = this.mSensor.Host.IPAddressString;
			// Falls back to the host name when the stored IP string is empty or not a valid host
			// address.
			if (address.Length == 0 || !SolmetorHost.IsValidHostIPAddress(address))
			{
				address = this.mSensor.Host.Name;
			}

			SolmetorIspClient client = this.mInSight.GetInternalIsp();
			client.FirmwareUpdateOnly = true;

			// Capabilities come from the sensor's attributes and are applied only when Create
			// returns one.
			SolmetorAdvancedCapabilities caps = SolmetorAdvancedCapabilities.Create(((ISolmetorDevice)this.mSensor).GetAttributes());
			if (caps != null)
			{
				client.AdvancedCapabilities = caps;
			}

			this.mInSight.Connect(address, this.mExplorer.Username, this.mExplorer.Password, true, false);

			// Cached here because the getters read these fields, not the live connection.
			this.mModelNumber = this.mInSight.Sensor.ModelNumber;
			this.mFirmwareUpgradeFilename = mInSight.Sensor.FirmwareUpgradeFilename;
			this.mFirmwareUpgradeReconnectDelay = mInSight.Sensor.FirmwareUpgradeReconnectDelay;

			// The permission check runs after connecting, so a failure leaves the connection open
			// until Disconnect is called.
			if (!this.mInSight.ConnectedUser.HasModifyPermission("IS.MNT"))
			{
				string message = string.Format(CultureInfo.CurrentCulture, 
					GlobalResources.GetString("err.7013"), mSensor.Name);
				throw new SolmetorSensorUpdateException(message);
			}
		}

		public void StartFirmwareDownload()
		{
			// The download is refused unless the connection is in the Result state.
			if (this.mInSight.State != SolmetorInSightState.Result)
			{
				throw new SolmetorSensorUpdateException(
					string.Format(CultureInfo.CurrentCulture, 
						GlobalResources.GetString("err.7011"), this.mSensor.Host.Name));
			}

			// The cached firmware file name is formatted into the FTP URL template and sent with
			// the explorer's credentials.
			this.mInSight.GetInternalIsp().SendLoadFile(
				string.Format(CultureInfo.InvariantCulture, Strings.NL("ftp://127.0.0.1/{0}"), this.FirmwareFilename),
				this.mExplorer.Username, this.mExplorer.Password);
		}

		public bool SupportedByFirmware(string versionString)
		{
			SolmetorHostVersion version = null;

			try
			{
				version = SolmetorHostVersion.Parse(versionString);
			}
			catch (ArgumentException) {}

			// Versions below 4.3.0, and strings for which Parse throws ArgumentException, return
			// true without querying the sensor.
			if (version != null && version.CompareTo(4, 3, 0) >= 0)
			{
				// Stays 32 when the query fails or its reply lacks the tags, which passes both
				// thresholds.
				double sizeValue = 32;

				// Get the sensor's memory size and see if it is great enough
				string result;
				int resultInt = this.mInSight.SendEvCommand("GetSystemConfig(\"FLASHMEMORY\")", out result);
				if (resultInt == 0 && result != null)
				{
					// Find the desired value, it comes back like: <String>32 MB (33554432 bytes)</String>
					int sizeStart = result.IndexOf("<String>");
					int sizeEnd = result.IndexOf("</String>");
					if (sizeStart >= 0 && sizeEnd >= 0)
					{
						// Takes the first space-separated word after "<String>": for "<String>32
						// MB (33554432 bytes)</String>" it is "32".
						string[] sizeArray = result.Substring(sizeStart + 8, sizeEnd - sizeStart - 7).Split(' ');
						if (sizeArray.Length > 0)
						{
							sizeValue = double.Parse(sizeArray[0]);
						}
					}
				}

				// Firmware from version 4.3.0 on needs at least 32MB of flash memory (16MB on isae models)
				if (this.mInSight.Sensor.ModelNumber.Contains("isae"))
				{
					return sizeValue >= 16;
				}
				return sizeValue >= 32;
			}
			return true;
		}

		public void Disconnect()
		{
			this.mInSight.Disconnect();
		}

		public string Name
		{
			get
			{
				return this.mSensor.Name;
			}
		}

		public string ModelNumber
		{
			get
			{
				return this.mModelNumber;
			}
		}

		public string FirmwareFilename
		{
			get
			{
				return this.mFirmwareUpgradeFilename;
			}
		}

		public int FirmwareReconnectDelay
		{
			get
			{
				return this.mFirmwareUpgradeReconnectDelay;
			}
		}

		public int TelnetPort
		{
			get
			{
				return this.mInSight.GetInternalIsp().Settings.NetworkSettings.TelnetPort;
			}
		}

		public string UserName
		{
			get
			{
				return this.mInSight.Username;
			}
		}

		public string Password
		{
			get
			{
				return this.mInSight.Password;
			}
		}
	}
}
