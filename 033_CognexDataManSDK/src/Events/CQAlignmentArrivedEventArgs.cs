namespace Cognex.DataMan.SDK.Events
{
  /// <summary>
  /// Provides notification of a CQAlignmentArrived event.  
  /// </summary>
  public class CQAlignmentArrivedEventArgs : System.EventArgs
  {
    /// <summary>
    /// The text is stored exactly as it was passed in.
    /// </summary>
    private string _data;
    /// <summary>
    /// CQAlignment data that has arrived from a DataMan system.
    /// </summary>
    public string Data
    {
      get
      {
        return _data;
      }
    }

    /// <summary>
    /// Constructs an instance of the CQAlignmentArrivedEventArgs class.
    /// </summary>
    public CQAlignmentArrivedEventArgs(string data)
    {
      _data = data;
    }
  }
}
