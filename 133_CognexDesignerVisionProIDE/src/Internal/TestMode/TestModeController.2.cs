/*
 * Runs the IDE's test mode as one shared controller. StartTestMode compiles the job, switches the
 * editor and runtime into test mode and sends application shutdown and restart through a
 * non-forced StopTestMode. While test mode is on, a document-collection handler watches for the
 * last test host document to close: a valid password, or none set, stops test mode, and anything
 * else reopens the hosts. StopTestMode reverses every switch and raises TestModeStopped. Static
 * actions and a static flag let the deferred stop or reopen and the password dialog reach this
 * instance.
 */
using System;
using System.Composition;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.CSharp.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.IDE.Internal.TestMode
{
    [Export(typeof(ITestModeController))]
    [Shared]
    internal sealed class TestModeController : ITestModeController
    {
        private const string KEY = "TEST_MODE_PASSWORD_KEY";

        private const string WebTestHostDocumentArgument = "web-test-host";

        private readonly CSharpBackgroundCompiler _backgroundCompiler;

        private static readonly ILogger S_Logger = LogManager.GetLogger<TestModeController>();

        private readonly IDevEnvModeProvider _devEnvModeProvider;

        private readonly IDocumentManager _documentManager;

        private readonly IDocumentOpenStrategy _documentOpenStrategy;

        private readonly IRuntime _runtime;

        private readonly VproGeneralSettings _vproSettings;

        private readonly IWebHmiHttpServer _webHmiServer;

        /// <summary>
        /// Set by the constructor so the collection-changed handler can hand a forced stop to the
        /// dispatcher.
        /// </summary>
        private static System.Action s_forceStopTestModeAction;

        /// <summary>
        /// Guards against a second password dialog. While one is open, CheckTestModePassword
        /// returns false at once.
        /// </summary>
        private static bool s_isPasswordBoxInUse;

        private static System.Action s_reopenTestHostDocumentsAction;

        [method: ImportingConstructor]
        public TestModeController(IDocumentManager documentManager, IDevEnvModeProvider devEnvModeProvider, IRuntime runtime, IVproGeneralSettingsService vproSettings, IDocumentOpenStrategy documentOpenStrategy, IWebHmiHttpServer webHmiServer, CSharpBackgroundCompiler backgroundCompiler)
        {
            this._documentManager = documentManager;
            this._devEnvModeProvider = devEnvModeProvider;
            this._runtime = runtime;
            this._vproSettings = vproSettings.VproSettings;
            this._documentOpenStrategy = documentOpenStrategy;
            this._webHmiServer = webHmiServer;
            this._backgroundCompiler = backgroundCompiler;
            // Each construction replaces both static actions with ones bound to the newest
            // instance.
            s_forceStopTestModeAction = () => this.StopTestMode(true);
            s_reopenTestHostDocumentsAction = this.ReopenTestHostDocuments;
        }

        public event EventHandler TestModeStopped;

        /// <summary>
        /// Callers lock on the instance, and IsTestHostDocumentOpen locks it again. Monitor locks
        /// are re-entrant, so the nested lock on the same thread does not deadlock.
        /// </summary>
        public void StartTestMode()
        {
            lock (this)
            {
                // If the user does not let pending changes be applied, test mode is not entered
                // and nothing has changed yet.
                if (!this._documentManager.ApplyUnsavedChanges(null, SaveDialogResult.NotSet))
                {
                    return;
                }

                if (this.IsTestHostDocumentOpen())
                {
                    throw new InvalidOperationException("Cannot start test mode when documents have unsaved changes.");
                }

                try
                {
                    S_Logger.Info("Start test mode.");
                    S_Logger.Trace("Compiling job before switching into test/run mode");
                    // Compiles before any mode switch, so a compile exception skips every switch
                    // and goes to the forced-stop rollback.
                    _backgroundCompiler.Compile();
                    _devEnvModeProvider.ChangeMode(DevEnvMode.Test);
                    _runtime.Mode = RuntimeMode.Test;
                    this._documentManager.CurrentDocuments.CollectionChanged += this.CurrentDocuments_CollectionChanged;
                    // From here on, a shutdown request goes through StopTestMode(false), which can
                    // ask for the password and refuse.
                    ApplicationControl.OverrideShutdown(() => this.StopTestMode(false));
                    ApplicationControl.OverrideRestart(x => RestartTestMode());
                }
                catch (Exception e)
                {
                    S_Logger.ErrorException(Resources.ErrorStartingTestMode, e);
                    MessageBoxHelper.ShowError(Resources.ErrorStartingTestMode, Resources.Error);
                    // Forced so the rollback skips the open-document and password checks and
                    // always resets modes and handlers.
                    this.StopTestMode(true);
                }
            }
        }

        /// <summary>
        /// Tries a non-forced stop first. Test mode restarts only if that stop actually put the
        /// environment back into Editor mode; a cancelled password leaves test mode running.
        /// </summary>
        private void RestartTestMode()
        {
            this.StopTestMode(false);
            var isInEditorMode = this._devEnvModeProvider.Mode == DevEnvMode.Editor;
            if (isInEditorMode)
            {
                this.StartTestMode();
            }
        }

        public void StopTestMode(bool forceStop = false)
        {
            lock (this)
            {
                // A non-forced stop returns without changes when no test host document is open or
                // the password check fails. forceStop bypasses both checks.
                if (!forceStop && (!this.IsTestHostDocumentOpen() || !this.CheckTestModePassword()))
                {
                    return;
                }

                try
                {
                    S_Logger.Info("Stop test mode.");

                    // Passing null clears the overrides set by StartTestMode, so shutdown and
                    // restart behave as usual again.
                    ApplicationControl.OverrideShutdown(null);
                    ApplicationControl.OverrideRestart(null);
                    this._documentManager.CurrentDocuments.CollectionChanged -= this.CurrentDocuments_CollectionChanged;
                    this._runtime.Mode = RuntimeMode.None;
                    this._devEnvModeProvider.ChangeMode(DevEnvMode.Editor);
                }
                catch (Exception e)
                {
                    S_Logger.ErrorException(Resources.ErrorStoppingTestMode, e);
                    MessageBoxHelper.ShowError(Resources.ErrorStoppingTestMode, Resources.Error);
                }

                // Raised even when stopping threw, so listeners still hear about it after the
                // error is shown.
                this.OnTestModeStopped();
            }
        }

        private bool CheckTestModePassword()
        {
            if (s_isPasswordBoxInUse)
            {
                return false;
            }

            try
            {
                // An empty stored password means no protection, so the method falls through and
                // returns true.
                if (!string.IsNullOrEmpty(this._vproSettings.TestModePassword))
                {
                    // Asks again after each wrong password. Only a match returns true; a closed or
                    // cancelled dialog returns false.
                    while (true)
                    {
                        s_isPasswordBoxInUse = true;
                        var passwordBox = new PasswordEntryWindow(
                            Resources.StopTestMode, Resources.EnterTestModePassword);

                        var result = WindowManager.ShowCenteredDialog(passwordBox);
                        if (!result.HasValue)
                        {
                            return false;
                        }

                        if (!result.Value)
                        {
                            return false;
                        }

                        // The entry is encrypted the same way as the stored setting, and the two
                        // encrypted strings are compared.
                        var encryptedPassword = ProtectionHelper.EncryptString(passwordBox.Password, Encoding.ASCII.GetBytes(KEY), new byte[16]);

                        if (encryptedPassword == this._vproSettings.TestModePassword)
                        {
                            return true;
                        }
                    }
                }

                return true;
            }
            finally
            {
                // Runs on every return path, so the flag never stays set after the dialog closes.
                s_isPasswordBoxInUse = false;
            }
        }

        private bool IsTestHostDocumentOpen()
        {
            lock (this)
            {
                return this._documentManager.CurrentDocuments.Any(d => d.GetType() == typeof(Cognex.Designer.HMI.IDE.TestMode.TestHostDocument) || d.GetType() == typeof(Cognex.Designer.WebHMI.IDE.TestMode.WebTestHostDocument));
            }
        }

        /// <summary>
        /// Acts only when a change leaves no desktop or web test host document open. Any other
        /// change returns early.
        /// </summary>
        private void CurrentDocuments_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (this._documentManager.CurrentDocuments.Any(d => d.GetType() == typeof(Cognex.Designer.HMI.IDE.TestMode.TestHostDocument) || d.GetType() == typeof(Cognex.Designer.WebHMI.IDE.TestMode.WebTestHostDocument)))
            {
                return;
            }

            if (Application.Current.Dispatcher == null)
            {
                return;
            }

            // Unsubscribes before deciding, so closing or reopening documents later cannot
            // re-enter this handler. ReopenTestHostDocuments subscribes again; a stop leaves it
            // unsubscribed.
            this._documentManager.CurrentDocuments.CollectionChanged -= this.CurrentDocuments_CollectionChanged;
            // The password check runs now inside the handler, and only the chosen action is
            // queued. If a password dialog is already open, the check fails and the hosts are
            // reopened.
            Application.Current.Dispatcher.BeginInvoke(
                DispatcherPriority.Normal,
                this.CheckTestModePassword() ? s_forceStopTestModeAction : s_reopenTestHostDocumentsAction);
        }

        private void OnTestModeStopped()
        {
            // Copies the handler to a local first, so an unsubscribe between the check and the
            // call cannot cause a null invoke.
            var testModeStopped = this.TestModeStopped;
            testModeStopped?.Invoke(this, EventArgs.Empty);
        }

        private void ReopenTestHostDocuments()
        {
            // Only the concrete strategy exposes the test host documents. Any other implementation
            // leaves nothing reopened and the handler unsubscribed.
            var documentOpenStrategy = _documentOpenStrategy as DocumentOpenStrategy;
            if (documentOpenStrategy == null)
            {
                return;
            }

            lock (this)
            {
                _documentManager.LoadLayout(DevEnvMode.Test, false, false);
                _documentManager.OpenDocument(documentOpenStrategy.TestHostDocument);
                // The web test host is restored only while the web HMI server is enabled. An
                // existing web document with a TestHost is reopened; otherwise a new one is opened
                // with the web-test-host argument.
                if (_webHmiServer.Enabled)
                {
                    var webHmiTestHost = documentOpenStrategy.TestWebHmiDocument?.TestHost;
                    if (webHmiTestHost != null)
                    {
                        _documentManager.OpenDocument(documentOpenStrategy.TestWebHmiDocument);
                    }
                    else
                    {
                        documentOpenStrategy.OpenWebTestHostDocument(WebTestHostDocumentArgument, string.Empty);
                    }
                }

                // Subscribed last, so the documents opened above do not trigger the handler while
                // it is still missing a test host.
                _documentManager.CurrentDocuments.CollectionChanged += CurrentDocuments_CollectionChanged;
            }
        }
    }
}
