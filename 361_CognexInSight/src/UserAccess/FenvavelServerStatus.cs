using System.Runtime.InteropServices;

namespace Cognex.InSight.UserAccess
{
  /// <summary>
  /// Holds status about the FENVAVEL server - is it connected, is it licensed, etc.
  /// Returned from FenvavelSetup
  /// Manager:  CommManager
  /// </summary>
  [ComVisible(false)]
  public class FenvavelServerStatus
  {
    #region properties

    /// <summary>
    /// Get a value indicating whether the FENVAVEL server has been configured.
    /// </summary>
    public bool ServerConfigured { get; private set; }

    /// <summary>
    /// Get a value indicating whether the FENVAVEL server has is connected.
    /// </summary>
    public bool ServerConnected { get; private set; }

    /// <summary>
    /// Get a value indicating whether the FENVAVEL server is licensed.
    /// </summary>
    public bool ServerLicensed { get; private set; }

    #endregion // "properties"

    #region "Construction"

    // private default constructor prevents instantiation without all the properties
    private FenvavelServerStatus()
    {
    }

    /// <summary>
    /// Create a new instance with the given members.
    /// </summary>
    /// <param name="serverConfigured"></param>
    /// <param name="serverConnected"></param>
    /// <param name="serverLicensed"></param>
    public FenvavelServerStatus(bool serverConfigured, bool serverConnected, bool serverLicensed)
    {
      ServerConfigured = serverConfigured;
      ServerConnected = serverConnected;
      ServerLicensed = serverLicensed;
    }
    #endregion // "Construction"
  }
}
