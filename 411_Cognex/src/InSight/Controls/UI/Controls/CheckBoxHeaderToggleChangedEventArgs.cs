using System;
using Telerik.WinControls.Enumerations;

namespace Cognex.InSight.Controls.UI.Controls.GridHelpers
{
  /// <summary>
  /// The event arguments for the changed header toggle.
  /// </summary>
  public class CheckBoxHeaderToggleChangedEventArgs : EventArgs
  {
    /// <summary>
    /// The state of the header check box.
    /// </summary>
    /// <remarks>
    /// Indeterminate is not a valid value, because it cannot be set directly, but rather must be
    /// a result of the individual children having different states than one another.
    /// </remarks>
    public ToggleState State
    {
      get;
      private set;
    }

    /// <summary>
    /// The header column whose check box was toggled.
    /// </summary>
    public CheckBoxHeaderColumn Column
    {
      get;
      private set;
    }

    public CheckBoxHeaderToggleChangedEventArgs(ToggleState state, CheckBoxHeaderColumn column)
    {
      State = state;
      Column = column;
    }

  }

}
