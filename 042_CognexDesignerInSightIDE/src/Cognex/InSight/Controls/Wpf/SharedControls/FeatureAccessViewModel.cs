using Cognex.Mvvm;
using System;
using System.Windows.Input;
using Cognex.Designer.InSight.IDE.Exports.SequenceResults;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.Remote;
using Cognex.Diagnostics.Logging;
using Cognex.InSight.Controls.ViewModels;

namespace Cognex.InSight.Controls.Wpf.SharedControls;

/// <summary>
/// Represents a feature access console.
/// </summary>
public partial class FeatureAccessViewModel : BaseViewModel
{
    /// <summary>
    /// The logger for our class.
    /// </summary>
    private static readonly ILogger Logger = LogManager.GetLogger(typeof(RemoteSequenceResultsProvider));

    /// <summary>
    /// Indicates the current device.
    /// </summary>
    private readonly string Device;

    /// <summary>
    /// The remote connection that is used for the access.
    /// </summary>
    private readonly IRemoteConnection Connection;

    /// <summary>
    /// Create a reference to the console views model.
    /// </summary>
    /// <param name="device">The current device that is being accessed.</param>
    /// <param name="connection">The remote connection that is being used for the access.</param>
    public FeatureAccessViewModel(string device, IRemoteConnection connection)
    {
        // The commands are created before the device and connection fields are assigned, but they
        // only run later from the UI, after construction finishes.
        ReadCommand = new RelayCommand(ReadCommandAction);
        WriteCommand = new RelayCommand(WriteCommandAction);
        ExecuteCommand = new RelayCommand(ExecuteCommandAction);
        Device = device;
        Connection = connection;
    }

    /// <summary>
    /// Feature and Value start empty rather than null; LastResultMessage starts null until the
    /// first command runs.
    /// </summary>
    private string feature = string.Empty;
    private string value = string.Empty;
    private string lastResultMessage;
    private bool hasError;

    /// <summary>
    /// Gets or sets the name of the feature that is being accessed.
    /// </summary>
    public string Feature
    {
        get => feature;
        set => SetField(ref feature, value);
    }

    /// <summary>
    /// Gets or sets the value that is being written to the feature.
    /// </summary>
    public string Value
    {
        get => value;
        // The parameter is also named value, so this.value is needed to reach the field.
        set => SetField(ref this.value, value);
    }

    /// <summary>
    /// Gets the results for the last action performed.
    /// </summary>
    public string LastResultMessage
    {
        get => lastResultMessage;
        set => SetField(ref lastResultMessage, value);
    }

    /// <summary>
    /// Gets or sets a value that indicates whether the last operation failed.
    /// </summary>
    public bool HasError
    {
        get => hasError;
        set => SetField(ref hasError, value);
    }

    /// <summary>
    /// Gets the command that is used to trigger a read of the feature.
    /// </summary>
    public ICommand ReadCommand { get; }

    /// <summary>
    /// Gets the command that is used to trigger a write to the feature.
    /// </summary>
    public ICommand WriteCommand { get; }

    /// <summary>
    /// Gets the command that is used to trigger an execute of the feature.
    /// </summary>
    public ICommand ExecuteCommand { get; }

    /// <summary>
    /// Executes the given feature on the target device.
    /// </summary>
    private void DoExecute()
    {
        // The feature name is trimmed before it is sent, while the messages below show the
        // untrimmed name.
        if (SetupRemote("SensorInterface.Exec({0})", new object?[] { Feature?.Trim() }, out var error))
        {
            LastResultMessage = string.Format(Resources.RemoteExecutionSuccess, Feature);
            return;
        }

        SetResult(error, Resources.RemoteExecutionFail);
    }

    /// <summary>
    /// Executes a write command on the target device.
    /// </summary>
    private void DoWrite()
    {
        // Set takes the trimmed feature name and the raw Value; only the name is trimmed.
        if (SetupRemote("SensorInterface.Set({0})", new object?[] { Feature?.Trim(), Value }, out var error))
        {
            LastResultMessage = string.Format(Resources.RemoteWriteSuccess, Feature);
            return;
        }

        SetResult(error, Resources.RemoteWriteFail);
    }

    /// <summary>
    /// Exeuctes a read command on the target device.
    /// </summary>
    private void DoRead()
    {
        if (SetupRemote("SensorInterface.Get({0})", new object?[] { Feature?.Trim() }, out var value))
        {
            // On success the out value is the feature's value; it replaces whatever the user typed
            // into Value.
            Value = value.ToString();
            LastResultMessage = string.Format(Resources.RemoteReadSuccess, Feature);
            return;
        }

        // On failure the out value holds the error, not a read result, so it is passed as the
        // message argument.
        SetResult(value, Resources.RemoteReadFail);
    }

    /// <summary>
    /// Sets the <see cref="LastResultMessage"/>.
    /// </summary>
    /// <param name="result">The result object.</param>
    /// <param name="defaultMessage">The default message to use if no result is set.</param>
    private void SetResult(object? result, string defaultMessage)
    {
        // A null or empty feature name gets a fixed message instead of the formatted failure text,
        // because the remote call had no feature to name.
        if (string.IsNullOrEmpty(Feature))
        {
            LastResultMessage = Resources.FeatureAccessNoFeatureProvidedError;
            return;
        }

        // The failure resource is formatted with the feature name as argument 0 and the error or
        // result as argument 1.
        LastResultMessage = string.Format(defaultMessage, Feature, result);
    }

    private void ExecuteCommandAction(object? obj)
    {
        DoExecute();
    }

    private void WriteCommandAction(object? obj)
    {
        DoWrite();
    }

    private void ReadCommandAction(object? obj)
    {
        DoRead();
    }
}
