using System;

namespace Cognex.Telvaren.ComponentModel
{
  /// <summary>
  /// This interface extends ITelvarenSystemDiscoveryService to allow you to retrieve
  /// machines across different subnets other then your local one.
  /// </summary>
  public interface ITelvarenRemoteSystemDiscoveryService : ITelvarenSystemDiscoveryService, IDisposable
  {
    /// <summary>
    /// Gets the remote subnets the machine discovery service searches.
    /// </summary>
    TelvarenRemoteSubnet[] GetRemoteSubnets();

    /// <summary>
    /// Adds a custom endpoint for the machine discovery service to search.
    /// </summary>
    /// <param name="subnet">Subnet to add.</param>
    /// <remarks>
    /// N.B. This method is intended to be called when the application is use by creating and
    /// AppDomain and calling it (eg. Inspection Profiles).
    /// </remarks>
    void AddRemoteSubnet(TelvarenRemoteSubnet subnet);

    /// <summary>
    /// Removes a custom endpoint for the machine discovery service to search.
    /// </summary>
    /// <param name="subnet">Subnet to remove.</param>
    /// <remarks>
    /// N.B. This method is intended to be called when the application is use by creating and
    /// AppDomain and calling it (eg. Inspection Profiles).
    /// </remarks>
    void RemoveRemoteSubnet(TelvarenRemoteSubnet subnet);
  }
}
