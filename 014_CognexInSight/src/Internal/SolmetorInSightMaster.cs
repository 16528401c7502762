using Cognex.InSight.Net;
using Cognex.InSight.Sensor;
using Cognex.InSight.Net.Attributes;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Defines the interface to an object representing an InSight master device.
	/// </summary>
	public interface ISolmetorInSightMaster : ISolmetorInSightMasterSlave
	{
		/// <summary>
		/// Gets the maximum number of slaves for this device.
		/// </summary>
		int MaxSlaveCount { get; }

		/// <summary>
		/// Gets an array of SolmetorInSightSlaveReference objects configured to operate
		/// as slaves for this device.
		/// </summary>
		SolmetorInSightSlaveReference[] Slaves { get; }
	}


	/// <summary>
	/// An object representing an InSight master device.
	/// </summary>
	public class SolmetorInSightMaster : ISolmetorInSightMaster
	{
		/// <summary>
		/// Initializes a new instance of the SolmetorInSightMaster class.
		/// </summary>
		/// <param name="sensor">The sensor on which the master is operating.</param>
		public SolmetorInSightMaster(SolmetorHostSensor sensor)
		{
			// A null sensor is accepted; MaxSlaveCount then defaults to 3, Slaves to an empty
			// array and ModelNumber to -1.
			HostSensor = sensor;
		}

		/// <summary>
		/// Determines if a sensor supports master/slave and can be a master device.
		/// </summary>
		/// <param name="sensor">The host to be tested.</param>
		/// <returns>
		/// true if the host sensor supports master/slave and can operate as a master
		/// device.
		/// </returns>
		public static bool CanBeMaster(SolmetorHostSensor sensor)
		{
			if (sensor == null)
			{
				return false;
			}
			if (!sensor.SupportsFeature(SolmetorSupportedFeatures.MasterSlave))
			{
				return false;
			}
			// A sensor that supports master/slave can be a master unless it is slave-only, so
			// CanBeMaster and CanBeSlave never both return true for the same sensor.
			return !sensor.SupportsTool(SolmetorSupportedTools.SlaveOnly);
		}

		/// <summary>
		/// If the specified host sensor supports master/slave and can be a master
		/// device, returns an instance of this object.
		/// </summary>
		/// <param name="sensor">The host to be tested.</param>
		/// <returns>
		/// An instance of SolmetorInSightMaster if the sensor supports master/slave
		/// operation as a master; null if not.
		/// </returns>
		public static SolmetorInSightMaster ConditionalCreate(SolmetorHostSensor sensor)
		{
			if (!CanBeMaster(sensor))
			{
				return null;
			}
			return new SolmetorInSightMaster(sensor);
		}
		
		/// <summary>Gets the host with which this device is associated.</summary>
		public SolmetorHostSensor HostSensor { get; private set; }

		private SolmetorMasterDeviceConfigurationAttribute MasterAttribute
		{
			get
			{
				if (HostSensor == null)
				{
					return null;
				}
				return HostSensor.MasterDeviceAttribute;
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
		/// <summary>Gets the maximum number of slaves for this device.</summary>
		public int MaxSlaveCount
		{
			get
			{
				SolmetorMasterDeviceConfigurationAttribute master = MasterAttribute;
				if (master == null)
				{
					// Without a master attribute a fixed limit of 3 is reported instead of the
					// device's own value.
					return 3;
				}
				return master.MaxSlaveCount;
			}
		}
		/// <summary>Gets an array of SolmetorInSightSlaveReference objects configured to 
		/// operate as slaves for this device.</summary>
		public SolmetorInSightSlaveReference[] Slaves
		{
			get
			{
				SolmetorMasterDeviceConfigurationAttribute master = MasterAttribute;
				if (master == null)
				{
					// An empty array is returned rather than null, so callers can always enumerate
					// the result.
					return new SolmetorInSightSlaveReference[0];
				}
				// The attribute's own array is returned, not a copy, so changes made to its
				// elements by a caller show up in the attribute.
				return master.Slaves;
			}
		}
		/// <summary>
		/// Gets a value indicating whether this master device is present.  For a master, this
		/// is always true.
		/// </summary>
		public bool IsPresent { get { return true; } }
		/// <summary>
		/// Gets a value indicating whether this master is configured to work with slaves.  Returns
		/// true when at least one slave device has been configured to act as a slave.
		/// </summary>
		public bool IsConfigured
		{
			get
			{
				SolmetorMasterDeviceConfigurationAttribute m = MasterAttribute;
				if (m == null)
				{
					return false;
				}
				// A reference with any status other than NotConfigured counts, so a Disconnected
				// slave still marks the master as configured.
				foreach (SolmetorInSightSlaveReference slave in m.Slaves)
				{
					if (slave.Status != SolmetorInSightSlaveReferenceStatus.NotConfigured)
					{
						return true;						
					}
				}
				return false;				
			}
		}
		/// <summary>Gets the model number of the device, as it appears within the configuration tool.</summary>
		public int ModelNumber
		{
			get
			{
				SolmetorMasterDeviceConfigurationAttribute master = MasterAttribute;
				if (master == null)
				{
					return -1;
				}
				return master.ModelNumber;
			}
		}
	}

}
