using Cognex.InSight.Net;
using Cognex.InSight.Sensor;
using Cognex.InSight.Net.Attributes;

namespace Cognex.InSight.Internal
{
	/// <summary>Values for the status of an InSight slave device.</summary>
	public enum SolmetorInSightSlaveStatus
	{
		/// <summary>Connected</summary>
		Connected = 1,

		/// <summary>Disconnected</summary>
		Disconnected = 2,
	}

	/// <summary>
	/// Defines the interface for an object representing a configured InSight Slave.
	/// </summary>
	public interface ISolmetorInSightSlave : ISolmetorInSightMasterSlave
	{
		/// <summary>
		/// Gets the port listened on for connections from planned master device.
		/// </summary>
		int ListenPort { get; }

		/// <summary>
		/// Gets the slave's status.
		/// </summary>
		SolmetorInSightSlaveStatus Status { get; }

		/// <summary>
		/// Gets the host name of the planned master device.
		/// </summary>
		string MasterHostName { get; }
	}


	/// <summary>
	/// An object representing a configured InSight Slave.
	/// </summary>
	public class SolmetorInSightSlave : ISolmetorInSightSlave
	{
		/// <summary>
		/// Initializes a new instance of the SolmetorInSightSlave class.
		/// </summary>
		/// <param name="sensor">The host sensor containing the slave attribute.</param>
		public SolmetorInSightSlave(SolmetorHostSensor sensor)
		{
			// A null sensor is accepted; every property then falls back to a default (empty host
			// names, port 0, model -1, status 0) instead of throwing.
			HostSensor = sensor;
		}

		/// <summary>
		/// Returns a value indicating whether the specified host sensor can support a
		/// slave configuration.
		/// </summary>
		/// <param name="sensor">The host to be tested.</param>
		/// <returns>
		/// true if the host sensor supports master/slave, and can be a slave
		/// device.
		/// </returns>
		public static bool CanBeSlave(SolmetorHostSensor sensor)
		{
			// A null sensor cannot be a slave, so ConditionalCreate returns null for it rather
			// than building an instance around nothing.
			if (sensor == null)
			{
				return false;
			}
			if (!sensor.SupportsFeature(SolmetorSupportedFeatures.MasterSlave))
			{
				return false;
			}
			// Only sensors that support the master/slave feature and also support the slave-only
			// tool qualify, which is the exact opposite of the final test in CanBeMaster.
			return sensor.SupportsTool(SolmetorSupportedTools.SlaveOnly);
		}

		/// <summary>
		/// Returns an instance of this object if the specified host sensor is capable
		/// of being a slave device.
		/// </summary>
		/// <param name="sensor">The host to be tested.</param>
		/// <returns>
		/// A SolmetorInSightSlave instance if the host sensor supports master/slave
		/// operation as a slave device; null if not.
		/// </returns>
		public static SolmetorInSightSlave ConditionalCreate(SolmetorHostSensor sensor)
		{
			if (!CanBeSlave(sensor))
			{
				return null;
			}
			return new SolmetorInSightSlave(sensor);
		}

		/// <summary>Gets the host sensor with which this slave is associated.</summary>
		public SolmetorHostSensor HostSensor { get; private set; }

		/// <summary>
		/// Every getter below reads this once into a local, so that a null sensor or a missing
		/// slave attribute is handled by one null check per property.
		/// </summary>
		private SolmetorSlaveDeviceConfigurationAttribute SlaveAttribute
		{
			get
			{
				if (HostSensor == null)
				{
					return null;
				}
				return HostSensor.SlaveDeviceAttribute;
			}
		}

		/// <summary>
		/// Gets the model number of the device as it is perceived by the configuration tool.
		/// </summary>
		public int ModelNumber
		{
			get
			{
				SolmetorSlaveDeviceConfigurationAttribute slave = SlaveAttribute;
				if (slave == null)
				{
					// -1 marks an unknown model when there is no slave attribute.
					return -1;
				}
				return slave.ModelNumber;
			}
		}
		/// <summary>Gets the port on which the planned master will listen for a slave connection.</summary>
		public int ListenPort
		{
			get
			{
				SolmetorSlaveDeviceConfigurationAttribute slave = SlaveAttribute;
				if (slave == null)
				{
					return 0;
				}
				return slave.PortNumber;
			}
		}
		/// <summary>Gets the slave's status.</summary>
		public SolmetorInSightSlaveStatus Status
		{
			get
			{
				SolmetorSlaveDeviceConfigurationAttribute slave = SlaveAttribute;
				if (slave == null)
				{
					// 0 is not a named member of SolmetorInSightSlaveStatus, so callers comparing
					// against Connected or Disconnected will match neither when the attribute is
					// absent.
					return (SolmetorInSightSlaveStatus)(0);
				}
				// The raw integer is cast without any range check, so an unexpected status value
				// comes through as an unnamed enum value.
				return (SolmetorInSightSlaveStatus)(slave.Status);
			}
		}
		/// <summary>Gets the host name of this device.</summary>
		public string HostName
		{
			get
			{
				if (HostSensor == null)
				{
					return string.Empty;
				}
				return HostSensor.Name;
			}
		}
		
		/// <summary>Gets the host name of the planned master device.</summary>
		public string MasterHostName
		{
			get
			{
				SolmetorSlaveDeviceConfigurationAttribute slave = SlaveAttribute;
				if (slave == null)
				{
					return string.Empty;
				}
				return slave.MasterHostName;
			}
		}
		/// <summary>
		/// Gets a value indicating whether this slave device is present.  For a slave, this
		/// is always true.
		/// </summary>
		public bool IsPresent { get { return true; } }
		/// <summary>
		/// Gets a value indicating whether this slave is configured to a master.
		/// </summary>
		public bool IsConfigured
		{
			get
			{
				// This depends only on the master host name; a null sensor or attribute yields an
				// empty name, so the slave reports itself as not configured.
				return !string.IsNullOrEmpty(MasterHostName);
			}
		}
	}
}
