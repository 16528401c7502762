using System;

namespace Cognex.VisionPro.Implementation
{
  /// <summary>
  /// Implemented by controls that display and edit a numeric value.
  /// </summary>
  public interface ICogNumericControl : System.ComponentModel.INotifyPropertyChanged
  {
    /// <summary>
    /// Gets or sets the format string used to display the value.
    /// </summary>
    string FormatString {get; set;}

    /// <summary>
    /// Fired when FormatString has changed.
    /// </summary>
    event EventHandler FormatStringChanged;

    /// <summary>
    /// Gets or sets the converter applied to the value.
    /// </summary>
    ICogDoubleConverter ValueConverter {get; set;}

    /// <summary>
    /// Fired when ValueConverter has changed.
    /// </summary>
    event EventHandler ValueConverterChanged;

    /// <summary>
    /// Gets or sets the value.
    /// </summary>
    double Value {get; set;}

    /// <summary>
    /// Fired when Value has changed.
    /// </summary>
    event EventHandler ValueChanged;

    /// <summary>
    /// Gets or sets whether the control is read only.
    /// </summary>
    bool ReadOnly {get; set;}

    /// <summary>
    /// Fired when ReadOnly has changed.
    /// </summary>
    event EventHandler ReadOnlyChanged;
  }
}
