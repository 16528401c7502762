using System;
using System.Runtime.InteropServices;          // For ComVisible

using System.Net;
using System.Net.Sockets;

using System.Threading;
using System.IO;
using System.Security;

using System.Windows.Forms;                    // For Control
using System.ComponentModel;                   // For IComponent

using System.Globalization;                // For CultureInfo

using Cognex.Telvaren.Diagnostics;                  // For TelvarenTrace

using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;
using Cognex.InSight.NativeMode;
using Cognex.InSight.Net;
using Cognex.InSight.Sensor;

namespace Cognex.InSight
{
    /// <summary>
    /// This class is used to remotely control selected functions in an In-Sight vision system.
    /// Use it to remotely create, modify, and run a spreadsheet program. Generally speaking, it
    /// functions in a manner similar to an In-Sight OPS.
    /// </summary>
    [GuidAttribute("63644DED-0C6F-4702-B495-E47B2BA633E7")]
    [ComSourceInterfaces(typeof(ISolmetorInSightEvents))]
    public class SolmetorInSight : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// Invoked when InSight changes between on-line and off-line states.
        /// </summary>
        public event SolmetorStateChangedEventHandler StateChanged;

        /// <summary>
        /// Invoked when the camera begins or stops live image acquisition
        /// </summary>
        public event EventHandler LiveAcquisitionChanged;

        /// <summary>
        /// Invoked when the camera acquires and processes an image when in Online mode.
        /// </summary>
        public event EventHandler ResultsChanged;

        /// <summary>
        /// Invoked when a message message box is to be displayed on the screen.
        /// </summary>
        public event SolmetorInSightMessageEventHandler InSightMessage;

        /// <summary>
        /// Reserved; not implemented in this version of In-Sight.
        /// </summary>
        public event EventHandler SensorChanged;

        /// <summary>
        /// Invoked when an attempt to connect to the camera is completed.
        /// </summary>
        public event SolmetorConnectCompletedEventHandler ConnectCompleted;

        /// <summary>
        /// Invoked when In-Sight has either successfully loaded a file or rejected the load request.
        /// </summary>
        public event SolmetorLoadCompletedEventHandler LoadCompleted;

        /// <summary>
        /// Invoked when a file has been saved to the In-Sight camera.
        /// </summary>
        public event SolmetorSaveCompletedEventHandler SaveCompleted;

        //------------------------

        private string mIPAddressString = Strings.NL("0.0.0.0");
        /// <summary>
        /// The unspecified address stands until a connect succeeds.
        /// </summary>
        private IPAddress mIPAddress = IPAddress.Parse(Strings.NL("0.0.0.0"));
        private string mUsername = String.Empty;
        private string mPassword = String.Empty;
        private bool mDisconnecting = false;
        private bool mAsynchronous = false;

        /// <summary>
        /// Parameter order must match the array built in Connect for the background worker.
        /// </summary>
        private delegate void ConnectHandler(object address, string username, string password, bool forceConnect, SolmetorInSightLanguage language, Thread guiThread);

        [NonSerializedAttribute]
        private SolmetorIspClient mIsp;

        [NonSerializedAttribute]
        private SolmetorSensor mSensor;

        [NonSerializedAttribute]
        private SolmetorFileManager mFileManager;

        /// <summary>
        /// Always true; message box events are always raised.
        /// </summary>
        private readonly bool mRaiseMessageBoxEvents = true;

        [NonSerializedAttribute]
        private AsyncConnectThread mAsyncConnectThread;

        [NonSerializedAttribute]
        private Control mInvoker = null;
        private MySynchronizationContext mMainThreadContext;

        static SolmetorInSight()
        {
            // Counters are set up once per process, before the first instance is created.
            SolmetorCommunicationCounters.Initialize();
        }

        /// <summary>
        /// Create a new In-Sight object.
        /// </summary>
        internal SolmetorInSight()
        {
            solmetorInSight(true);
        }

        /// <summary>
        /// This ctor must remain in place with the dummy object param. Otherwise, Core fails on CreateInstanceAndUnwrap.
        /// </summary>
        /// <param name="dummy"></param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal SolmetorInSight(object dummy)
        {
            solmetorInSight(false/*not main SolmetorInSight ctor*/);
        }

        /// <summary>
        /// Common ctor code.
        /// </summary>
        private void solmetorInSight(bool checkLicense)
        {
            // The ISP client must exist first because sensor, file manager and worker are built
            // around it.
            this.mIsp = new SolmetorIspClient(this);

            // Only the public-path constructor checks the license; the dummy-argument constructor
            // skips it.
            if (checkLicense)
            {
                SolmetorLicense.CheckLicense();
            }

            this.mSensor = new SolmetorSensor(mIsp);
            this.mFileManager = new SolmetorFileManager(this);
            this.mAsyncConnectThread = new AsyncConnectThread(this);
        }

        /// <summary>
        /// Disposes the underlying InSight connection
        /// </summary>
        public virtual void Dispose()
        {
            // Any open message box is cancelled first so a thread waiting on it is released before
            // the connection closes.
            mIsp.CancelMessageBox();

            try
            {
                // Setting the abort flag before taking the lock lets a pending connect notice the
                // abort instead of holding the lock.
                mIsp.AbortConnection = true;
                lock (this)
                {
                    mIsp.DisconnectIspClient();
                }
            }
            finally
            {
                // Runs even if disconnecting threw, so the worker thread and invoker are always
                // released.
                mAsyncConnectThread.Dispose();
                DisposeInvoker();
                GC.SuppressFinalize(this);
            }
        }

        private void CreateInvoker()
        {
            try
            {
                if (OrphanControl.MainControl != null)
                {
                    mInvoker = OrphanControl.MainControl;
                }
                else
                {
                    mInvoker = OrphanControl.CreateInstance();
                }
                // Because this control is static and therefore shared between every SolmetorInSight session, we need this object: Tag
                // data member so that SolmetorInSight itself does not disappear each time we destroy SolmetorInSight. We need it persistent
                // for the life of the control.
                mInvoker.Tag = new Object();
            }
            catch (Exception)
            {
                // The first attempt may have reused the shared main control or partly built one;
                // it is released before a fresh control is created.
                if (mInvoker != null)
                {
                    DisposeInvoker();
                }
                try
                {
                    mInvoker = OrphanControl.CreateInstance();
                }
                catch (Exception)
                {
                    if (mInvoker != null)
                    {
                        DisposeInvoker();
                    }
                    // If even a fresh control cannot be created, the connect fails with this
                    // exception.
                    throw;
                }
            }
            // An existing synchronization context is reused. Otherwise posts and sends are routed
            // through the invoker's BeginInvoke and Invoke.
            mMainThreadContext = MySynchronizationContext.Current != null
                                    ? MySynchronizationContext.Current
                                    : new MySynchronizationContext(mInvoker.BeginInvoke, mInvoker.Invoke);
        }

        internal MySynchronizationContext MainThreadContext
        {
            get
            {
                return mMainThreadContext;
            }
        }
        
        private void DisposeInvoker()
        {
            // Skipped while a background connect is pending, because AsyncConnect still needs the
            // invoker to report completion.
            if (mInvoker != null && !mAsynchronous)
            {
                // The shared main control is never disposed here, only detached from this session.
                if (mInvoker != OrphanControl.MainControl)
                {
                    mInvoker.Dispose();
                }
                mInvoker.Tag = null;
                mInvoker = null;
            }
        }

        /// <summary>
        /// Specifies the current In-Sight state, which indicates whether InSight is Off-line (meaning connected and in file mode) or On-line.
        /// </summary>
        public SolmetorInSightState State
        {
            get
            {
                // While a background connect is pending, the connection counts as not connected
                // even if the handshake has progressed.
                if (mAsynchronous)
                {
                    return SolmetorInSightState.NotConnected;
                }
                else
                {
                    return mIsp.State;
                }
            }
        }

