namespace Cognex.DataMan.SDK.Events
{
  /// <summary>
  /// Provides notification of a TrainingComplete event.  
  /// </summary>
  public class TrainingCompleteEventArgs : System.EventArgs
  {
    private string _data;
    /// <summary>
    /// TrainingResults data that has arrived from a DataMan system. 
    /// </summary>
    public string Data
    {
      get
      {
        return _data;
      }
    }

    /// <summary>
    /// Constructs an instance of the TrainingCompleteEventaArgs class. 
    /// </summary>
    public TrainingCompleteEventArgs(string data)
    {
      // The training data is stored exactly as it is received.
      _data = data;
    }
  }
}
