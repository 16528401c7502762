/*
 * Launches a helper executable from a fixed install folder, chosen by bitness, and drives an
 * action object inside that process over an IPC remoting channel. Start passes a fresh GUID, the
 * culture, the target names and the action name on the command line. It then waits for the child
 * to set a named event built from that GUID, registers the channel, gets the remote IXProc proxy
 * and calls its Start with the app service, entry point, action and merged options. Stop asks the
 * proxy to stop and waits for the process Exited handler to set builtSignal, killing the process
 * if that wait times out.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

using Cognex.Dependency;
using Cognex.Designer.HMI.Controls.Internal.Remote;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.AppServices;
using Cognex.Explorer.Internal;
using Cognex.Explorer.XProc;

using NLog;

namespace Cognex.Explorer.XProcess
{
    internal class XProc : IXProcService
    {
        private static readonly NLog.Logger logger = LogManager.GetCurrentClassLogger();

        private IProcess procObject = null;
        /// <summary>
        /// Set by P_Exited and awaited by Stop, so Stop learns the child has really exited. Start
        /// resets it so an exit from an earlier run does not count.
        /// </summary>
        private readonly AutoResetEvent builtSignal;
        /// <summary>
        /// Remoting proxy returned by GetApp, valid only after Start has connected; it is null
        /// before that.
        /// </summary>
        private IXProc actionObject;
        private readonly IProcessFactory processFactory;
        private readonly IEventWaitHandleFactory waitHandleFactory;

        private readonly string entryPointPath;
        private readonly string actionName;
        private readonly string localCulture;
        /// <summary>
        /// Regenerated on every Start; it names the handshake event, the IPC channel and the proxy
        /// URL, so the parent and child must agree on it.
        /// </summary>
        private string strGUID;

        /// <summary>
        /// Always holds "ChannelName" mapped to the targets array; caller options are added around
        /// it.
        /// </summary>
        private readonly Dictionary<string, object> configOptions;

        private readonly IConfigurableAppService appService;

        private readonly bool is32Bit;

        private static readonly string xprocProgramFilesDir = @"C:\Program Files\Cognex\XProc\";

        /// <summary>
        /// Used only to tag lines of redirected output in the log.
        /// </summary>
        private string executableFileName;

        public event EventHandler<EventArgs> Exited;
        public event EventHandler<EventArgs> Started;

        private readonly IDiscoveredTarget[] targetsUsed;
        /// <summary>
        /// Returns the same array given to the constructor, which also feeds the ChannelName option
        /// and the command-line target list.
        /// </summary>
        public IDiscoveredTarget[] TargetsUsed { get { return targetsUsed; } }

        /// <summary>
        /// False before the first Start and after the child exits.
        /// </summary>
        public bool IsRunning => (procObject != null && !procObject.HasExited);

        public IXProc Service => actionObject;

        public XProc(IConfigurableAppService appService, IProcessFactory processFactory, IEventWaitHandleFactory waitHandleFactory, string entryPoint,
                     string action, string cultureInfo, IDiscoveredTarget[] targets, bool is32Bit, Dictionary<string, object> configurationOptions)
        {
            this.builtSignal = new AutoResetEvent(false);

            if (appService == null)
                throw new ArgumentNullException(nameof(appService));

            if (processFactory == null)
                throw new ArgumentNullException(nameof(processFactory));

            if (string.IsNullOrEmpty(entryPoint))
                throw new ArgumentNullException(nameof(entryPoint), "Path to process entry point cannot be null or empty");

            if (string.IsNullOrEmpty(action))
                throw new ArgumentNullException(nameof(action), "Name of action cannot be null or empty");

            logger.Trace("Running process entry point: {0}, action: {1}", entryPoint, action);

            this.targetsUsed = targets;

            this.appService = appService;
            this.is32Bit = is32Bit;
            this.processFactory = processFactory;
            this.waitHandleFactory = waitHandleFactory;
            this.entryPointPath = entryPoint;
            this.executableFileName = Path.GetFileName(entryPointPath);
            this.actionName = action;

            this.localCulture = cultureInfo;

            // ChannelName is inserted first, so a caller entry with the same key is skipped below
            // and cannot replace it.
            this.configOptions = new Dictionary<string, object>() { { "ChannelName", this.TargetsUsed } };

            foreach (KeyValuePair<string, object> kvp in configurationOptions)
            {
                if (!this.configOptions.ContainsKey(kvp.Key))
                    this.configOptions.Add(kvp.Key, kvp.Value);
            }
        }

        public void AddHostService(Type serviceType, IHostService service)
        {
            this.appService.AddService(serviceType, service);
        }

        public T GetService<T>()
        {
            // Casts the remote proxy directly, so T must be an interface the remote object
            // implements; before Start, Service is null.
            return (T)Service;
        }

        /// <summary>
        /// Joins target display names with colons for the command line, for example targets Cam1
        /// and Cam2 give "Cam1:Cam2"; a null or empty array gives "None".
        /// </summary>
        private string ActiveTargetsShortString()
        {
            if (TargetsUsed == null)
                return "None";

            if (TargetsUsed.Length == 0)
                return "None";

            return string.Join(":", TargetsUsed.Select(t => t.DisplayName));
        }

        /// <summary>
        /// Escapes a value so Windows argument parsing returns it unchanged inside the double
        /// quotes Start wraps around it.
        /// </summary>
        private static string EscapeArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            // Doubles any backslashes that come before a quote and escapes the quote, so a\"b
            // becomes a\\\"b.
            string escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            // Doubles trailing backslashes so they cannot escape the closing quote; C:\dir\
            // becomes C:\dir\\.
            return Regex.Replace(escaped, @"(\\+)$", "$1$1");
        }

        public void Start()
        {
            if (IsRunning)
                throw new InvalidOperationException("Can't use external process");

            this.strGUID = Guid.NewGuid().ToString();
            // Clears any exit signal left from a previous run before Stop can wait on it.
            builtSignal.Reset();

            // Named manual-reset event the child is expected to set once it is ready; its name is
            // unique because of the GUID prefix.
            IEventWaitHandle otherEnd = waitHandleFactory.Create(false, EventResetMode.ManualReset, strGUID + @"{628D0FDE-8E08-43bc-98F7-0B4D3AAC10FB}");
            // The window is shown only when the "userID" app setting is exactly "true".
            bool showWindow = ConfigurationManager.AppSettings.Get("userID") == "true";

            if (!File.Exists(entryPointPath))
                throw new ArgumentException("File not found: " + entryPointPath);

            ProcessStartInfo procInfo = new ProcessStartInfo();

            // The entry point is not run itself; only its folder is used, as the working
            // directory.
            string strBasePath = Path.Combine(xprocProgramFilesDir, is32Bit ? @"x86\" : @"x64\");

            const string xprocExeFileName = @"Cognex.VisionPro.XProcess.exe";
            procInfo.FileName = Path.Combine(strBasePath, xprocExeFileName);

            // The GUID comes first and is unquoted; the culture, targets and action are each
            // quoted after escaping.
            procInfo.Arguments = string.Format(@"{0} ""{1}"" ""{2}"" ""{3}""", strGUID, EscapeArgument(localCulture), EscapeArgument(ActiveTargetsShortString()), EscapeArgument(actionName));
            procInfo.CreateNoWindow = !showWindow;
            procInfo.WorkingDirectory = Path.GetDirectoryName(entryPointPath) + @"\";
            procInfo.UseShellExecute = false;
            // Output is redirected only when debug logging is on, since ProcessOutputDataReceived
            // only writes debug entries.
            procInfo.RedirectStandardOutput = logger.IsDebugEnabled;

            logger.Trace("Starting process entry point: {0}, action: {1}, file: {2}, arguments: {3}", entryPointPath, actionName, procInfo.FileName, procInfo.Arguments);

            this.procObject = processFactory.Start(procInfo);
            // Needed for Exited to fire, which in turn lets Stop see the exit through builtSignal.
            procObject.EnableRaisingEvents = true;
            procObject.OutputDataReceived += ProcessOutputDataReceived;
            procObject.Exited += P_Exited;

            try
            {
                // On a busy machine this can take awhile
                //
                if (!otherEnd.WaitOne(30 * 1000))
                {
                    logger.Trace("Process startup signal not received: {0}, action: {1}", entryPointPath, actionName);
                    throw new TimeoutException("Connect process startup signal not received within timeout.");
                }

                XProcConfig.RegisterChannel(false, strGUID);
                logger.Trace("Process start action called: {0}, action: {1}", entryPointPath, actionName);

                // Get the object
                //
                this.actionObject = GetApp();
                this.actionObject.Start(this.appService, this.entryPointPath, this.actionName, this.configOptions);
                RaiseStartEvent();
            }
            catch (Exception ex)
            {
                logger.Trace(ex, "Process start failed: {0}, action: {1}", entryPointPath, actionName);

                // On any failure the child is killed and the exception is rethrown, so a
                // half-started process is not left behind.
                if (!procObject.HasExited)
                {
                    procObject?.Kill();
                }

                throw;
            }
        }

        /// <summary>
        /// Stop the XProc with specific timeout.
        /// </summary>
        /// <param name="timeout">The time for waiting XProc exit in milliseconds, default 5000 milliseconds.</param>
        public void Stop(int timeout = 5000)
        {
            if (IsRunning)
            {
                // With a timeout of zero or less, Stop only asks the remote object to stop and
                // returns without waiting or killing.
                actionObject.Stop();
                if (timeout > 0)
                {
                    if (!builtSignal.WaitOne(timeout))
                    {
                        // Stop failed, Kill it
                        Kill();
                    }
                }
            }
        }

        public void Kill()
        {
            logger.Trace("Killing process: {0}, action: {1}", entryPointPath, actionName);

            // Killing is skipped once the process has already exited.
            if (!procObject.HasExited)
            {
                procObject.Kill();
            }
        }

        public void WaitForExit()
        {
            logger.Trace("Wait for process to exit: {0}, action: {1}", entryPointPath, actionName);
            procObject.WaitForExit(int.MaxValue);   // 24.9 days
        }

        private IXProc GetApp()
        {
            // Activator.GetObject returns a proxy without contacting the server; the first real
            // call, in Start, is where a connection failure appears.
            return (IXProc)Activator.GetObject(typeof(IXProc), String.Format(
                @"ipc://{0}/XProcClass", strGUID));
        }

        private void P_Exited(object sender, EventArgs e)
        {
            logger.Trace("Process wait exit event exited, action: {0}, action: {1}", entryPointPath, actionName);

            // Wakes a Stop that is waiting for the exit.
            builtSignal.Set();

            // The handler is copied to a local so an unsubscribe between the null check and the
            // call cannot leave it null.
            EventHandler<EventArgs> handler = Exited;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void ProcessOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            logger.Debug("Process: {0}, Action: {1}, Data: {2}", this.executableFileName, this.actionName, e.Data);
        }

        private void RaiseStartEvent()
        {
            EventHandler<EventArgs> handler = Started;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
