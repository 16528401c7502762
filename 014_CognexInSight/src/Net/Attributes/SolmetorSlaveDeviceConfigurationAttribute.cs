using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Net.Attributes
{
	/// <summary>
	/// A class to hold information that is generally shared by internal uses, 
	/// but not appropriate for public exposure.
	/// </summary>
	internal class SolmetorSlaveDeviceConfigurationAttribute : SolmetorNetworkDeviceAttribute
	{
		/// <summary>
		/// Initializes a new instance of the SolmetorSlaveDeviceConfigurationAttribute class.
		/// Providing an empty string is equivalent to not
		/// providing a Master Host name.
		/// </summary>
		/// <param name="slaveModel">The model number of the slave device.</param>
		/// <param name="slaveStatus">The status of this slave device [0: not configured, 1: connected, 2: disconnected]</param>
		/// <param name="masterHostName">The host name of the designated master device.</param>
		/// <param name="port">The listen port.</param>
		internal SolmetorSlaveDeviceConfigurationAttribute(int slaveModel, int slaveStatus, string masterHostName, int port)
			: base(SolmetorNetworkDeviceAttributeType.SlaveDeviceConfiguration)
		{
			ModelNumber = slaveModel;
			PortNumber = port;
			// The master host name is stored as given; an empty string or null makes
			// SolmetorInSightSlave.IsConfigured false.
			MasterHostName = masterHostName;
			// The status is kept as a raw integer (0 not configured, 1 connected, 2 disconnected)
			// and is cast to SolmetorInSightSlaveStatus only when read.
			Status = slaveStatus;
		}
		/// <summary>Gets the device model number.</summary>
		public int ModelNumber { get; private set; }
		/// <summary>Gets the slave's status.</summary>
		public int Status { get; private set; }
		/// <summary>Gets the master host name.</summary>
		public string MasterHostName { get; private set; }
		/// <summary>Gets the port number specified for this slave.</summary>
		public int PortNumber { get; private set; }
		/// <summary>Gets a string representing of this object instance.</summary>
		public override string StringValue
		{
			get
			{
				return string.Format(Strings.NL("Slave Device: Model = {0}, Master = {1}, Port = {2}, Status = {3}"),
					this.ModelNumber, this.MasterHostName, this.PortNumber, this.Status);
			}
		}
	}
}
