using System.ComponentModel;

namespace Cognex.Designer.Recipes.IDE.Internal.Utils
{
  /// <summary>
  /// A navigation-service that does nothing; meant for previewing purposes only.
  /// </summary>
  internal sealed partial class NullNavigationService : INavigationService, INotifyPropertyChanged
  {
    private object _currentViewModel;
    private PropertyChangedEventHandler _propertyChanged;

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged
    {
      // Lock-free add: if another thread swaps the field between the read and the exchange, the
      // loop retries with the newer delegate, so no subscriber is lost.
      add
      {
        PropertyChangedEventHandler current = this._propertyChanged;
        PropertyChangedEventHandler previous;
        do
        {
          previous = current;
          PropertyChangedEventHandler combined = (PropertyChangedEventHandler)System.Delegate.Combine(previous, value);
          current = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, combined, previous);
        }
        while (current != previous);
      }
      // Same retry loop as add, so concurrent removals and additions never overwrite each other.
      remove
      {
        PropertyChangedEventHandler current = this._propertyChanged;
        PropertyChangedEventHandler previous;
        do
        {
          previous = current;
          PropertyChangedEventHandler reduced = (PropertyChangedEventHandler)System.Delegate.Remove(previous, value);
          current = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, reduced, previous);
        }
        while (current != previous);
      }
    }

    /// <summary>
    /// Gets or sets the view-model this is a navigation-service for.
    /// </summary>
    public object CurrentViewModel
    {
      get { return this._currentViewModel; }
      set
      {
        this._currentViewModel = value;
        this.OnPropertyChanged("CurrentViewModel");
      }
    }

    /// <summary>
    /// Raises the <see cref="PropertyChanged"/> event.
    /// </summary>
    /// <param name="propertyName">The name of the property that has been changed.</param>
    private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
      // Reading into a local first means a concurrent unsubscribe cannot null the field between
      // the check and the call.
      PropertyChangedEventHandler handler = this._propertyChanged;
      if (handler != null)
        handler(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
