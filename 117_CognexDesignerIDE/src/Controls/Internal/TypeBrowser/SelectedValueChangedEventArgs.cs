namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
  using System.Windows;

  /// <summary>
  /// Routed event args carrying an old and a new value.
  /// </summary>
  public class SelectedValueChangedEventArgs : RoutedEventArgs
  {
    /// <summary>
    /// Both values are fixed at construction and stored as given, so either may be null and they
    /// need not share a type.
    /// </summary>
    private readonly object _oldValue;
    private readonly object _newValue;

    /// <summary>
    /// Gets the old value.
    /// </summary>
    public object OldValue
    {
      get
      {
        return this._oldValue;
      }
    }

    /// <summary>
    /// Gets the new value.
    /// </summary>
    public object NewValue
    {
      get
      {
        return this._newValue;
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SelectedValueChangedEventArgs"/> class.
    /// </summary>
    /// <param name="routedEvent">
    /// The routed event.
    /// </param>
    /// <param name="oldValue">
    /// The old value.
    /// </param>
    /// <param name="newValue">
    /// The new value.
    /// </param>
    public SelectedValueChangedEventArgs(RoutedEvent routedEvent, object oldValue, object newValue)
      : base(routedEvent)
    {
      this._oldValue = oldValue;
      this._newValue = newValue;
    }
  }
}
