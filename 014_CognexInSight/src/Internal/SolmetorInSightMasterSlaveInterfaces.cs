using Cognex.InSight.Net;
using Cognex.InSight.Sensor;
using Cognex.InSight.Net.Attributes;

namespace Cognex.InSight.Internal
{
	/// <summary>Values for the status of an InSight slave device.</summary>
	public enum SolmetorInSightSlaveReferenceStatus
	{
		/// <summary>Not configured</summary>
		NotConfigured = 0,

		/// <summary>Connected</summary>
		Connected = 1,

		/// <summary>Disconnected</summary>
		Disconnected = 2,
	}
	/// <summary>Defines the common interface into a master and slave device.</summary>
	public interface ISolmetorInSightMasterSlave
	{
		/// <summary>Gets the host name of the device.</summary>
		string HostName { get; }

		/// <summary>Gets a value indicating whether underlying device is configured in its environment.</summary>
		bool IsConfigured { get; }

		/// <summary>Gets a value indicating whether the underlying device is present.</summary>
		bool IsPresent { get;}

		/// <summary>Gets the model number of the device.</summary>
		int ModelNumber { get; }
    }
}
