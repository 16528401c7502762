/*
 * Reserves discovered targets for a target action, launches the action in whichever form it
 * implements, and frees the reservation once the launched work ends or setup throws. ExecuteAction
 * uses MultiTargetMode to decide how targets are grouped into ExecuteTargetAction calls on
 * background tasks. ExecuteTargetAction checks availability, reserves, then dispatches to one of
 * several paths: a document kept in Documents, a modeless or modal dialog, an external process, a
 * started basic xproc, or a synchronous adapter call. Reservation changes from the private
 * TargetAccess are re-raised as this host's ReservationsChanged. For executable actions the path
 * and command line come from "{key}" placeholders filled with target attribute values, quoted so
 * they survive Windows command-line parsing.
 */
using Cognex.Dependency;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.AppServices;
using Cognex.Explorer.Internal;
using Cognex.Explorer.ViewModels;
using Cognex.Explorer.XProc;
using Cognex.Explorer.XProcess.HostServices;
using Cognex.Explorer.XProcess.TargetManagement;
using NLog;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Cognex.Explorer.XProcess
{
    /// <summary>
    /// Dispatches actions: adapter actions and basic executable actions
    /// </summary>
    class XProcActionHost : IActionHost
    {
        /// <summary>
        /// Used only when building command-line arguments, to log formatting failures instead of
        /// failing the launch.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private readonly IXProcFactory _xProcFactory;
        private readonly IProcessFactory _processFactory;
        /// <summary>
        /// Holds every reservation this host makes; each ExecuteTargetAction call gets one handle
        /// that ReleaseTargets later hands back.
        /// </summary>
        private readonly TargetAccess _targetAccess;
        private readonly IDispatcher _dispatcher;
        private readonly IMainWindow _mainWindow;

        public XProcActionHost(IXProcFactory xProcFactory, IProcessFactory procFactory, IDispatcher dispatcher, IMainWindow mainWindow)
        {
            if (xProcFactory == null)
                throw new ArgumentNullException(nameof(xProcFactory));
            if (procFactory == null)
                throw new ArgumentNullException(nameof(procFactory));
            this._xProcFactory = xProcFactory;
            this._processFactory = procFactory;
            _targetAccess = new TargetAccess();
            // Subscribing here lets OnReservationsChanged forward every reservation change to this
            // host's own listeners.
            _targetAccess.ReservationsChanged += OnReservationsChanged;
            _dispatcher = dispatcher;
            _mainWindow = mainWindow;
            // Documents opened by document actions; adds and removes are posted through the
            // dispatcher because ExecuteTargetAction runs on a thread-pool thread.
            Documents = new ObservableCollection<ICloseableDocument>();
        }

        public event EventHandler<EventArgs> ReservationsChanged;

        public ObservableCollection<ICloseableDocument> Documents { get; }

        /// <summary>
        /// True if any listed id is reserved for the requested mode; with no ids it returns false.
        /// </summary>
        public bool IsTargetsReserved(TargetAccessMode requestedAccessMode, params string[] targetIds)
        {
            return targetIds.Any(t => _targetAccess.IsTargetReserved(t, requestedAccessMode));
        }

        /// <summary>
        /// Execute an action. 
        /// </summary>
        /// <param name="action">the action to execute. this is an <see cref="IXProcDocumentAction"/> or
        /// an <see cref="IExecutableTargetAction"/></param>
        /// <param name="targets">the targets the action's going to be executed on.</param>
        public async Task ExecuteAction(ITargetAction action, IDiscoveredTarget[] targets)
        {
            // Broadcast makes one ExecuteTargetAction call for all targets, so they share one
            // reservation and one launch. A mode matching none of the three branches does nothing.
            if (action.MultiTargetMode == MultiTargetMode.Broadcast)
            {
                // broadcast the action to all targets at once
                await Task.Run(() => ExecuteTargetAction(action, targets));
            }
            else if (action.MultiTargetMode == MultiTargetMode.ExecutePerTarget)
            {
                // wait on all the individual tasks
                foreach (var currentTarget in targets)
                {
                    // Each Task.Run is awaited before the next starts, so targets run one after
                    // another, each with its own reservation; an exception from one target ends
                    // the loop and later targets are not run.
                    await Task.Run(() => ExecuteTargetAction(action, currentTarget));
                }
            }
            else if (action.MultiTargetMode == MultiTargetMode.Replace)
            {
                // More than one target is rejected here, before anything is reserved.
                if (targets.Length > 1)
                    throw new InvalidOperationException(Xml.Strings.ReplaceTargetTypeNotSupported);
                await Task.Run(() => ExecuteTargetAction(action, targets));
            }
        }

        /// <summary>
        /// Can be called from Exited handlers of processes and xprocs, so it runs on whatever
        /// thread raises them.
        /// </summary>
        private void ReleaseTargets(string handle)
        {
            _targetAccess.RemoveReservation(handle);
        }

        /// <summary>
        /// Every target is checked before any is reserved, so one busy target leaves the whole call
        /// unreserved. The interface checks below are separate ifs, so an action implementing
        /// several interfaces is launched once per interface, all sharing one reservation handle.
        /// </summary>
        private void ExecuteTargetAction(ITargetAction action, params IDiscoveredTarget[] targets)
        {
            foreach (var currentTarget in targets)
            {
                if (_targetAccess.IsTargetReserved(currentTarget.Identifier, action.AccessMode))
                {
                    throw new InvalidOperationException(
                        string.Format(Xml.Strings.TargetAlreadyInUse, currentTarget.DisplayName));
                }
            }

            // Stays empty until ReserveTargets succeeds, which the catch block uses to tell
            // whether there is anything to release.
            string reservationId = string.Empty;
            try
            {
                // exclusively reserve targets for the action until we are done executing it
                reservationId = _targetAccess.ReserveTargets(action.AccessMode, targets.Select(t => t.Identifier));

                var documentAction = action as IXProcDocumentAction;
                if (documentAction != null)
                {
                    IXProcService xproc = _xProcFactory.Create(documentAction.EntryPoint, action.Name, targets, documentAction.Is32Bit, action.Arguments);
                    // The reservation lasts until the xproc exits, not until its document is
                    // closed.
                    xproc.Exited += (o, e) => ReleaseTargets(reservationId);

                    // The document is named after the first target, even when several are passed.
                    var defaultName = targets[0].DisplayName;
                    var document = new XProcDocumentAdapter(xproc, defaultName, _mainWindow);
                    // OnDocumentClosing removes the document from Documents and unhooks this
                    // handler.
                    document.Closing += OnDocumentClosing;
                    _dispatcher.BeginInvoke(() => Documents.Add(document));
                }

                var xProcDialog = action as IXProcDialogAction;
                if (xProcDialog != null)
                {
                    IXProcService xproc = _xProcFactory.Create(xProcDialog.EntryPoint, action.Name, targets, xProcDialog.Is32Bit, action.Arguments);
                    xproc.Exited += (o, e) => ReleaseTargets(reservationId);

                    var defaultName = targets[0].DisplayName;
                    // The two dialog kinds differ only in Show versus ShowDialog; any other
                    // DialogType creates the xproc but shows nothing.
                    if (xProcDialog.DialogType == DialogType.Dialog)
                    {
                        _dispatcher.BeginInvoke(
                            () =>
                                {
                                    var host = new DialogHost
                                                   {
                                                       WindowStartupLocation = WindowStartupLocation.CenterOwner,
                                                       Owner = Application.Current.MainWindow,
                                                       Width = xProcDialog.WindowWidth,
                                                       Height = xProcDialog.WindowHeight,
                                                       ResizeMode = xProcDialog.ResizeMode,
                                                   };
                                    // Each dialog wraps the xproc in its own XProcDocumentAdapter
                                    // that is never added to Documents.
                                    host.DataContext = new Cognex.Explorer.ViewModels.DocumentViewModel(host, new XProcDocumentAdapter(xproc, defaultName, _mainWindow), _dispatcher);
                                    host.Show();
                                });
                    }
                    else if (xProcDialog.DialogType == DialogType.ModalDialog)
                    {
                        _dispatcher.BeginInvoke(
                            () =>
                                {
                                    var host = new DialogHost
                                                   {
                                                       WindowStartupLocation = WindowStartupLocation.CenterOwner,
                                                       Owner = Application.Current.MainWindow,
                                                       Width = xProcDialog.WindowWidth,
                                                       Height = xProcDialog.WindowHeight,
                                                       ResizeMode = xProcDialog.ResizeMode,
                                                   };
                                    host.DataContext = new Cognex.Explorer.ViewModels.DocumentViewModel(host, new XProcDocumentAdapter(xproc, defaultName, _mainWindow), _dispatcher);
                                    // ShowDialog blocks only inside this dispatched delegate;
                                    // ExecuteTargetAction has already returned because BeginInvoke
                                    // does not wait.
                                    host.ShowDialog(); // modal dialogs block inside, app will resume execution later when the dialog gets closed
                                });
                    }
                }

                var executable = action as IExecutableTargetAction;
                if (executable != null)
                {
                    // The first string is the file name and the second the argument string; both
                    // are built from the target attributes.
                    var process = this._processFactory.Start(new ProcessStartInfo(GenerateExecutableArguments(executable, targets), GenerateCommandLineArguments(executable, targets)));
                    // A process that could not be started or has already ended holds nothing, so
                    // the targets are freed at once.
                    if (process == null || process.HasExited)
                    {
                        ReleaseTargets(reservationId);
                    }
                    else
                    {
                        // Shared flag so the Exited handler and the check below release at most
                        // once: Interlocked.Exchange returns the previous value, and only the
                        // first caller sees 0.
                        int released = 0;
                        process.Exited += (o, e) =>
                            {
                                if (Interlocked.Exchange(ref released, 1) == 0)
                                    ReleaseTargets(reservationId);
                            };
                        // Process raises Exited only after EnableRaisingEvents is set, so the
                        // handler is attached first.
                        process.EnableRaisingEvents = true;
                        // The process may have exited before the handler was attached.
                        if (process.HasExited && Interlocked.Exchange(ref released, 1) == 0)
                            ReleaseTargets(reservationId);
                    }
                }

                var basicAction = action as IXProcBasicAction;
                if (basicAction != null)
                {
                    var xproc = _xProcFactory.Create(
                        basicAction.EntryPoint,
                        action.Name,
                        targets, 
                        basicAction.Is32Bit, 
                        action.Arguments);

                    // The window host service is registered before Start so it is already in place
                    // when the xproc runs.
                    xproc.AddHostService(typeof(Cognex.Explorer.Common.AppServices.IWindowHostService), new XProcess.HostServices.WindowHostService(xproc, _mainWindow, null));

                    xproc.Exited += (o, e) => ReleaseTargets(reservationId);

                    xproc.Start();
                }

                var adapter = action as IXProcAdapterAction;
                if (adapter != null)
                {
                    // An adapter whose Tag is not a controller does nothing, yet its reservation
                    // is still released below.
                    var controller = adapter.Tag as XProcTargetControllerAdapter;
                    if (controller != null)
                    {
                        controller.ExecuteAction(adapter.Name, new System.Collections.Generic.Dictionary<string, object> { { "Targets", targets } });
                    }
                    // The controller call is synchronous, so the targets are freed as soon as it
                    // returns.
                    ReleaseTargets(reservationId);
                }
            }
            catch (Exception)
            {
                // Only a reservation that was actually made is released; the bare throw then
                // rethrows with the original stack trace.
                if (!string.IsNullOrEmpty(reservationId))
                {
                    // Reservation hasn't been released, so release here.
                    this.ReleaseTargets(reservationId);
                }
                throw;
            }
        }

        private void OnDocumentClosing(object sender, EventArgs e)
        {
            var document = sender as ICloseableDocument;
            if (document != null)
            {
                // Unhooking keeps a closed document from being handled twice and drops this host's
                // reference from its event.
                document.Closing -= OnDocumentClosing;
                _dispatcher.BeginInvoke(() => Documents.Remove(document));
            }
        }

        private void OnReservationsChanged(object sender, EventArgs e)
        {
            // Copying to a local means a subscriber leaving between the null check and the call
            // cannot cause a null invoke; the sender becomes this host, not TargetAccess.
            var handler = ReservationsChanged;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Applies plain placeholder replacement to ExecutablePathFormat once per target and joins
        /// the results with no separator. Example: format "{Path}\viewer.exe" with Path = "C:\Apps"
        /// gives "C:\Apps\viewer.exe".
        /// </summary>
        private string GenerateExecutableArguments(IExecutableTargetAction action, IDiscoveredTarget[] targets)
        {
            StringBuilder s = new StringBuilder();
            foreach (var target in targets)
            {
                s.Append(ReplaceAttributes(action.ExecutablePathFormat, target));
            }
            return s.ToString();
        }

        /// <summary>
        /// Returns an empty string when there is no format, no arguments in per-target or replace
        /// mode, or a formatting error, which is logged.
        /// </summary>
        private string GenerateCommandLineArguments(IExecutableTargetAction action, IDiscoveredTarget[] targets)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));

            // no argument format supplied, no command line string
            if (string.IsNullOrEmpty(action.ArgumentFormat))
            {
                return string.Empty;
            }

            // In these modes the format is applied to each action argument pair with {0} as the
            // key and {1} as the value, each followed by a space. Example: format "-{0}={1}" with
            // mode = fast gives "-mode=fast ".
            if (action.MultiTargetMode == MultiTargetMode.ExecutePerTarget || action.MultiTargetMode == MultiTargetMode.Replace)
            {
                if (action.Arguments == null)
                {
                    return string.Empty;
                }
                if (action.Arguments.Count <= 0)
                {
                    return string.Empty;
                }

                try
                {
                    StringBuilder s = new StringBuilder();
                    foreach (var kp in action.Arguments)
                    {
                        s.AppendFormat(action.ArgumentFormat, kp.Key, kp.Value);
                        s.Append(@" ");
                    }
                    return s.ToString();
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Could not generate command line argument using the format '{1}' for target action '{0}'", action.DisplayName, action.ExecutablePathFormat);
                }
                return string.Empty;
            }
            else
            {
                // Broadcast: the format is filled once per target with quoted attribute values,
                // each result followed by a space. Example: "--name {Name}" with targets named
                // "Cam A" and "B" gives --name "Cam A" --name B followed by a space.
                try
                {
                    StringBuilder s = new StringBuilder();
                    foreach (var target in targets)
                    {
                        s.Append(ReplaceAttributesAsArguments(action.ArgumentFormat, target));
                        s.Append(@" ");
                    }
                    return s.ToString();
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Could not generate command line argument using the format '{1}' for target action '{0}'", action.DisplayName, action.ExecutablePathFormat);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Plain text replacement with no quoting, applied attribute by attribute, so a substituted
        /// value containing another attribute's placeholder can be replaced by a later pass.
        /// </summary>
        private String ReplaceAttributes(String format, IDiscoveredTarget target)
        {
            foreach (var attribute in target.Attributes)
            {
                // replace "{IP Address}" with the target attribute value
                format = format.Replace(@"{" + attribute.Key + @"}", attribute.Value.ToString());
            }
            return format;
        }

        /// <summary>
        /// Scans left to right, tracking whether it is inside a double-quoted section and how many
        /// backslashes came just before, so a quote preceded by an odd count is treated as escaped
        /// and does not toggle quoting. At each '{' the first attribute whose placeholder matches
        /// ordinally wins; braces that match nothing are copied literally.
        /// </summary>
        private static string ReplaceAttributesAsArguments(string format, IDiscoveredTarget target)
        {
            var s = new StringBuilder();
            bool quoted = false;
            int backslashes = 0;
            int i = 0;
            while (i < format.Length)
            {
                string value = null;
                int length = 0;
                if (format[i] == '{')
                {
                    foreach (var attribute in target.Attributes)
                    {
                        // replace "{IP Address}" with the target attribute value as command line text
                        var placeholder = @"{" + attribute.Key + @"}";
                        if (format.Length - i >= placeholder.Length && string.CompareOrdinal(format, i, placeholder, 0, placeholder.Length) == 0)
                        {
                            value = attribute.Value.ToString();
                            length = placeholder.Length;
                            break;
                        }
                    }
                }
                if (value != null)
                {
                    // Trailing backslashes in the value would escape a quote that follows in the
                    // format, so QuoteArgument needs to know about it.
                    bool followedByQuote = i + length < format.Length && format[i + length] == '"';
                    s.Append(QuoteArgument(value, quoted, followedByQuote));
                    i += length;
                    // The substituted value is emitted as a unit, so any backslash run before it
                    // does not carry past it.
                    backslashes = 0;
                    continue;
                }
                char c = format[i];
                if (c == '"' && backslashes % 2 == 0)
                    quoted = !quoted;
                backslashes = c == '\\' ? backslashes + 1 : 0;
                s.Append(c);
                i++;
            }
            return s.ToString();
        }

        private static string QuoteArgument(string value, bool quoted, bool followedByQuote)
        {
            // A value goes through unchanged only outside quotes, with no whitespace or quote in
            // it, and without a trailing backslash before a following quote.
            if (!quoted && !value.Any(c => char.IsWhiteSpace(c) || c == '"') && !(followedByQuote && value.EndsWith(@"\")))
                return value;

            // Backslashes are counted and written only when the next character is known: before a
            // quote they are doubled plus one to escape it, elsewhere they stay literal. Example:
            // a"b inside quotes becomes a\"b with no added quotes.
            var s = new StringBuilder();
            if (!quoted)
                s.Append('"');
            int backslashes = 0;
            foreach (var c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                    s.Append('\\', backslashes * 2 + 1).Append('"');
                else
                    s.Append('\\', backslashes).Append(c);
                backslashes = 0;
            }
            // Trailing backslashes are doubled whenever a quote follows them, either the closing
            // quote added here or the format's own quote. Example: C:\My Dir\ outside quotes
            // becomes "C:\My Dir\\" wrapped in quotes.
            s.Append('\\', (!quoted || followedByQuote) ? backslashes * 2 : backslashes);
            if (!quoted)
                s.Append('"');
            return s.ToString();
        }
    }
}
