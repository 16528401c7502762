namespace Cognex.InSight.Internal
{
	/// <summary>
	/// A reference to an InSight slave returned as a part of an
	/// InSight master's attribute data.
	/// </summary>
	public class SolmetorInSightSlaveReference
	{
		/// <summary>
		/// Initializes a new instance of the SolmetorInSightSlaveReference class.
		/// </summary>
		/// <param name="hostName">The name of the device that is acting as a slave.</param>
		/// <param name="port">The port number on which slave connections will be listened for.</param>
		/// <param name="status">The status of the slave.</param>
		public SolmetorInSightSlaveReference(string hostName, int port, SolmetorInSightSlaveReferenceStatus status)
		{
			// No checks are made here: a null host name, any port value and any status are stored
			// as given, and the setters are private, so the reference cannot change after
			// construction.
			HostName = hostName;
			ListenPort = port;
			Status = status;
		}

		/// <summary>
		/// Gets the host name of the slave device.
		/// </summary>
		public string HostName { get; private set; }
		
		/// <summary>
		/// Gets the port number on which slave connections are listened for.
		/// </summary>
		public int ListenPort { get; private set; }
		
		/// <summary>
		/// Gets the status of the slave.
		/// </summary>
		public SolmetorInSightSlaveReferenceStatus Status { get; private set; }
	}
}
