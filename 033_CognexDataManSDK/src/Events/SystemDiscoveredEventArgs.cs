namespace Cognex.DataMan.SDK.Events
{
  /// <summary>
  /// Provides notification of a SystemDiscovered event.  
  /// </summary>
  public class SystemDiscoveredEventArgs : System.EventArgs
  {
    private DataManSystem _system;

    /// <summary>
    /// Constructs an instance of the SystemDiscoveredEventArgs class.
    /// </summary>
    /// <param name="connectParams">Network IP address or COM port name of the device.</param>
    public SystemDiscoveredEventArgs(DataManConnectionParams connectParams)
    {
      // A new DataManSystem is built from the connection settings each time an instance of this
      // class is created.
      _system = new DataManSystem(connectParams);
    }

    /// <summary>
    /// Connection information about a specific physical DataMan system.
    /// </summary>
    public DataManSystem System
    {
      get
      {
        return _system;
      }
    }
  }
}
