using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Threading;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.Helpers;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels;
using Resources = Cognex.Designer.Devices.IO.IDE.Properties.Resources; // inside the namespace: the namespace Cognex.Designer.Resources would hide it

/// <summary>
/// ViewModel for WaitEventBlockEditor CauseLines
/// </summary>
public abstract class EventViewModel<T> : ThreadAwareNotificationObject, IDataErrorInfo, IDisposable where T : ICommunicationCardLine {
  /// <summary>
  /// The configuration.
  /// </summary>
  protected T _config;

  /// <summary>
  /// The item creation strategy.
  /// </summary>
  public IPrecisionIOItemCreatorStategy ItemCreationStrategy {
    get;
    private set;
  }

  private EventViewModel(T settings) {
    _config = settings;

    // Watches its own notifications so that IsValid can be re-raised whenever any other property
    // changes.
    PropertyChanged += OnPropertyChanged;
    // Changes made to the configuration outside this view model reach the UI through this handler.
    _config.Changed += OnConfigChanged;
  }

  /// <summary>
  /// Creates a new instance of <see cref="EventViewModel{T}"/>.
  /// </summary>
  protected EventViewModel(IPrecisionIOItemCreatorStategy strategy, T causeNdm) : this(causeNdm) {
    ItemCreationStrategy = strategy;
  }

  /// <summary>
  /// Disposes of the ViewModel
  /// </summary>
  public void Dispose() => Dispose(true);

  /// <summary>
  /// Stops listening to the line's and its own changes.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    if(disposing) {
      PropertyChanged -= OnPropertyChanged;
      _config.Changed -= OnConfigChanged;
    }
  }

  /// <summary>
  /// Gets the underlying block controller.
  /// </summary>
  public T Config => _config;

  /// <summary>
  /// Returns the valid state of the underlying settings model.
  /// </summary>
  public bool IsValid => _config.Valid;

  /// <summary>
  /// Virtual Validation method to allow inherited classes to implement their own validation logic.
  /// </summary>
  /// <param name="propertyName">The name of the property to validate.</param>
  /// <returns>The validation error, or <see langword="null"/> if there is no error.</returns>
  protected virtual string? OnValidateProperty(string? propertyName) => null;

  /// <summary>
  /// Gets the validation error for the given property.
  /// </summary>
  public string this[string columnName] {
    get {
      // A subclass's own error takes precedence. Otherwise an invalid configuration reports the
      // same generic message for every property. An empty string means valid.
      string? propertyError = OnValidateProperty(columnName);
      if(!string.IsNullOrEmpty(propertyError)) {
        return propertyError;
      }

      if(!_config.Valid) {
        return Resources.ValidationErrorMessage;
      }

      return "";
    }
  }

  /// <summary>
  /// Gets the validation errors of the underlying settings model.
  /// </summary>
  public string Error
    => !_config.Valid
      ? string.Join(Environment.NewLine, _config.ValidationErrorMsg)
      : "";

  void OnConfigChanged(object source, LineChangedEventArgs args) {
    if(!RootingDispatcher.CheckAccess()) {
      // The change may arrive on a worker thread, so the call is re-run synchronously on the UI
      // dispatcher at DataBind priority.
      RootingDispatcher.Invoke(DispatcherPriority.DataBind, new EventHandler<LineChangedEventArgs>(OnConfigChanged), source, args);
    } else {
      // Every public property of the runtime type, including those of derived classes, is
      // announced, not only the one that changed.
      PropertyInfo[] properties = GetType().GetProperties();
      foreach(PropertyInfo property in properties) {
        OnPropertyChanged(property.Name);
      }
    }
  }

  void OnPropertyChanged(object? sender, PropertyChangedEventArgs e) {
    // Error and IsValid notifications are excluded. All others also refresh IsValid.
    if(e.PropertyName != nameof(Error) && e.PropertyName != nameof(IsValid)) {
      OnPropertyChanged(() => IsValid);
    }
  }
}
