using System;
using Cognex.Designer.Core.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Core {
  /// <summary>
  ///   The Reference&lt;T&gt; class represents a reference between one instance and
  ///   another in a manner that is based only on the unique address or name of the referenced object
  ///   and not its identity. It allows referencing an instance by name from a context where the instance
  ///   is not available and cannot be accessed (even temporarily), such as the Settings instance being
  ///   referenced by a field in the Settings instance. .NET garbage collection will not prevent either
  ///   both objects in the relation-ship or the reference from being collected, if they are not also
  ///   otherwise being referenced in the system. The reference will report when its referenced instance
  ///   has been connected to the system or disconnected from the system.
  /// </summary>
  /// <typeparam name="T">The type of the referenced object.</typeparam>
  public class Reference<T> : IDisposable {
    /// <summary>
    ///   The Reference constructor maps the referenced object into the desired address map.
    /// </summary>
    /// <param name="register">The instance of <see cref="IRegister" /> to use. Defaults to <see cref="Locator"/>.</param>
    public Reference(IRegister register = null) {
      this.register = register ?? Locator.Current.GetInstance<IRegister>();
    }

    /// <summary>
    ///   Disposes of the instance resources.
    /// </summary>
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    ///   The protected Dispose method disposes of the instance resources.
    /// </summary>
    /// <param name="disposing">If true, dispose of managed resources.</param>
    protected virtual void Dispose(bool disposing)
    {
      if (disposed) return;
      if (disposing)
      {
        Handle = null;
      }
      disposed = true;
    }

    /// <summary>
    ///   Occurs when settings association with the settings store is changed.
    /// </summary>
    public event EventHandler Connected;

    /// <summary>
    ///   Occurs when settings association with the settings store is lost.
    /// </summary>
    public event EventHandler Disconnected;

    /// <summary>
    ///   Occurs when the name of a referenced object changes.
    /// </summary>
    public event EventHandler<NameChangedEventArgs> NameChanged;

    /// <summary>
    ///   The reference address is a name that uniquely identifies an object. Setting
    ///   the value of the address causes the reference to immediately map itself to the object
    ///   with that name in the designated map.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
    public string Address {
      get {
        return address;
      }

      set {
        if (address != value) {
          address = value;
          AddressSet();
        }
      }
    }

    ///<summary>
    ///  The reference is currently connected to the settings store, i.e.
    ///  <see cref="Source" />IS NOT NULL.
    ///</summary>
    public bool IsConnected {
      get { return Source != null; }
    }

    ///<summary>
    ///  Instance to which the reference refers in the current address space. If unconnected
    ///  the value is null.
    ///</summary>
    public T Source { get; private set; }

    private Handle Handle {
      get {
        return handle;
      }

      set {
        if (handle != value) {
          if (handle != null) {
            handle.Connected -= Handle_Connected;
            handle.Disconnected -= Handle_Disconnected;
            handle.NameChanged -= Handle_NameChanged;
          }
          handle = value;
          if (handle != null) {
            handle.Connected += Handle_Connected;
            handle.Disconnected += Handle_Disconnected;
            handle.NameChanged += Handle_NameChanged;
          }
        }
      }
    }

    private void Handle_Connected(object sender, EventArgs e){
      ConnectReferenced();
      if (Connected != null) {
        Connected(this, EventArgs.Empty);
      }
    }

    private void Handle_Disconnected(object sender, EventArgs e){
      ConnectReferenced();
      if (Disconnected != null) {
        Disconnected(this, EventArgs.Empty);
      }
    }

    private void Handle_NameChanged(object sender, EventArgs e){
      var oldName = address;
      if(NameChanged != null) {
        address = handle.Name;
        NameChanged(this, new NameChangedEventArgs(oldName, address));
      } else {
        address = handle.Name;
      }
    }

    private void AddressSet() {
      Handle = register.GetHandleProxy(address);
      ConnectReferenced();
      if(Handle.IsConnected) {
        if(Connected != null) {
          Connected(this, EventArgs.Empty);
        }
      } else if(Disconnected != null) {
        Disconnected(this, EventArgs.Empty);
      }
    }

    // connect to referenced object
    private void ConnectReferenced() {
#if !TEST_PORTABLE
      try {
        if (register.Exists(Handle.Ptr)) {
          Source = (T) register.GetComponent(Handle.Ptr);
        } else {
          Source = default(T);
        }
      } catch (Exception exception) {
        Source = default(T);
        log.TraceException(string.Format(null, ErrorMessages.ResolvedFailed, address), exception);
      }
#endif
    }

    private static readonly ILogger log = LogManager.GetLogger(typeof(Reference<T>));
    private readonly IRegister register;
    private string address;
    private bool disposed;
    private Handle handle;
  }
}
