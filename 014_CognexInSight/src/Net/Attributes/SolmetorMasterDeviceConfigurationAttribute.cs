using System.Text;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Net.Attributes
{
	/// <summary>
	/// A class to hold information that is generally shared by internal uses, 
	/// but not appropriate for public exposure.
	/// </summary>
	internal class SolmetorMasterDeviceConfigurationAttribute : SolmetorNetworkDeviceAttribute
	{
		/// <summary>
		/// Initializes a new instance of the SolmetorMasterDeviceConfigurationAttribute
		/// class.
		/// </summary>
		/// <param name="masterModel">The device model number.</param>
		/// <param name="maxNumberOfSlaves">The maximum number of slaves for this device.</param>
		/// <param name="slaves">The configured slave references.</param>
		internal SolmetorMasterDeviceConfigurationAttribute(int masterModel, int maxNumberOfSlaves, SolmetorInSightSlaveReference[] slaves)
			: base(SolmetorNetworkDeviceAttributeType.MasterDeviceConfiguration)
		{
			// The slave array is stored as passed; a null argument replaces the empty-array
			// initializer, and SlaveCount and the index getters would then throw.
			ModelNumber = masterModel;
			MaxSlaveCount = maxNumberOfSlaves;
			mSlaveConfigurations = slaves;
		}

		/// <summary>
		/// This initializer runs before the constructor body, so the constructor's assignment
		/// always replaces it.
		/// </summary>
		private SolmetorInSightSlaveReference[] mSlaveConfigurations = new SolmetorInSightSlaveReference[0];

		/// <summary>Gets the device model number.</summary>
		public int ModelNumber { get; private set; }
		
		/// <summary>Gets the maximum number of slaves for this device.</summary>
		public int MaxSlaveCount { get; private set; }
		
		/// <summary>Gets the count of configured slaves.</summary>
		public int SlaveCount { get { return mSlaveConfigurations.Length; } }

		/// <summary>
		/// Gets the configured slave host name at the specified index.
		/// </summary>
		/// <param name="index">The 0 based index of the slave.</param>
		/// <returns>
		/// The host name specified at the index of the slave configuration.  Names may not
		/// be contiguous.  If a slave at a given index is not configured, an empty string may
		/// be returned.
		/// </returns>
		public string GetSlaveHostName(int index)
		{
			// No bounds check is made; an index outside 0 to SlaveCount - 1 throws
			// IndexOutOfRangeException.
			return mSlaveConfigurations[index].HostName;
		}

		/// <summary>
		/// Gets the configured slave status at the specified index.
		/// </summary>
		/// <param name="index">The 0 based index of the slave.</param>
		/// <returns>An integer representing the status specified at the index of the slave configuration.</returns>
		public int GetSlaveStatus(int index)
		{
			return (int)mSlaveConfigurations[index].Status;
		}

		/// <summary>
		/// Gets the configured slave port nuber at the specified index.
		/// </summary>
		/// <param name="index">The 0 based index of the slave.</param>
		/// <returns>An integer representing the port number specified at the index of the slave configuration.</returns>
		public int GetSlavePortNumber(int index)
		{
			return mSlaveConfigurations[index].ListenPort;
		}

		/// <summary>
		/// The stored array is returned directly so that SolmetorInSightMaster can enumerate the
		/// references.
		/// </summary>
		internal SolmetorInSightSlaveReference[] Slaves
		{
			get
			{
				return mSlaveConfigurations;
			}
		}
		
		/// <summary>
		/// Gets a string representing of this object instance.
		/// </summary>
		public override string StringValue
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				sb.AppendFormat(Strings.NL("Master Device: Model = {0}, Slaves = [{1}]"),
					this.ModelNumber, this.SlaveCount);
				sb.Append(Strings.NL(" {"));
				bool firstEntry = true;
				for (int ix = 0; ix < this.SlaveCount; ++ix)
				{
					string hostName = this.GetSlaveHostName(ix);
					if (string.IsNullOrEmpty(hostName))
					{
						// A slot with an empty host name is not configured and is skipped;
						// configured slots after it are still written.
						continue;
					}
					// The comma goes before every entry except the first, so no trailing separator
					// is produced.
					if (!firstEntry)
					{
						sb.Append(Strings.NL(","));
					}
					firstEntry = false;
					sb.Append("{");
					sb.AppendFormat(Strings.NL("Slave[{0}] = {1}, Port={2}, Status={3}"),
						ix, hostName, this.GetSlavePortNumber(ix), this.GetSlaveStatus(ix));
					sb.Append("}");
				}
				sb.Append(Strings.NL("}"));
				return sb.ToString();
			}
		}
	}
}
