/*
 * Starts the explorer application. It sets up the trace system, then uses a global named mutex to
 * tell whether another instance already runs. Unless side-by-side mode is configured, a later
 * instance sends its working directory and arguments over IPC remoting to the first instance and
 * exits. The first instance publishes a SingleCall SecondRunConfiguration service on that channel.
 * It then either installs the desktop shortcut or runs the main form. When a close goes ahead, it
 * shows a shutdown form and unregisters the channel, and Main closes that form afterwards.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Cognex.Explorer;
using Cognex.Explorer.Framework;
using static Cognex.Explorer.SplashScreen;
using Cognex.Telvaren.Common;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Theme;
using Telerik.WinControls;
using SplashScreen = Cognex.Explorer.SplashScreen;



namespace SolmetorExplorerExe
{
    public class ExplorerInit
    {

        /// <summary>
        /// Port name the first instance listens on; later instances reach it through IpcChannelUrl.
        /// </summary>
        private const string IpcChannelName = "Cognex.InSight.Explorer.Server";
        private const string IpcServerName = "SecondRun";
        /// <summary>
        /// Assigned only by a first instance outside side-by-side mode, otherwise null, which
        /// explorer_FormClosing checks.
        /// </summary>
        private static IpcChannel mRemoteChannel;
        /// <summary>
        /// Combines the port name with the object URI under which SecondRunConfiguration is
        /// registered, so client and server agree.
        /// </summary>
        private static readonly string IpcChannelUrl = string.Format("ipc://{0}/{1}",
            ExplorerInit.IpcChannelName, ExplorerInit.IpcServerName);
        /// <summary>
        /// The main entry point for the solmetor explorer application.
        /// </summary>
        [STAThread]                
        static void Main(string[] args)
        {
            
            TelvarenPlatformServices.PlatformName = "In-Sight Explorer";
            
            Trace.WriteLineIf(SplashScreen.TraceLevel.TraceInfo, String.Format("{0} Main", DateTime.Now.TimeOfDay));
            Thread.CurrentThread.Name = "Main";

            TelvarenTraceSystem.Initialize(524288u);
            TelvarenTraceSystem.StartServer(String.Format("{0}:ISE", Environment.MachineName),
                (ushort)50007, ThreadPriority.Normal);

            // register our tracing 
            TelvarenTraceSystem.RegisterChannels(typeof(TelvarenTrace));
            TelvarenTraceSystem.RegisterChannels(typeof(TelvarenTraceCore));
            TelvarenTraceSystem.RegisterChannels(typeof(TelvarenTraceControls));
            TelvarenTraceSystem.RegisterChannels(typeof(SolmetorTrace));
            // Tracing is switched on only after every channel type above is registered.
            TelvarenTraceSystem.Disabled = false;
            

            // Determine if we will install a shortcut on the desktop.
            bool shortcut = args.Length == 1 && args[0].Equals("install");

            bool createdNew;
            bool sideBySide = false;
            sideBySide = AppConfigSettings.IseSideBySide;
            

            // Requests initial ownership. createdNew is false if any process already holds this
            // Global name. The mutex is held until the using block ends after Application.Run
            // returns.
            using (System.Threading.Mutex mutex = new Mutex(true, @"Global\Cognex.Explorer.SolmetorExplorerExe", out createdNew))
            {
                // In side-by-side mode the mutex result is ignored and no channel is registered,
                // so instances run independently.
                if (!sideBySide)
                {
                    if (!createdNew)
                    {
                        // Second instance of program, pass our args to proxy and exit.
                        try
                        {
                            // GetObject only builds a proxy; the remote call happens in
                            // ProcessArgs. Any exception from either is swallowed and this process
                            // returns.
                            SecondRunConfiguration proxy = (SecondRunConfiguration)Activator.GetObject(typeof (SecondRunConfiguration), IpcChannelUrl);
                            proxy.ProcessArgs(Environment.CurrentDirectory, args);
                        }
                        catch
                        {
                        }
                        return;
                    }
                    IDictionary channelProperties = new Hashtable();
                    channelProperties["portName"] = IpcChannelName;
                    // Restricts channel access to the current Windows account name.
                    channelProperties["authorizedGroup"] = WindowsIdentity.GetCurrent().Name;
                    channelProperties["exclusiveAddressUse"] = true;
                    BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
                    // Low limits which types the binary formatter deserializes from incoming
                    // calls.
                    serverProvider.TypeFilterLevel = TypeFilterLevel.Low;
                    mRemoteChannel = new IpcChannel(channelProperties, null, serverProvider);
                    ChannelServices.RegisterChannel(mRemoteChannel, false);
                    // SingleCall creates a fresh SecondRunConfiguration for each incoming call.
                    RemotingConfiguration.RegisterWellKnownServiceType(typeof(SecondRunConfiguration),
                                                                       IpcServerName,
                                                                       WellKnownObjectMode.SingleCall);
                }

                Application.OleRequired();
                
                if (shortcut)
                {
                    // For now the only command we will is "install".
                    ExplorerForm.Install();
                    // No message loop runs yet. Main then falls through to CloseShuttingDownForm.
                    Application.Exit();
                }
                else
                {            
                    try
                    {
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);
                        // Disable animations
                        ThemeResolutionService.AllowAnimations = false;
                      
                        // Apply the standard theme on a background thread
                        LoadThemes();
                      
                        Trace.WriteLineIf(SplashScreen.TraceLevel.TraceInfo, String.Format("{0} PreConstructor", DateTime.Now.TimeOfDay));
                        using (ExplorerForm explorer = new ExplorerForm(args))
                        {
                            Dialog.ApplicationWindow = explorer;
                            Trace.WriteLineIf(SplashScreen.TraceLevel.TraceInfo, String.Format("{0} Application.Run", DateTime.Now.TimeOfDay));
                            // Subscribed before Run so closing always triggers the shutdown form
                            // and channel cleanup.
                            explorer.FormClosing += explorer_FormClosing;
                            Application.Run(explorer);
                        }
                    }
                    catch (SolmetorExplorerTrialException)
                    {
                    }
                }
            }

            // Reached after install, normal exit or a trial exception. A second instance has
            // already returned.
            ExplorerForm.CloseShuttingDownForm();
            
        }

        private static void LoadThemes()
        {
            // Applies the theme on a separate STA background thread so Main does not wait, and the
            // thread cannot keep the process alive.
            Thread thread = new Thread(ThemeManager.ApplyStandardTheme);
            bool changedApartmentState = thread.TrySetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Name = "ApplyStandardTheme";
            thread.Start();
        }

        static void explorer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Does nothing if another handler already cancelled the close.
            if (!e.Cancel)
            {
                ExplorerForm.ShowShuttingDownForm();
     
                if (mRemoteChannel != null)
                {
                    try
                    {
                        // After this, later instances can no longer forward arguments. A failure
                        // is logged instead of stopping the close.
                        ChannelServices.UnregisterChannel(mRemoteChannel);
                    }
                    catch (Exception ed)
                    {
                        IseExceptions.LogUnhandledException(ed);
                    }
                }
            }
        }
    }  
}