        /// <summary>
        /// The IP address of the connected In-Sight camera.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public IPAddress RemoteIPAddress
        {
            get { return this.mIPAddress; }
        }

        /// <summary>
        /// The IP address of the computer running In-Sight software.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
		public IPAddress LocalIPAddress
        {
			get
			{
				if (this.mIsp != null)
				{
					return this.mIsp.HostAddress;
				}
				return null;
			}
		}

		/// <summary>
		/// Retrieves a string representation of SolmetorCamera.RemoteIPAddress.
		/// </summary>
		public string RemoteIPAddressString
        {
            get { return this.mIPAddressString; }
        }

        /// <summary>
        /// The InSight Explorer user name used to log on to the camera.
        /// </summary>
        public string Username
        {
            get { return this.mUsername; }
        }

        /// <summary>
        /// The InSight Explorer password used to log on to the camera.
        /// </summary>
        public string Password
        {
            get { return this.mPassword; }
        }

		/// <summary>
		/// Sets enabled advanced functional capabilities used by a SolmetorInSight connection.
		/// </summary>
		[ComVisibleAttribute(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorAdvancedCapabilities AdvancedCapabilities
        {
            get { return this.mIsp.AdvancedCapabilities; }
            set { this.mIsp.AdvancedCapabilities = value; }
        }

        /// <summary>
        /// Specifies the language setting that affects the content and formatting of In-Sight events and the values returned by Get and Set methods.
        /// </summary>
        public SolmetorInSightLanguage Language
        {
            get { return this.mIsp.Language; }
        }

        /// <summary>
        /// Specifies whether InSight triggers and accepts data externally or from the Soft Online Tool Panel.
        /// </summary>
        public bool SoftOnline
        {
            // For efficiency, this is not checked: Good programming would check "if (mIsp.State == SolmetorInSightState.Online)" before calling the setter.
            get { return this.mIsp.SoftOnline; }
            set { this.mIsp.SoftOnline = value; }
        }

        /// <summary>
        /// Specifies whether any digital pin is configured to do a soft trigger.
        /// </summary>
        public bool DiscreteOnline
        {
            // For efficiency, setter is not implemented as it is Protected and will be removed in future releases
            get { return this.mIsp.DiscreteOnline; }
        }

        /// <summary>
        /// Specifies whether the network or serial interface is configured for soft triggering.
        /// </summary>
        public bool NativeOnline
        {
            // For efficiency, setter is not implemented as it is Protected and will be removed in future releases
            get { return this.mIsp.NativeOnline; }
        }

        /// <summary>
        /// Indicates whether or not the camera is performing live acquisition.
        /// </summary>
        public bool LiveAcquisition
        {
            get
            {
                return this.mIsp.LiveAcquisition;
            }
            set
            {
                this.mIsp.LiveAcquisition = value;
            }
        }

        /// <summary>
        /// A collection of all result values in the current spreadsheet results.
        /// </summary>
        public SolmetorResultSet Results
        {
            get { return this.mIsp.Results; }
        }

        /// <summary>
        /// The current security access for a SolmetorInSight connection.
        /// </summary>
        public SolmetorInSightSecurityAccess Access
        { 
            get { return this.mIsp.Access; } 
        }

        /// <summary>
        /// Indicates whether this connection has been downgraded from the maximum access it is capable of reporting.
        /// </summary>
        public bool AccessDowngraded
        {
            get { return this.mIsp.AccessDowngraded; }
        }

        /// <summary>
        /// All sensor setting functions for the current spreadsheet.
        /// </summary>
        public SolmetorSensor Sensor 
        { 
            get { return this.mSensor; } 
        }

        /// <summary>
        /// Meta Data for InSight spreadsheets.
        /// </summary>
        public SolmetorJobInfo JobInfo 
        { 
            get { return this.mIsp.JobInfo; } 
        }

        /// <summary>
        /// Returns true if the current job is password protected.
        /// </summary>
        public bool IsJobProtected
        {
            get
            {
                try
                {
                    // Returns false when disconnected or when the job tag is unsupported. Any
                    // failure is logged and also reported as false.
                    if (State == SolmetorInSightState.NotConnected || !mIsp.ProcessorConstants.IsJobTagSupported)
                    {
                        return false;
                    }
                    return mIsp.TagHandler.JobTag[SolmetorJobTag.PasswordKey] != null;
                }
                catch (Exception ex)
                {
                    TelvarenTrace.TraceError(Strings.NL("IsJobProtected: " + ex.ToString()));
                    return false;
                }
            }
        }

        /// <summary>
        /// Allows for the timely processing of result updates. If you process a result asynchronously, you should probably
        /// set SolmetorInSight.ThreadMarshal = null. By default, SolmetorInSight queues result updates for asynchronous processing on the In-Sight
        /// menu/GUI/WinForms thread.
        /// </summary>
        [ComVisibleAttribute(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ISolmetorResultsQueue ResultsQueue
        {
            get { return this.mIsp.ResultsQueue; }
        }

        /// <summary>
        /// All file manipulation functions for the current spreadsheet.
        /// </summary>
        public SolmetorFileManager File 
        { 
            get { return this.mFileManager; } 
        }

        /// <summary>
        /// Indicates whether In-Sight is open to connections from any computer.
        /// </summary>
        public bool ExclusiveConnection
        {
            get
            {
                if (mIsp.State == SolmetorInSightState.NotConnected)
                {
                    return false;
                }
                // Backward compatibility 
                if (mIsp.Settings.Version.CompareTo(new SolmetorHostVersion(2, 90, 0, 1, 0)) < 0)
                {
                    return false;
                }

                // A null value reads the setting without changing it; any reply other than "0"
                // counts as locked.
                string s = mSensor.SetSystemConfig(Strings.NL("LockCamera"), null);
                return s != Strings.NL("0");
            }

            set
            {
                // Setting the lock needs a connection; reading it while disconnected just returns
                // false.
                if (mIsp.State == SolmetorInSightState.NotConnected)
                {
                    throw new SolmetorNotConnectedException();
                }

                if (mIsp.Settings.Version.CompareTo(new SolmetorHostVersion(2, 90, 0, 1, 0)) < 0)
                {
                    // return silently without doing anything for back comp.
                    return;
                }

                string ret = mSensor.SetSystemConfig(Strings.NL("LockCamera"), value ? Strings.NL("1") : Strings.NL("0"));
                // The camera echoes the applied value. A different echo means the lock change was
                // not applied.
                if (ret != (value ? Strings.NL("1") : Strings.NL("0")))
                {
                    throw new SolmetorNetworkException(Strings.SetPropertyError());
                }
            }
        }

        [ComVisibleAttribute(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorIspClient GetInternalIsp()
        {
            return this.mIsp;
        }

        private void internalConnect(object address, string username, string password, bool forceConnect,
                                     SolmetorInSightLanguage language, bool blockEvents)
        {
            // A null address is rejected before any existing connection is dropped.
            if (address == null)
            {
                throw new SolmetorNetworkException(Strings.IPAddressNotSpecified());
            }

            // Connecting always replaces an existing session.
            if (mIsp.State != SolmetorInSightState.NotConnected)
            {
                Disconnect();
            }

            // Null credentials are stored and sent as empty strings, so Username and Password
            // never return null after a connect.
            username = username == null ? String.Empty : username;
            password = password == null ? String.Empty : password;

            IPAddress retDestination;
            if (address is string)
            {
                retDestination = DnsResolve((string)address);
            }
            else
            {
                retDestination = (IPAddress)address;
            }

            try
            {
                mIsp.EventManager = new EventManager(this);
                if (blockEvents)
                {
                    mIsp.EventManager.BlockEvents();
                }

                // The waiter is registered before ConnectIsp sends anything, so a ConnectAck that
                // arrives quickly cannot be missed.
                MsgWaiter replyWaiter = new MsgWaiter(mIsp, IspMsgType.ConnectAck);

                try
                {
                    // Establish comm channels with sensor, send login info, and generate IspConnect message
                    mIsp.ConnectIsp(retDestination, username, password, language, forceConnect);
                }
                catch (Exception)
                {
                    // A failed ConnectIsp may leave channels half open; they are closed before the
                    // exception propagates.
                    mIsp.DisconnectIspClient();
                    throw;
                }

                try
                {
                    // Events stay blocked while waiting for the acknowledgement, so handlers never
                    // see a connection whose handshake is still unfinished.
                    mIsp.BlockEvents();
                    replyWaiter.WaitOne();
                }
                finally
                {
                    mIsp.UnblockEvents();
                }

                // The remembered address and credentials change only after the handshake succeeds.
                // A failed connect leaves the previous values in place for ResetSystem to use.
                this.mIPAddress = retDestination;
                this.mIPAddressString = retDestination.ToString();
                this.mUsername = username;
                this.mPassword = password;
            }
            catch (SolmetorException ex)
            {
                // Not-connected and no-response failures during the handshake are both reported to
                // the caller as a single "connect failed" network error. Other SolmetorExceptions pass
                // through unchanged, and non-Solmetor exceptions are wrapped.
                if (ex is SolmetorNotConnectedException)
                {
                    throw new SolmetorNetworkException(Strings.ConnectFailed(), ex);
                }
                // Matches the exact message text with an ordinal comparison. Changing the
                // NoResponse text elsewhere would stop this translation.
                if (ex is SolmetorNetworkException && String.Equals(ex.Message, Strings.NoResponse(), StringComparison.Ordinal))
                {
                    throw new SolmetorNetworkException(Strings.ConnectFailed(), ex);
                }
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        internal static IPAddress DnsResolve(string hostName)
        {
            // check to see if we have a null string
            if (hostName == null || hostName.Length == 0)
            {
                throw new SolmetorNetworkException(Strings.InvalidHostName());
            }

            // check to see if hostName is an ip address
            if (hostName[0] >= '0' && hostName[0] <= '9' || hostName.IndexOf('.') >= 0)
            {
                try
                {
                    IPAddress ipAddress = IPAddress.Parse(hostName);
                    return ipAddress;
                }
                catch (FormatException)
                {
                    // do nothing, it's not an IP address
                }
            }

            // check to see if hostName is an InSight camera name
            try
            {
                // In-Sight camera names take priority over DNS. A name that exists in both
                // resolves to the camera.
                SolmetorHostSensor hostSensor = SolmetorCogNamerResolver.Resolve(hostName);
                if (hostSensor != null)
                {
                    return hostSensor.IPAddress;
                }
            }
            catch (SolmetorNetworkException ex)
            {
                // A resolver network error stops the lookup here, and DNS is not tried.
                throw new SolmetorNetworkException(Strings.InvalidHostName(), ex);
            }

            // ok invalid ip address ... do normal DNS lookup
            try
            {
                IPHostEntry hostEntry = Dns.GetHostEntry(hostName);
                if (hostEntry == null)
                {
                    throw new SolmetorNetworkException(Strings.InvalidHostName());
                }
                else
                {
                    // Only the first IPv4 address is returned; IPv6 entries are skipped. A host
                    // with no IPv4 address is reported as an invalid host name.
                    foreach (IPAddress ia in hostEntry.AddressList)
                    {
                        if (ia.AddressFamily == AddressFamily.InterNetwork)
                        {
                            // The address is re-parsed from its text form, so the caller gets its
                            // own IPAddress instance rather than the one held in the host entry.
                            return IPAddress.Parse(ia.ToString());
                        }
                    }
                    throw new SolmetorNetworkException(Strings.InvalidHostName());
                }
            }
            catch (SocketException ex)
            {
                throw new SolmetorNetworkException(Strings.InvalidHostName(), ex);
            }
        }

        private SolmetorInSightLanguage GetLanguage()
        {
            SolmetorInSightLanguage resultLanguage;
            // Only the two-letter code is checked. Any "zh" culture, including Traditional Chinese
            // regions, maps to SimplifiedChinese, and unlisted languages fall back to English.
            string isoLanguageName = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            switch (isoLanguageName)
            {
                case "ja":
                    resultLanguage = SolmetorInSightLanguage.Japanese;
                    break;
                case "ko":
                    resultLanguage = SolmetorInSightLanguage.Korean;
                    break;
                case "zh":
                    resultLanguage = SolmetorInSightLanguage.SimplifiedChinese;
                    break;
                case "fr":
                    resultLanguage = SolmetorInSightLanguage.French;
                    break;
                case "de":
                    resultLanguage = SolmetorInSightLanguage.German;
                    break;
                case "es":
                    resultLanguage = SolmetorInSightLanguage.Spanish;
                    break;
                default:
                    resultLanguage = SolmetorInSightLanguage.English;
                    break;
            }
            return resultLanguage;
        }

        /// <summary>
        /// Connects this In-Sight session to an In-Sight camera running at the specified IP address and logs on to InSight Explorer
        /// software using the specified Username and Password.
        /// </summary>
        /// <param name="address">The IP address of the In-Sight camera to which to connect. If the string representation
        /// of the address is null or empty, it connects to the last-known address.</param>
        /// <param name="username">The InSight Explorer user name used to log on to the camera.</param>
        /// <param name="password">The InSight Explorer password used to log on to the camera.</param>
        /// <param name="forceConnect">Forces the initial connection with InSight.</param>
        /// <param name="asynchronous">Whether or not the Connect method return immediately after starting asynchronous
        /// initialization of the the connection with In-Sight.</param>
        [ComVisibleAttribute(false)]
        public void Connect(IPAddress address, string username, string password, bool forceConnect, bool asynchronous)
        {
            Connect((object)address, username, password, forceConnect, asynchronous);
        }

        private void Connect(object address, string username, string password, bool forceConnect, bool asynchronous)
        {
            if (asynchronous)
            {
                // A background connect reports its result, including failures, only through
                // ConnectCompleted. Without a subscriber the outcome would be lost, so the call is
                // refused.
                if (this.ConnectCompleted == null)
                {
                    throw new System.InvalidOperationException(Strings.NeedConnectCompleted());
                }
            }

            // Throws if another operation, such as a pending background connect, still holds the
            // client.
            mIsp.CheckBusy();
            if (mIsp.State != SolmetorInSightState.NotConnected)
            {
                Disconnect();
            }

            try
            {
                // The invoker must exist before any connect, because AsyncConnect and the event
                // path marshal onto it.
                if (mInvoker == null)
                {
                    CreateInvoker();
                }

                if (asynchronous)
                {
                    mIsp.AbortConnection = false;
                    // Busy stays set until HandleConnectCompleted clears it, so CheckBusy blocks
                    // other calls during the background connect.
                    mIsp.Busy = true;
                    try
                    {
                        this.mAsynchronous = true;
                        // The array order must match the ConnectHandler and AsyncConnect
                        // parameters. The calling thread is passed as the GUI thread so
                        // SetCurrentCulture can copy its culture.
                        mAsyncConnectThread.AsyncConnect(new object[]{address, username, password, forceConnect, GetLanguage(), Thread.CurrentThread});
                    }
                    catch (Exception)
                    {
                        // If the worker could not be started, the flags are rolled back so the
                        // object is not left looking permanently busy or pending.
                        mIsp.Busy = false;
                        this.mAsynchronous = false;
                        throw;
                    }
                }
                else
                {
                    mIsp.AbortConnection = false;
                    internalConnect(address, username, password, forceConnect, GetLanguage(), false);
                }
            }
            catch (Exception ex)
            {
                // In asynchronous mode, failures are delivered through ConnectCompleted and are
                // not thrown. DisposeInvoker runs first; it does nothing while mAsynchronous is
                // still set.
                DisposeInvoker();
                if (asynchronous)
                {
                    HandleConnectCompleted(this, new SolmetorConnectCompletedEventArgs(ex));
                }
                else
                {
                    throw;
                }
            }
        }

        // Subclasses can customize this if needed.
        internal static void SetCurrentCulture(Thread guiThread)
        {
        }

        internal void AsyncConnect(object address, string username, string password, bool forceConnect,
                                   SolmetorInSightLanguage language, Thread guiThread)
        {
            // Runs on the worker thread. Culture is copied first so language-dependent formatting
            // matches the caller's thread.
            SetCurrentCulture(guiThread);
            Exception connectException = null;
            try
            {
                mIsp.AsyncThread = Thread.CurrentThread;
                // blockEvents is true: camera events are held until HandleConnectCompleted has run
                // on the GUI thread and unblocked them.
                internalConnect(address, username, password, forceConnect, language, true);
            }
            catch (Exception ex)
            {
                connectException = ex;
            }
            finally
            {
                // Cleared before completion is reported, so code on the GUI thread never treats
                // the finished worker as still active.
                mIsp.AsyncThread = null;
                try
                {
                    // Completion is marshalled synchronously onto the invoker's thread. If the
                    // invoker was already disposed, for example by Dispose, no completion is
                    // reported. Exceptions from marshalling or from the handler are discarded so
                    // the worker thread ends quietly.
                    if (!mInvoker.IsDisposed)
                    {
                        mInvoker.Invoke(
                            new SolmetorConnectCompletedEventHandler(this.HandleConnectCompleted),
                            new object[] { this, new SolmetorConnectCompletedEventArgs(connectException) });
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private void AsyncConnectComplete(IAsyncResult ar)
        {
            // The delegate travels as the async state; EndInvoke must be called on it to finish
            // the asynchronous call. Its exception is dropped because AsyncConnect reports
            // failures itself.
            ConnectHandler connector = (ConnectHandler)ar.AsyncState;
            try
            {
                connector.EndInvoke(ar);
            }
            catch (Exception)
            {
                // swallow it
            }
        }

        /// <summary>
        /// Connects this In-Sight session to an In-Sight camera running at the specified IP address and logs on to InSight Explorer
        /// software using the specified Username and Password.
        /// </summary>
        /// <param name="hostName">The IP address of the In-Sight camera to which to connect. If the string representation
        /// of the address is null or empty, it connects to the last-known address.</param>
        /// <param name="username">The InSight Explorer user name used to log on to the camera.</param>
        /// <param name="password">The InSight Explorer password used to log on to the camera.</param>
        /// <param name="forceConnect">Forces the initial connection with InSight.</param>
        /// <param name="asynchronous">Whether or not the Connect method return immediately after starting asynchronous
        /// initialization of the the connection with In-Sight.</param>
        public void Connect(string hostName, string username, string password, bool forceConnect, bool asynchronous)
        {
            // A null host name becomes empty, which DnsResolve rejects as an invalid host name
            // instead of the null-address error.
            hostName = hostName == null ? "" : hostName;
            Connect((object)hostName, username, password, forceConnect, asynchronous);
        }

        /// <summary>
        /// Disconnects a connected In-Sight session.  The current spreadsheet is retained.
        /// </summary>
        public void Disconnect()
        {
            DisconnectInternal(SolmetorInSightStateChangedReason.Normal);
        }

        private void DisconnectInternal(SolmetorInSightStateChangedReason reason)
        {
            mIsp.CancelMessageBox();

            // While a background connect is pending, Disconnect only sets the abort flag and
            // returns. HandleConnectCompleted later sees the flag and tears the connection down on
            // the GUI thread.
            if (mAsynchronous)
            {
                mIsp.AbortConnection = true;
                return;
            }

            SolmetorInSightState prevState = mIsp.State;
            mIsp.DisconnectIspClient();
            // Guards against re-entry. StateChanged handlers fired below may call Disconnect
            // themselves; without this flag that call would fire NotConnected and clear the event
            // manager a second time.
            if (!mDisconnecting)
            {
                try
                {
                    mDisconnecting = true;
                    if (mIsp.EventManager != null)
                    {
                        // NotConnected is reported only when the client was connected before, so a
                        // repeated Disconnect raises no duplicate StateChanged event.
                        if (prevState != SolmetorInSightState.NotConnected)
                        {
                            mIsp.EventManager.FireImmediateStateChanged(
                                new SolmetorStateChangedEventArgs(SolmetorInSightState.NotConnected, reason, mIsp.ConnectionCookie));
                        }

                        mIsp.EventManager.RemoveAllEvents();
                        // mAsynchronous is always false here, because the method returned earlier
                        // when it was true. The event manager is therefore always cleared on this
                        // path.
                        if (!mAsynchronous)
                        {
                            mIsp.EventManager = null;
                        }
                    }
                }
                finally
                {
                    mDisconnecting = false;
                }
            }
            // A Restart keeps the invoker so that ResetSystem can reconnect with the same GUI
            // marshalling control. Every other reason releases it.
            if (mInvoker != null && reason != SolmetorInSightStateChangedReason.Restart)
            {
                DisposeInvoker();
            }
        }

        /// <summary>
        /// Triggers an image acquisition in an In-Sight camera. The function completes when the image and the results are
        /// available on the camera.
        /// </summary>
        public void ManualAcquire()
        {
            // for native modal users that wish to manually acquire
            mIsp.ManualAcquire(true);
        }

        /// <summary>
        /// Triggers an image acquisition in an In-Sight camera. The function may return prior to the completion of the
        /// spreadsheet processing and results generation.
        /// </summary>
        /// <param name="wait"> Whether or not the function should wait for results or not. If false, it returns immediately
        /// after triggering.</param>
        public void ManualAcquire(bool wait)
        {
            // for native modal users that wish to manually acquire and wait independently.
            mIsp.ManualAcquire(wait);
        }

        /// <summary>
        /// Processes an image again.  If in Softonline mode, Online mode and In-Sight is waiting for a camera trigger,
        /// ResetSystem() causes In-Sight run through the spreadsheet using the current image.
        /// </summary>
        /// <param name="waitForReconnect">Whether to wait for reconnect after 15000 delay.</param>
        public void ResetSystem(bool waitForReconnect)
        {
            if (this.mIsp.State == SolmetorInSightState.NotConnected)
            {
                throw new SolmetorNotConnectedException();
            }
            if (this.mIsp.InternalAccess != SolmetorInSightSecurityAccess.Administrator)
            {
                throw new SolmetorNativeModeResponseException(Strings.UserNeedsFullAccess(), (int)SolmetorCognexErrors.MINOR_AccessDenied);
            }
            this.mIsp.CheckBusy();
            // The session is closed before the reboot command, using the Restart reason so the
            // invoker survives for the reconnect below.
            DisconnectInternal(SolmetorInSightStateChangedReason.Restart);
            try
            {
                // The reboot goes over a separate native-mode connection that logs in with the
                // stored address and credentials. Those credentials were saved by the last
                // successful internalConnect.
                using (SolmetorNativeModeClient reboot = new SolmetorNativeModeClient())
                {
                    // Cameras at firmware 4.8.0 or later expect encrypted passwords on the
                    // native-mode login.
                    reboot.UsePasswordEncryption = this.Sensor.Version.CompareTo(4, 8, 0) >= 0;
                    reboot.Connect(this.mIPAddress, this.mUsername, this.mPassword);
                    if (waitForReconnect)
                    {
                        // When waitForReconnect is false, only the bare command is sent and the
                        // method returns without reconnecting.
                        reboot.ResetSystem();
                    }
                    else
                    {
                        reboot.SendCommand(Strings.NL("RT"));
                    }
                }
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
            finally
            {
                // Reconnection runs in finally, so it is attempted even when the reboot step
                // threw. There are up to 3 attempts, each after a 15000 ms sleep. The worst case
                // is about 45 s before the final failure is rethrown. An exception thrown here
                // replaces any exception from the reboot step.
                int numberOfAttempts = waitForReconnect ? 3 : 0;
                while (numberOfAttempts > 0)
                {
                    numberOfAttempts--;
                    System.Threading.Thread.Sleep(15000);
                    try
                    {
                        // forceConnect is true because the camera may still hold the pre-reboot
                        // session as connected.
                        this.internalConnect(this.mIPAddress, this.mUsername, this.mPassword, true, GetLanguage(), false);
                        break;
                    }
                    catch (Exception)
                    {
                        // Earlier failures are swallowed so the next attempt runs; only the last
                        // attempt's exception propagates.
                        if (numberOfAttempts == 0)
                        {
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the value of the cell to the passed-in integer.
        /// </summary>
        /// <param name="location">Row and column of the cell to set.</param>
        /// <param name="cellValue">The value to place in the cell.</param>
		[ComVisibleAttribute(false)]
        public void SetInteger(SolmetorCellLocation location, int cellValue)
        {
            mIsp.SetInteger(location, cellValue, true);
        }

        /// <summary>
        /// Sets the value of the cell to the passed-in integer.
        /// </summary>
        /// <param name="location">Row and column of the cell to set.</param>
        /// <param name="cellValue">The value to place in the cell.</param>
        /// <param name="wait">Whether or not the function should wait for the results of setting the cell value.</param>
        [ComVisibleAttribute(false)]
        public void SetInteger(SolmetorCellLocation location, int cellValue, bool wait)
        {
            mIsp.SetInteger(location, cellValue, wait);
        }

        /// <summary>
        /// Sets the value of the given cell to the passed-in integer.
        /// </summary>
        /// <param name="row">The row location of the cell.</param>
        /// <param name="col">The column location of the cell.</param>
        /// <param name="cellValue">The value to place in the cell.</param>
        public void SetInteger(int row, int col, int cellValue)
        {
            SetInteger(new SolmetorCellLocation(row, col), cellValue);
        }

        /// <summary>
        /// Sets the index of the selected item in the listbox cell.
        /// </summary>
        /// <param name="location">Row and column of the cell to set.</param>
        /// <param name="index">The index of the item to be selected.</param>
		[ComVisibleAttribute(false)]
        public void SetListBoxIndex(SolmetorCellLocation location, int index)
        {
            mIsp.SetListBoxIndex(location, index);
        }

        /// <summary>
        /// Sets the index of the selected item in the listbox cell.
        /// </summary>
        /// <param name="row">The row location of the cell.</param>
        /// <param name="col">The column location of the cell.</param>
        /// <param name="index">The index of the item to be selected.</param>
        public void SetListBoxIndex(int row, int col, int index)
        {
            SetListBoxIndex(new SolmetorCellLocation(row, col), index);
        }

        /// <summary>
        /// Sets the value of the cell to the passed-in boolean.
        /// </summary>
        /// <param name="location">Row and column of the cell to set.</param>
        /// <param name="cellValue">The value to place in the cell.</param>
		[ComVisibleAttribute(false)]
        public void SetCheckBox(SolmetorCellLocation location, bool cellValue)
        {
            mIsp.SetCheckBox(location, cellValue);
        }

        /// <summary>
        ///  Sets the value of the given cell to the passed-in boolean.
        /// </summary>
        /// <param name="row">The row location of the cell.</param>
        /// <param name="col">The column location of the cell.</param>
        /// <param name="cellValue">The value to place in the cell.</param>
        public void SetCheckBox(int row, int col, bool cellValue)
        {
            SetCheckBox(new SolmetorCellLocation(row, col), cellValue);
        }

        /// <summary>
        /// Retrieves an object containing comments for the given spreadsheet cell.
        /// </summary>
        /// <param name="location">The cell for which to get comments.</param>
        /// <returns>A comment object containing the cell location and comment text.</returns>
		[ComVisibleAttribute(false)]
        public SolmetorCellComment GetComment(SolmetorCellLocation location)
        {
            return mIsp.GetComment(location);
        }

        /// <summary>
        /// Retrieves an object containing comments for the given spreadsheet cell.
        /// </summary>
        /// <param name="row">The row location of the cell.</param>
        /// <param name="col">The column location of the cell.</param>
        /// <returns>A comment object containing the cell location and comment text.</returns>
        [ComVisibleAttribute(false)]
        public SolmetorCellComment GetComment(int row, int col)
        {
            return GetComment(new SolmetorCellLocation(row, col));
        }

        /// <summary>
        /// Sets the comment value for the given cell object.
        /// </summary>
        /// <param name="location">The cell for which to set comments.</param>
        /// <param name="comment">A comment object containing the comment for this cell.</param>
		[ComVisibleAttribute(false)]
        public void SetComment(SolmetorCellLocation location, SolmetorCellComment comment)
        {
            mIsp.SetComment(location, comment);
        }

        /// <summary>
        /// Sets the comment value for the given cell object.
        /// </summary>
        /// <param name="row">The row location of the cell.</param>
        /// <param name="col">The column location of the cell.</param>
        /// <param name="comment">A comment object containing the comment for this cell.</param>
        [ComVisibleAttribute(false)]
        public void SetComment(int row, int col, SolmetorCellComment comment)
        {
            SetComment(new SolmetorCellLocation(row, col), comment);
        }

        /// <summary>
        /// Clears the comment value for the given cell object.
        /// </summary>
        /// <param name="location">The cell for which to clear comments.</param>
        [ComVisibleAttribute(false)]
        public void ClearComment(SolmetorCellLocation location)
        {
            // Clearing writes the empty comment through the same path as SetComment.
            mIsp.SetComment(location, SolmetorCellComment.Empty);
        }

        /// <summary>
        /// Clears the comment value for the given cell object.
        /// </summary>
        /// <param name="row">The row location of the cell.</param>
        /// <param name="col">The column location of the cell.</param>
        [ComVisibleAttribute(false)]
        public void ClearComment(int row, int col)
        {
            ClearComment(new SolmetorCellLocation(row, col));
        }

        /// <summary>
        /// Sets the value of the given cell to the passed-in float.
        /// </summary>
        /// <param name="location">Row and column of the cell to set.</param>
        /// <param name="cellValue">The value to place in the cell.</param>
        [ComVisibleAttribute(false)]
        public void SetFloat(SolmetorCellLocation location, float cellValue)
        {
            mIsp.SetFloat(location, cellValue);
        }

        /// <summary>
        /// Sets the value of the given cell to the passed-in float.
        /// </summary>
        /// <param name="row">The row location of the cell.</param>
        /// <param name="col">The column location of the cell.</param>
        /// <param name="cellValue">The value to place in the cell.</param>
        public void SetFloat(int row, int col, float cellValue)
        {
            SetFloat(new SolmetorCellLocation(row, col), cellValue);
        }

        /// <summary>
        /// Sets the value of the cell to the passed-in string.
        /// </summary>
        /// <param name="location">Row and column of the cell to set.</param>
        /// <param name="cellValue">The value to place in the cell.</param>
        [ComVisibleAttribute(false)]
        public void SetString(SolmetorCellLocation location, string cellValue)
        {
            mIsp.SetString(location, cellValue);
        }

        /// <summary>
        /// Sets the value of the cell to the passed-in string.
        /// </summary>
        /// <param name="row">The row location of the cell.</param>
        /// <param name="col">The column location of the cell.</param>
        /// <param name="cellValue">The value to place in the cell.</param>
        public void SetString(int row, int col, string cellValue)
        {
            SetString(new SolmetorCellLocation(row, col), cellValue);
        }

        /// <summary>
        ///Generates an event in the cell object. This should only be used with button cells.
        /// </summary>
        /// <param name="location">Row and column of the cell to set.</param>
        [ComVisibleAttribute(false)]
        public void ClickButton(SolmetorCellLocation location)
        {
            mIsp.ClickButton(location);
        }

        /// <summary>
        ///Generates an event in the cell object. This should only be used with button cells.
        /// </summary>
        /// <param name="row">The row location of the cell.</param>
        /// <param name="col">The column location of the cell.</param>
        public void ClickButton(int row, int col)
        {
            ClickButton(new SolmetorCellLocation(row, col));
        }

        /// <summary>
        ///Generates an event in the cell object. This should only be used with selection cells (checkbox,
        ///listbox, pattern, and blob shapes).
        /// </summary>
        /// <param name="location">Row and column of the cell to set.</param>
        [ComVisibleAttribute(false)]
        public void ClickSelect(SolmetorCellLocation location)
        {
            mIsp.SendSelectEvent(location);
        }

        /// <summary>
        ///Generates an event in the cell object. This should only be used with selection cells (checkbox,
        ///listbox, pattern, and blob shapes).
        /// </summary>
        /// <param name="row">The row location of the cell.</param>
        /// <param name="col">The column location of the cell.</param>
        public void ClickSelect(int row, int col)
        {
            ClickSelect(new SolmetorCellLocation(row, col));
        }

        /// <summary>
        /// Sets an interactive graphic overlaying the image for the user to manipulate to set a cell value.
        /// </summary>
        /// <param name="graphic">A SolmetorGraphic object representing the interactive graphic to display. </param>
        public void SetEditGraphic(SolmetorGraphic graphic)
        {
            mIsp.SetEditGraphic(graphic);
        }

        /// <summary>
        /// Inserts an expression into a spreadsheet cell.
        /// </summary>
        /// <param name="location">Row and column of the cell into which to insert the expression.</param>
        /// <param name="expression">The expression to insert, which must conform to normal spreadsheet syntax.</param>
        /// <param name="wait">Whether or not the function should wait for the results of setting the cell value.</param>
		[ComVisibleAttribute(false)]
        public void SetExpression(SolmetorCellLocation location, string expression, bool wait)
        {
            mIsp.SetExpression(location, expression, wait);
        }

        /// <summary>
        /// Inserts an expression into a spreadsheet cell.
        /// </summary>
        /// <param name="location">Row and column of the cell into which to insert the expression.</param>
        /// <param name="expression">The expression to insert, which must conform to normal spreadsheet syntax.</param>
        /// <param name="updateExecutionOrder">Whether or not the execution order has to be updated.</param>
        /// <param name="wait">Whether or not the function should wait for the results of setting the cell value.</param>
        [ComVisibleAttribute(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetExpression(SolmetorCellLocation location, string expression, bool updateExecutionOrder, bool wait)
        {
            mIsp.SetExpression(location, expression, updateExecutionOrder, wait);
        }

        /// <summary>
        /// Inserts an expression into a spreadsheet cell.
        /// </summary>
        /// <param name="row">The row location of the cell.</param>
        /// <param name="col">The column location of the cell.</param>
        /// <param name="expression">The expression to insert, which must conform to normal spreadsheet syntax.</param>
        public void SetExpression(int row, int col, string expression, bool wait)
        {
            SetExpression(new SolmetorCellLocation(row, col), expression, wait);
        }

        /// <summary>
        /// Sets the enabled status of the cell, i.e. whether it will run or not while reprocessing the spreadsheet or job.
        /// </summary>
        /// <param name="location">Row and column of the cell to set.</param>
        /// <param name="enabled">The cell will run if true, otherwise it won't.</param>
        [ComVisibleAttribute(false)]
        public void SetCellState(SolmetorCellLocation location, bool enabled)
        {
            if (mIsp.State == SolmetorInSightState.NotConnected)
            {
                throw new SolmetorNotConnectedException();
            }
            mIsp.CheckBusy();
            // A state change always covers exactly one cell, as a 1-by-1 range.
            SolmetorCellRange range = new SolmetorCellRange(location.Row, location.Column, 1, 1);
            if (enabled)
            {
                mIsp.SendCellState(range, Strings.NL("1"));
            }
            else
            {
                mIsp.SendCellState(range, Strings.NL("0"));
            }
        }

        /// <summary>
        /// Sets the enabled status of the cell, i.e. whether it will run or not while reprocessing the spreadsheet or job.
        /// </summary>
        /// <param name="row">The row location of the cell.</param>
        /// <param name="col">The column location of the cell.</param>
        /// <param name="enabled">The cell will run if true, otherwise it won't.</param>
        public void SetCellState(int row, int col, bool enabled)
        {
            SetCellState(new SolmetorCellLocation(row, col), enabled);
        }

        /// <summary>
        /// Sets the enabled status of the cell, i.e. whether it will run or not while reprocessing the spreadsheet or job.
        /// When changing the state of multiple cells, this method allows you to specify that one cell's state should reference
        /// another cell's state, so that changing the getter cell's state also affects the setter cell. (The setter cell is the
        /// one whose state this method sets; the getter cell is the one whose state the state setter refers to.)
        /// </summary>
        /// <param name="location">Row and column of the setter cell, i.e. the cell whose state will be changed to the state of
        /// the getter cell.</param>
        /// <param name="referenceLocation">Row and column of the getter cell, i.e. the cell whose state will be used to set the
        /// new state of the setter cell.</param>
        /// <param name="absoluteRow">Whether to keep the same row reference in a copied state formula.</param>
        /// <param name="absoluteColumn">Whether to keep the same column reference in a copied state formula.</param>
		[ComVisibleAttribute(false)]
        public void SetCellState(SolmetorCellLocation location, SolmetorCellLocation referenceLocation, bool absoluteRow, bool absoluteColumn)
        {
            if (mIsp.State == SolmetorInSightState.NotConnected)
            {
                throw new SolmetorNotConnectedException();
            }
            mIsp.CheckBusy();
            if (referenceLocation.Row < 0 || referenceLocation.Row >= mIsp.ProcessorConstants.SpreadsheetTotalRows ||
                referenceLocation.Column < 0 || referenceLocation.Column >= mIsp.ProcessorConstants.SpreadsheetColumns)
            {
                throw new ArgumentException(Strings.InvalidCell());
            }
            SolmetorCellRange range = new SolmetorCellRange(location.Row, location.Column, 1, 1);
            // The state is sent as a cell reference; the absolute flags control the "$" markers in
            // it.
            mIsp.SendCellState(range, referenceLocation.ToString(absoluteRow, absoluteColumn));
        }

        /// <summary>
        /// Sets the enabled status of the cell, i.e. whether it will run or not while reprocessing the spreadsheet or job.
        /// When changing the state of multiple cells, this method allows you to specify that one cell's state should reference
        /// another cell's state, so that changing the getter cell's state also affects the setter cell. (The setter cell is the
        /// one whose state this method sets; the getter cell is the one whose state the state setter refers to.)
        /// </summary>
        /// <param name="row">The row location of the setter cell, i.e. the cell whose state will be changed to the state of
        /// the getter cell.</param>
        /// <param name="col">The column location of the setter cell, i.e. the cell whose state will be changed to the state of
        /// the getter cell.</param>
        /// <param name="referenceRow">The row location of the getter cell, i.e. the cell whose state will be used to set the
        /// new state of the setter cell.</param>
        /// <param name="referenceColumn">The column location of the getter cell, i.e. the cell whose state will be used to set the
        /// new state of the setter cell.</param>
        /// <param name="absoluteRow">Whether to keep the same row reference in a copied state formula.</param>
        /// <param name="absoluteColumn">Whether to keep the same column reference in a copied state formula.</param>
        public void SetCellState(int row, int col, int referenceRow, bool absoluteRow, int referenceColumn, bool absoluteColumn)
        {
            SetCellState(new SolmetorCellLocation(row, col), new SolmetorCellLocation(referenceRow, referenceColumn), absoluteRow, absoluteColumn);
        }

        /// <summary>
        /// Sends an Ev command to the camera.
        /// </summary>
        /// <param name="command">The command to send.</param>
        /// <param name="lastResponse">The last response from a request for results or set expression. </param>
        /// <returns>The error code of the operation, if any.</returns>
		[ComVisibleAttribute(false)]
        [EditorBrowsable(EditorBrowsableState.Never)/*Do not use internally by other code*/]
        public int SendEvCommand(string command, out string lastResponse)
        {
            // Uses the waiter's maximum wait time as the default timeout.
            return this.SendEvCommand(command, MsgWaiter.MaxWaitTime, out lastResponse);
        }

		[EditorBrowsable(EditorBrowsableState.Never)/*Do not use internally by other code*/]
        [ComVisibleAttribute(false)]
        public int SendEvCommand(string command, int maxWaitTime, out string lastResponse)
        {
            int result = mIsp.EvMessageHandler.SendEvCommand(command, maxWaitTime);
            // LastResponse is read right after the send; a later command on the same handler would
            // overwrite it.
            lastResponse = mIsp.EvMessageHandler.LastResponse;

            return result;
        }

        /// <summary>
        /// Gets an entire collection of user-defined symbolic names for cells and job variables (collectively referred
        /// to as "cell names") in the current job. Once you create the collection, you can manipulate it in program code.
        /// </summary>
        /// <remarks>
        /// Spreadsheets have letter/number row and column indexes, such as "A2". You can define your own meaningful
        /// names for cells with help of Cell Names panel in the spreadsheet.
        /// </remarks>
        /// <returns>A <see cref="SolmetorSymbolicTagCollection"/> containing all of the tags.</returns>
        /// <exception cref="SolmetorNotConnectedException">The method was called when is not connected to a camera.</exception>
        /// <exception cref="SolmetorNetworkException">A communciation error occurred.</exception>
        public SolmetorSymbolicTagCollection GetSymbolicTagCollection()
        {
            if (mIsp.State == SolmetorInSightState.NotConnected)
            {
                throw new SolmetorNotConnectedException();
            }
            return new SolmetorSymbolicTagCollection(mIsp.EvMessageHandler.TagMapCollection);
        }

        /// <summary>
        /// Replaces any existing collection of user-defined symbolic names for spreadsheet cells in the current job
        /// with the contents of the specified symbolic tag collection.
        /// </summary>
        /// <param name="symbolicTags">The spreadsheet cell names to replace the existing ones.</param>
        /// <exception cref="SolmetorNotOfflineException">The method was called when camera is not offline.</exception>
        /// <exception cref="SolmetorNetworkException">A communication error occurred.</exception>
        public void SetSymbolicTagCollection(SolmetorSymbolicTagCollection symbolicTags)
        {
            // Only Online is refused, so a disconnected call is passed to the message handler as
            // is.
            if (mIsp.State == SolmetorInSightState.Online)
            {
                throw new SolmetorNotOfflineException();
            }
            // All names are cleared before the new set is sent. If sending fails, the job is left
            // with no names, not the old ones.
            mIsp.EvMessageHandler.SendClearAllNames();
            // Any code other than MAJOR_NONE is reported as a network error carrying that code.
            int errorCode = mIsp.EvMessageHandler.SendSetCellNames(symbolicTags);
            if (errorCode != (int)SolmetorCognexErrors.MAJOR_NONE)
            {
                throw new SolmetorNetworkException(Strings.NL("Unexpected error code: ") + errorCode);
            }
        }

        /// <summary>
        /// Creates or changes an existing user-defined symbolic name for a cell or job variable (collectively
        /// referred to as "cell name") in In-Sight's current spreadsheet.
        /// </summary>
        /// <remarks>
        /// Spreadsheets have letter/number row and column indexes, such as "A2". In addition to those indexes, they
        /// support the use of symbolic names, together known as symbolic indexes. For example, you can
        /// refer to a contrast threshold cell called "minGain". Symbolic names can make your spreadsheet expressions
        /// easier to read and maintain.
        /// </remarks>
        /// <param name="location">The location of an existing spreadsheet cell name to modify, or of a new cell name to create.</param>
        /// <param name="name">The cell name to create or change, or <see langword="null"/> or empty to erase a cell name.</param>
        /// <exception cref="SolmetorNotOfflineException">The method was called when camera is not offline.</exception>
        /// <exception cref="SolmetorNetworkException">A communication error occurred.</exception>
        public void SetSymbolicTag(SolmetorCellLocation location, string name)
        {
            if (mIsp.State == SolmetorInSightState.Online)
            {
                throw new SolmetorNotOfflineException();
            }
            int errorCode = mIsp.EvMessageHandler.SendSetCellName(location, name);
            if (errorCode != (int)SolmetorCognexErrors.MAJOR_NONE)
            {
                throw new SolmetorNetworkException(Strings.NL("Unexpected error code: ") + errorCode);
            }
        }

        /// <summary>
        /// Get all the information from the current In-Sight camera, so that it can be applied to another camera.
        /// </summary>
        /// <returns>A <see cref="SolmetorEasyView">view set</see></returns>
        public SolmetorEasyView GetEasyView()
        {
            if (mIsp.State == SolmetorInSightState.NotConnected)
            {
                throw new SolmetorNotConnectedException();
            }
            // A snapshot can only be taken from a connected camera.
            return new SolmetorEasyView(this);
        }

        /// <summary>
        /// Applies the settings and the image in an In-Sight camera.
        /// </summary>
        /// <param name="easyView"></param>
        public void SetEasyView(SolmetorEasyView easyView)
        {
            if (mIsp.State == SolmetorInSightState.Online)
            {
                throw new SolmetorNotOfflineException();
            }
            // EasyView applies its saved settings to this connection; only Online is refused.
            easyView.Save(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ClientsConnected()
        {
            // True when any public event has at least one subscriber.
            return this.ResultsChanged != null || this.StateChanged != null || this.InSightMessage != null || this.SensorChanged != null || this.LiveAcquisitionChanged != null || this.ConnectCompleted != null || this.LoadCompleted != null || this.SaveCompleted != null;
        }

        private bool CheckTimeToStop()
        {
            // No event manager means the session is closed; events arriving after that are
            // ignored.
            return mIsp.EventManager == null || mIsp.EventManager.TimeToStop;
        }

        internal bool IsResultsChangedSubscribed
        {
            // Also treated as subscribed when expressions must be patched or external throttling
            // is on, so results keep flowing internally with no public handler. This assumes
            // EventManager is not null when read.
            get { return ResultsChanged != null || mIsp.NeedMissingExpressions || mIsp.EventManager.ExternalThrottling; }
        }

        internal void HandleResultsChanged(object sender, SolmetorInternalEventArgs e)
        {
            // Events carry the cookie of the connection that raised them. Any event from an
            // earlier connection is dropped here, so a late results update cannot reach handlers
            // after a reconnect.
            if (mIsp.ConnectionCookie != e.ConnectionCookie)
            {
                return;
            }
            // While expressions are missing they are patched instead of updating the exposed
            // results. Otherwise an update that changed nothing ends here without raising
            // ResultsChanged.
            if (mIsp.NeedMissingExpressions)
            {
                mIsp.PatchUpExpressions();
            }
            else
            {
                if (!mIsp.UpdateExposedResults())
                {
                    return;
                }
            }
            if (CheckTimeToStop())
            {
                return;
            }

            // Internal listeners are notified before public ResultsChanged subscribers.
            mIsp.FireUpdateReceived();

            this.HandleEvent(sender, ResultsChanged, Strings.NL("ResultsChanged"));
        }

        internal bool IsStateChangedSubscribed
        {
            get { return StateChanged != null; }
        }

        internal void HandleStateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            // Drops state changes raised by an earlier connection, using the same cookie test as
            // HandleResultsChanged.
            if (mIsp.ConnectionCookie != e.ConnectionCookie)
            {
                return;
            }
            // On a timeout the client is torn down before handlers run. A handler that reads State
            // during this event therefore already sees the connection closed.
            if (e.Reason == SolmetorInSightStateChangedReason.Timeout)
            {
                mIsp.DisconnectIspClient();
            }
            if (StateChanged != null)
            {
                SolmetorStateChangedEventHandler mInvoker = null;
                // Each subscriber is called separately. One handler that throws is reported
                // through UnhandledExceptionAlert, and the remaining handlers still run.
                foreach (Delegate item in StateChanged.GetInvocationList())
                {
                    mInvoker = (SolmetorStateChangedEventHandler)item;
                    try
                    {
                        mInvoker(sender, e);
                    }
                    catch (Exception ex)
                    {
                        UnhandledExceptionAlert(ex, Strings.NL("StateChanged"));
                    }
                }
            }
        }

        /// <summary>
        /// Shows a modal box on whatever thread raised the event, blocking that thread until the
        /// box is dismissed.
        /// </summary>
        internal static void UnhandledExceptionAlert(Exception ex, string eventName)
        {
            string message =
                Strings.NL("An unhandled exception of type " + ex.GetType().Name + " occurred in the application's " + eventName + " event handler.\r\n") +
                ex.Message +
                Strings.NL("\r\n") +
                ex.StackTrace;
            System.Windows.Forms.MessageBox.Show(message,
                Strings.NL("Unhandled Exception"),
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1);
        }

        internal bool IsLiveAcquisitionChangedSubscribed
        {
            get { return LiveAcquisitionChanged != null; }
        }

        internal void HandleLiveAcquisitionChanged(object sender, EventArgs e)
        {
            if (CheckTimeToStop())
            {
                return;
            }
            this.HandleEvent(sender, LiveAcquisitionChanged, Strings.NL("LiveAcquisitionChanged"));
        }

        internal void HandleEvent(object sender, EventHandler eventHandler, string eventName)
        {
            if (eventHandler != null)
            {
                EventHandler mInvoker = null;
                foreach (Delegate item in eventHandler.GetInvocationList())
                {
                    mInvoker = (EventHandler)item;
                    try
                    {
                        mInvoker(sender, EventArgs.Empty);
                    }
                    catch (Exception ex)
                    {
                        UnhandledExceptionAlert(ex, eventName);
                    }
                }
            }
        }

        internal bool IsInSightMessageSubscribed
        {
            get { return InSightMessage != null; }
        }

        internal void HandleInSightMessage(object sender, SolmetorInSightMessageEventArgs e)
        {
            if (CheckTimeToStop())
            {
                return;
            }
            if (InSightMessage != null)
            {
                SolmetorInSightMessageEventHandler mInvoker = null;
                foreach (Delegate item in InSightMessage.GetInvocationList())
                {
                    mInvoker = (SolmetorInSightMessageEventHandler)item;
                    try
                    {
                        mInvoker(sender, e);
                    }
                    catch (Exception ex)
                    {
                        UnhandledExceptionAlert(ex, Strings.NL("InSightMessage"));
                    }
                }
            }
        }

        internal bool IsLoadCompletedSubscribed(SolmetorLoadCompletedEventArgs e)
        {
            // Reports as subscribed whenever a load did not create a job, even with no
            // LoadCompleted subscriber. HandleLoadCompleted must still run to finish the load or
            // unblock events.
            return LoadCompleted != null || !e.JobCreated;
        }

        internal void HandleLoadCompleted(object sender, SolmetorLoadCompletedEventArgs e)
        {
            if (CheckTimeToStop())
            {
                return;
            }
            if (mIsp.ConnectionCookie != e.ConnectionCookie)
            {
                return;
            }
            try
            {
                // After a real file load, the client completes its own state update. A rejected
                // load only needs the events released that were blocked when the load began.
                if (!e.JobCreated)
                {
                    if (e.JobLoaded)
                    {
                        mIsp.LoadCompleted(e);
                    }
                    else
                    {
                        mIsp.UnblockEvents();
                    }
                }
            }
            catch (SolmetorException)
            {
            }
            // Checked again because the internal completion above may have stopped the event
            // manager.
            if (CheckTimeToStop())
            {
                return;
            }
            if (LoadCompleted != null)
            {
                SolmetorLoadCompletedEventHandler mInvoker = null;
                foreach (Delegate item in LoadCompleted.GetInvocationList())
                {
                    mInvoker = (SolmetorLoadCompletedEventHandler)item;
                    try
                    {
                        mInvoker(sender, e);
                    }
                    catch (Exception ex)
                    {
                        UnhandledExceptionAlert(ex, Strings.NL("LoadCompleted"));
                    }
                }
            }
        }

        internal bool IsSaveCompletedSubscribed
        {
            get { return SaveCompleted != null; }
        }

        internal void HandleSaveCompleted(object sender, SolmetorSaveCompletedEventArgs e)
        {
            if (CheckTimeToStop())
            {
                return;
            }
            if (SaveCompleted != null)
            {
                SolmetorSaveCompletedEventHandler mInvoker = null;
                foreach (Delegate item in SaveCompleted.GetInvocationList())
                {
                    mInvoker = (SolmetorSaveCompletedEventHandler)item;
                    try
                    {
                        mInvoker(sender, e);
                    }
                    catch (Exception ex)
                    {
                        UnhandledExceptionAlert(ex, Strings.NL("SaveCompleted"));
                    }
                }
            }
        }

        internal void HandleConnectCompleted(object sender, SolmetorConnectCompletedEventArgs e)
        {
            try
            {
                // Cleared first, so DisposeInvoker and State behave as in the synchronous case
                // from here on.
                mAsynchronous = false;
                // Disconnect was called while the background connect ran. A connection that
                // succeeded anyway is closed now, on the GUI thread.
                if (mIsp.AbortConnection && mIsp.State != SolmetorInSightState.NotConnected)
                {
                    mIsp.CancelMessageBox();
                    mIsp.DisconnectIspClient();
                }
                mIsp.Busy = false;
                // On failure or abort, event subscriptions and the invoker are released so the
                // next Connect starts clean.
                if (mIsp.State == SolmetorInSightState.NotConnected)
                {
                    if (mIsp.EventManager != null)
                    {
                        mIsp.EventManager.RemoveAllEvents();
                        mIsp.EventManager = null;
                    }
                    DisposeInvoker();
                }
                // Subscribers run after cleanup, so State already reflects the final outcome when
                // they read it.
                if (ConnectCompleted != null)
                {
                    SolmetorConnectCompletedEventHandler mInvoker = null;
                    foreach (Delegate item in ConnectCompleted.GetInvocationList())
                    {
                        mInvoker = (SolmetorConnectCompletedEventHandler)item;
                        try
                        {
                            mInvoker(sender, e);
                        }
                        catch (Exception ex)
                        {
                            UnhandledExceptionAlert(ex, Strings.NL("ConnectCompleted"));
                        }
                    }
                }
                // Camera events held since the background connect began are released only after
                // ConnectCompleted handlers have run. Results therefore never arrive before the
                // completion notice.
                if (mIsp.EventManager != null && mIsp.EventManager.EventsBlocked)
                {
                    mIsp.UnblockEvents();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal bool IsSensorChangedSubscribed
        {
            get { return SensorChanged != null; }
        }

        internal void HandleSensorChanged(object sender, EventArgs e)
        {
            if (CheckTimeToStop())
            {
                return;
            }
            this.HandleEvent(sender, SensorChanged, Strings.NL("SensorChanged"));
        }

        internal bool RaiseMessageBoxEvents
        {
            get { return mRaiseMessageBoxEvents; }
        }

        internal Control Invoker
        {
            get { return mInvoker; }
        }
    }
}
