using System;

namespace Cognex.InSight.Controls.UI
{
  /// <summary>
  /// Generic event payload. Key says which kind of event was raised and Data carries its value.
  /// Both are fixed at construction.
  /// </summary>
  public class GridViewCustomEventArgs : EventArgs
  {
    /// <summary>Key to identify the type of event raised.</summary>
    public string Key
    {
      get;
      private set;
    }

    /// <summary>Custom data associated with the event.</summary>
    public object Data
    {
      get;
      private set;
    }

    /// <summary>Constructs an instance of <see cref="GridViewCustomEventArgs"/>.</summary>
    public GridViewCustomEventArgs(string key, object data)
    {
      Key = key;
      Data = data;
    }
  }
}
