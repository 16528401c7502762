/*
 * Defines the base device types and their helper data: a connection-state snapshot, driver connect
 * and disconnect options, a device address descriptor, and abstract devices for subclasses to
 * implement. ScriptableDevice owns a script collection. It copies the device's Enabled state into
 * that collection, hands the collection the device Handle once registration completes, and
 * re-raises the collection's change events with the device as sender. AddressableDevice and
 * SubscriptionDevice build on it and leave single-path Read and Write to subclasses. Their
 * parameter overloads call those abstract methods, and their group calls pass the device itself to
 * AddressableObjectHelper. SubscriptionDevice adds Start, Stop, Subscribe and Unsubscribe, and
 * subclasses call RaiseValueChange to push new values to ValueChanged listeners.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using System;
using System.Collections.Generic;
using System.Reflection;
namespace Cognex.Designer.Devices;
/// <summary>
/// Holds one device's connection result; every setter is private, so the three values are fixed by
/// the constructor.
/// </summary>
public class DeviceConnectionState
{
    public DeviceConnectionState(string uid, bool isConnected, Exception connectionException)
    {
        UID = uid;
        IsConnected = isConnected;
        ConnectionException = connectionException;
    }
    public string UID { get; private set; }
    public bool IsConnected { get; private set; }
    public Exception ConnectionException { get; private set; }
}
public class DriverConnectionOptions
{
    /// <summary>
    /// A plain enum without the Flags attribute, so each property normally holds a single one of
    /// these values.
    /// </summary>
    public enum ConnectOptions
    {
        All,
        DirectConnectOnly,
        SimpleConnect,
        None,
        Singleton,
        DriverSelectableOnly,
        Explicit,
        Connected
    }
    public enum DisconnectOptions
    {
        All,
        Disconnected,
        None,
        Manual
    }
    private ConnectOptions _supportedConnectionOptions;
    private DisconnectOptions _supportedDisconnectionOptions;
    /// <summary>
    /// With no arguments, both connect and disconnect support default to All.
    /// </summary>
    public DriverConnectionOptions()
    {
        SupportedConnectionOptions = ConnectOptions.All;
        SupportedDisconnectionOptions = DisconnectOptions.All;
    }
    public DriverConnectionOptions(ConnectOptions connectionOptions, DisconnectOptions disconnectionOptions)
    {
        SupportedConnectionOptions = connectionOptions;
        SupportedDisconnectionOptions = disconnectionOptions;
    }
    public ConnectOptions SupportedConnectionOptions
    {
        get
        {
            return _supportedConnectionOptions;
        }
        set
        {
            _supportedConnectionOptions = value;
        }
    }
    public DisconnectOptions SupportedDisconnectionOptions
    {
        get
        {
            return _supportedDisconnectionOptions;
        }
        set
        {
            _supportedDisconnectionOptions = value;
        }
    }
}
/// <summary>
/// Base for devices read and written by path; subclasses supply only the two abstract string-path
/// methods.
/// </summary>
public abstract class AddressableDevice : ScriptableDevice, IAddressableObject
{
    /// <summary>
    /// A per-instance lock object created in the constructor and exposed through SyncObject; this
    /// class never locks on it itself.
    /// </summary>
    private readonly object _syncObject;
    private static readonly Cognex.Diagnostics.Logging.ILogger Logger = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(AddressableDevice));
    public object SyncObject
    {
        get
        {
            return _syncObject;
        }
    }
    /// <summary>
    /// Returns the inherited connection flag unchanged, but declared here under the Published
    /// attribute.
    /// </summary>
    [Published]
    public bool IsConnected
    {
        get
        {
            return base.IsConnected;
        }
    }
    public abstract object Read(string path);
    /// <summary>
    /// Only the parameter's Path is passed on to the abstract Read, so with a null parameter this
    /// throws before any device access.
    /// </summary>
    public virtual object Read(ReadParameter parameter)
    {
        return Read(parameter.Path);
    }
    public abstract void Write(string path, object value);
    /// <summary>
    /// Forwards Path and Value to the abstract Write; overriding the string overload is enough to
    /// support both forms.
    /// </summary>
    public virtual void Write(WriteParameter parameter)
    {
        this.Write(parameter.Path, parameter.Value);
    }
    /// <summary>
    /// Passes the whole batch and this device to the helper; a subclass can override this when its
    /// protocol supports a true batched read.
    /// </summary>
    public virtual ReadWriteResult[] GroupRead(ReadParameter[] readParameters)
    {
        return AddressableObjectHelper.IndividualGroupRead(readParameters, this);
    }
    public virtual ReadWriteResult[] GroupWrite(WriteParameter[] writeParameters)
    {
        return AddressableObjectHelper.IndividualGroupWrite(writeParameters, this);
    }
    protected AddressableDevice()
    {
        _syncObject = new object();
    }
}
/// <summary>
/// Base for devices that carry attached scripts; attach, detach, lookup and run calls all go
/// straight to the owned ScriptObjectCollection.
/// </summary>
public abstract class ScriptableDevice : GateDevice, IScriptableObject
{
    private readonly ScriptObjectCollection _scripts;
    private EventHandler<ScriptReferenceModifiedEventArgs> _scriptsModified;
    /// <summary>
    /// Hooks its own EnabledChanged event so later enable changes reach the scripts, and the
    /// collection's change event so it can be re-raised from the device.
    /// </summary>
    protected ScriptableDevice()
    {
        EnabledChanged += DeviceSettings_EnabledChanged;
        _scripts = new ScriptObjectCollection();
        _scripts.ScriptsModified += Scripts_ScriptReferenceModified;
    }
    public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified
    {
        add
        {
            // Lock-free subscribe: it combines the handler with a snapshot of the field, and
            // CompareExchange stores the result only if the field still holds that snapshot.
            // Otherwise it returns the newer list and the loop retries, so a handler added on
            // another thread at the same moment is not lost.
            EventHandler<ScriptReferenceModifiedEventArgs> eventHandler = _scriptsModified;
            EventHandler<ScriptReferenceModifiedEventArgs> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<ScriptReferenceModifiedEventArgs> value2 = (EventHandler<ScriptReferenceModifiedEventArgs>)Delegate.Combine(eventHandler2, value);
                eventHandler = System.Threading.Interlocked.CompareExchange(ref _scriptsModified, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }
        remove
        {
            // Same compare-and-retry loop as add, using Delegate.Remove on the snapshot instead.
            EventHandler<ScriptReferenceModifiedEventArgs> eventHandler = _scriptsModified;
            EventHandler<ScriptReferenceModifiedEventArgs> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<ScriptReferenceModifiedEventArgs> value2 = (EventHandler<ScriptReferenceModifiedEventArgs>)Delegate.Remove(eventHandler2, value);
                eventHandler = System.Threading.Interlocked.CompareExchange(ref _scriptsModified, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }
    }
    /// <summary>
    /// Not cached: each read calls GetScriptPoints again.
    /// </summary>
    public ScriptablePoint[] ScriptPoints
    {
        get
        {
            return GetScriptPoints();
        }
    }
    public ScriptObjectCollection Scripts
    {
        get
        {
            return _scripts;
        }
    }
    public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
    {
        Scripts.AttachScript(scriptName, script, scriptDefinition);
    }
    public void DetachScript(string scriptName)
    {
        Scripts.DetachScript(scriptName);
    }
    public IScriptDefinition GetDefinition(string scriptName)
    {
        return Scripts.GetDefinition(scriptName);
    }
    public IScriptObject GetScript(string scriptName)
    {
        return Scripts.GetScript(scriptName);
    }
    public object RunScript(string scriptName, params object[] args)
    {
        return Scripts.RunScript(scriptName, args);
    }
    /// <summary>
    /// Devices that expose no script points keep this empty array; subclasses override it to list
    /// theirs.
    /// </summary>
    protected virtual ScriptablePoint[] GetScriptPoints()
    {
        return new ScriptablePoint[0];
    }
    /// <summary>
    /// The base registration runs first, and only then is Handle copied to the collection as the
    /// script owner.
    /// </summary>
    protected override void OnRegisterComplete()
    {
        base.OnRegisterComplete();
        _scripts.ScriptOwnerHandle = Handle;
    }
    /// <summary>
    /// Re-raises the collection's event with the device, not the collection, as sender and passes
    /// the arguments through unchanged.
    /// </summary>
    private void Scripts_ScriptReferenceModified(object sender, ScriptReferenceModifiedEventArgs e)
    {
        if (_scriptsModified != null)
        {
            _scriptsModified(this, e);
        }
    }
    /// <summary>
    /// Copies base.Enabled into the collection each time it changes, so disabling the device sets
    /// ScriptsEnabled to false.
    /// </summary>
    private void DeviceSettings_EnabledChanged(object sender, EventArgs e)
    {
        _scripts.ScriptsEnabled = base.Enabled;
    }
}
/// <summary>
/// Adds value subscriptions to path-based read and write; subclasses implement the transport and
/// report changes through RaiseValueChange.
/// </summary>
public abstract class SubscriptionDevice : ScriptableDevice, ISubscribableObject, IAddressableObject
{
    private readonly object _syncObject;
    private static readonly Cognex.Diagnostics.Logging.ILogger Logger = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(SubscriptionDevice));
    private EventHandler<SubscriptionValueChangeEventArgs> _valueChanged;
    public event EventHandler<SubscriptionValueChangeEventArgs> ValueChanged
    {
        add
        {
            // Same lock-free compare-and-retry subscribe used by ScriptsModified.
            EventHandler<SubscriptionValueChangeEventArgs> eventHandler = _valueChanged;
            EventHandler<SubscriptionValueChangeEventArgs> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<SubscriptionValueChangeEventArgs> value2 = (EventHandler<SubscriptionValueChangeEventArgs>)System.Delegate.Combine(eventHandler2, value);
                eventHandler = System.Threading.Interlocked.CompareExchange(ref _valueChanged, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }
        remove
        {
            EventHandler<SubscriptionValueChangeEventArgs> eventHandler = _valueChanged;
            EventHandler<SubscriptionValueChangeEventArgs> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<SubscriptionValueChangeEventArgs> value2 = (EventHandler<SubscriptionValueChangeEventArgs>)System.Delegate.Remove(eventHandler2, value);
                eventHandler = System.Threading.Interlocked.CompareExchange(ref _valueChanged, value2, eventHandler2);
            }
            while ((object)eventHandler != eventHandler2);
        }
    }
    /// <summary>
    /// Returns the inherited flag; unlike AddressableDevice, this declaration carries no Published
    /// attribute.
    /// </summary>
    public bool IsConnected
    {
        get
        {
            return base.IsConnected;
        }
    }
    public object SyncObject
    {
        get
        {
            return _syncObject;
        }
    }
    public abstract object Read(string path);
    /// <summary>
    /// Start, Stop, Subscribe and Unsubscribe are left entirely to subclasses; this class imposes
    /// no order on them.
    /// </summary>
    public abstract void Start();
    public abstract void Stop();
    public abstract void Subscribe(string path, int updateRate);
    public abstract void Unsubscribe(string path);
    public abstract void Write(string path, object value);
    /// <summary>
    /// As in AddressableDevice, batches are handed to the helper with this device.
    /// </summary>
    public virtual ReadWriteResult[] GroupRead(ReadParameter[] readParameters)
    {
        return AddressableObjectHelper.IndividualGroupRead(readParameters, this);
    }
    public virtual ReadWriteResult[] GroupWrite(WriteParameter[] writeParameters)
    {
        return AddressableObjectHelper.IndividualGroupWrite(writeParameters, this);
    }
    public virtual object Read(ReadParameter readParameter)
    {
        return Read(readParameter.Path);
    }
    public virtual void Write(WriteParameter writeParameter)
    {
        Write(writeParameter.Path, writeParameter.Value);
    }
    /// <summary>
    /// The handler list is copied to a local before the null check. If the last listener is removed
    /// on another thread between the check and the call, the copy is still invoked instead of a
    /// null field.
    /// </summary>
    protected void RaiseValueChange(string path, object value)
    {
        EventHandler<SubscriptionValueChangeEventArgs> valueChanged = _valueChanged;
        if (valueChanged != null)
        {
            valueChanged(this, new SubscriptionValueChangeEventArgs(path, value));
        }
    }
    protected SubscriptionDevice()
    {
        _syncObject = new object();
    }
}
/// <summary>
/// Describes how a device is found and shown in the device explorer.
/// </summary>
public class DeviceAddress
{
    public string AutoConnectName { get; set; }
    public string DefaultDriverName { get; set; }
    /// <summary>
    /// Defines the category for a device item in the device explorer. Optional, can be null.
    /// </summary>
    /// 
    /// <value>Sets/gets the device category value.</value>
    public string DeviceCategory { get; set; }
    /// <summary>
    /// Defines the text to be displayed for a device item in the device explorer. Optional, can be null.
    /// </summary>
    /// 
    /// <value>Sets/gets the device explorer display value.</value>
    public string DisplayName { get; set; }
    /// <summary>
    /// Contains name value pairs of additional initialization parameters. Optional, can be empty but can not be null.
    /// </summary>
    /// 
    /// <value>Sets/gets the extended parameters.</value>
    public Dictionary<string, object> ExtendedParameters { get; private set; }
    /// <summary>
    /// Defines the display order for a device item in the device explorer. Optional.
    /// </summary>
    /// 
    /// <value>Sets/gets the device explorer display order value.</value>
    public int Order { get; set; }
    public string UID { get; set; }
    /// <summary>
    /// The constructor creates an empty dictionary and the setter is private, so ExtendedParameters
    /// is non-null on every instance, as its comment requires.
    /// </summary>
    public DeviceAddress()
    {
        this.ExtendedParameters = new Dictionary<string, object>();
    }
}
