/*
 * Switches the designer in and out of a test mode in which the project runs in test host
 * documents. StartTestMode compiles the C# scripts, changes the environment and runtime modes, and
 * takes over application shutdown and restart. StopTestMode undoes those steps in reverse order
 * and raises TestModeStopped. While test mode is on, a handler watches the open documents. When
 * the last test host document closes, it either stops test mode or, if the password prompt is
 * refused, reopens the test layout. The test host documents being open is what counts as
 * "running"; no separate flag is kept.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Scripting.CSharp.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Utils;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.TestMode;
using Cognex.Designer.HMI.IDE.TestMode;
using Cognex.Designer.VisionPro.Common;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Internal.TestMode
{
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;

    /// <summary>
    /// Exported as a shared part, so the container hands the same instance to every importer.
    /// </summary>
    [Export(typeof(ITestModeController))]
    [Shared]
    internal sealed class TestModeController : ITestModeController
    {
        private static readonly ILogger _log = LogManager.GetLogger<TestModeController>();

        /// <summary>
        /// Static delegates bound in the constructor, so the collection handler can queue a stop or
        /// a restart on the dispatcher without building a new closure each time.
        /// </summary>
        private static Action _stopTestModeAction;
        private static Action _restartTestModeAction;

        private readonly IDocumentManager _documentManager;
        private readonly CSharpBackgroundCompiler _backgroundCompiler;
        private readonly IDevEnvModeProvider _devEnvModeProvider;
        private readonly IDocumentOpenStrategy _documentOpenStrategy;
        private readonly IRuntime _runtime;
        private readonly VproGeneralSettings _vproGeneralSettings;
        private readonly IWebHmiHttpServer _webHmiServer;

        [ImportingConstructor]
        public TestModeController(IDocumentManager documentManager, IDevEnvModeProvider devEnvModeProvider, IRuntime runtime, IVproGeneralSettingsService vproSettings, IDocumentOpenStrategy documentOpenStrategy, IWebHmiHttpServer webHmiServer, CSharpBackgroundCompiler backgroundCompiler)
        {            
            _vproGeneralSettings = vproSettings.VproSettings;
            _documentOpenStrategy = documentOpenStrategy;
            _documentManager = documentManager;
            _webHmiServer = webHmiServer;
            _backgroundCompiler = backgroundCompiler;
            _devEnvModeProvider = devEnvModeProvider;
            _runtime = runtime;

            // The stop action forces the stop, because by the time it runs the password has
            // already been checked.
            _stopTestModeAction = () => StopTestMode(true);
            _restartTestModeAction = RestartTestMode;
        }

        public event EventHandler TestModeStopped;

        /// <summary>
        /// Monitor locks are re-entrant, so the nested locks taken by StopTestMode and
        /// IsTestModeControlQuerying on this thread do not deadlock.
        /// </summary>
        public void StartTestMode()
        {
            lock (this)
            {
                // Nothing happens if pending edits cannot be applied.
                if (_documentManager.ApplyUnsavedChanges())
                {
                    // Open test host documents mean test mode is already active.
                    if (IsTestModeControlQuerying())
                    {
                        throw new InvalidOperationException("Test mode is already running.");
                    }

                    try
                    {
                        _log.Info(Resources.StartingTestMode);

                        _log.Trace("CSharp Background compile");
                        _backgroundCompiler.Compile();

                        _devEnvModeProvider.ChangeMode(DevEnvMode.VpTest);

                        _runtime.Mode = RuntimeMode.TestHost;

                        // The subscription lets test mode end when the user closes the test host
                        // documents.
                        _documentManager.CurrentDocuments.CollectionChanged += HmiDocumentManager_CollectionChanged;

                        ApplicationControl.OverrideShutdown(OnShutdownApplication);
                        ApplicationControl.OverrideRestart(id => OnRestartApplication());
                    }
                    catch (System.Exception e)
                    {
                        _log.ErrorException(Resources.ErrorStartingTestMode, e);
                        Cognex.Designer.UI.Utils.MessageBoxHelper.ShowError(Resources.ErrorStartingTestMode, Resources.Error);
                        // A forced stop unwinds whatever part of the start sequence already ran,
                        // so the designer is not left half in test mode.
                        StopTestMode(true);
                    }
                }
            }
        }

        private void OnRestartApplication()
        {
            StopTestMode();

            // The mode is back to Runtime only if the stop went through; if the password prompt
            // was refused, test mode simply stays on.
            if (_devEnvModeProvider.Mode == DevEnvMode.Runtime)
            {
                StartTestMode();
            }
        }

        private void OnShutdownApplication()
        {
            StopTestMode();
        }

        public void StopTestMode(bool forceStop = false)
        {
            lock (this)
            {
                // Without forceStop, a stop is skipped when no test host document is open, and
                // then requires the password.
                if (!forceStop && !IsTestModeControlQuerying())
                {
                    return;
                }

                if (!forceStop && !ProtectStopTestModeByPassword())
                {
                    return;
                }

                try
                {
                    _log.Info(Resources.StoppingTestMode);

                    // Teardown runs in the reverse order of StartTestMode's setup.
                    ApplicationControl.OverrideShutdown(null);
                    ApplicationControl.OverrideRestart(null);
                    _documentManager.CurrentDocuments.CollectionChanged -= HmiDocumentManager_CollectionChanged;

                    _runtime.Mode = RuntimeMode.Designer;

                    _devEnvModeProvider.ChangeMode(DevEnvMode.Runtime);
                }
                catch (System.Exception e)
                {
                    _log.ErrorException(Resources.ErrorStoppingTestMode, e);
                    Cognex.Designer.UI.Utils.MessageBoxHelper.ShowError(Resources.ErrorStoppingTestMode, Resources.Error);
                }
            }

            // Raised outside the lock, and only when the method did not return early.
            OnTestModeStopped();
        }

        /// <summary>
        /// Returns true when no password is configured or the correct one is entered. Returns false
        /// when the dialog is cancelled or another prompt is already showing.
        /// </summary>
        private bool ProtectStopTestModeByPassword()
        {
            if (_passwordConfirmation)
            {
                return false;
            }

            try
            {
                // An empty stored password means no protection.
                if (string.IsNullOrEmpty(_vproGeneralSettings.TestModePassword))
                {
                    return true;
                }

                // A wrong password re-shows the dialog. Only cancelling or a match leaves the
                // loop.
                while (true)
                {
                    _passwordConfirmation = true;

                    var window = new PasswordEntryWindow(Resources.StopTestMode, Resources.EnterTestModePassword);
                    var b = window.ShowCenteredDialog();

                    if (!b.HasValue || !b.Value)
                    {
                        return false;
                    }

                    // The stored setting holds the encrypted form, so the typed text is encrypted
                    // the same way before comparing.
                    if (ProtectionHelper.EncryptString(window.Password, Encoding.ASCII.GetBytes("12345678"), new byte[16]) ==
                        _vproGeneralSettings.TestModePassword)
                    {
                        return true;
                    }
                }
            }
            finally
            {
                _passwordConfirmation = false;
            }
        }

        /// <summary>
        /// Static re-entrancy guard: it stops a second password dialog from opening while one is
        /// already showing.
        /// </summary>
        private static bool _passwordConfirmation;

        private void HmiDocumentManager_CollectionChanged(object obj, NotifyCollectionChangedEventArgs e)
        {
            // Test mode keeps running while any test host document remains open.
            if (_documentManager.CurrentDocuments.Any(d => d.GetType() == typeof(TestHostDocument) || d.GetType() == typeof(WebTestHostDocument)))
                return;

            if (Application.Current.Dispatcher == null)
                return;

            // Unsubscribing first stops the reopen done by RestartTestMode from re-triggering this
            // handler; RestartTestMode subscribes again at its end.
            _documentManager.CurrentDocuments.CollectionChanged -= HmiDocumentManager_CollectionChanged;

            // The password prompt runs now, inside the handler. The chosen action is deferred
            // until the collection change has finished: a correct password stops test mode, a
            // refused one reopens the test documents.
            Application.Current.Dispatcher.BeginInvoke(
                DispatcherPriority.Normal,
                ProtectStopTestModeByPassword() ? _stopTestModeAction : _restartTestModeAction);
        }

        /// <summary>
        /// Test mode counts as running only while a TestHostDocument or WebTestHostDocument is
        /// open.
        /// </summary>
        private bool IsTestModeControlQuerying()
        {
            bool result;
            lock (this)
            {
                result = _documentManager.CurrentDocuments.Any(d => d.GetType() == typeof(TestHostDocument) || d.GetType() == typeof(WebTestHostDocument));
            }
            return result;
        }

        private void OnTestModeStopped()
        {
            // Copying to a local keeps the null check and the call on the same delegate even if a
            // handler unsubscribes in between.
            EventHandler handler = TestModeStopped;
            if (handler == null)
                return;
            handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reopens the test layout and test host documents after the user closed them but did not
        /// confirm stopping.
        /// </summary>
        private void RestartTestMode()
        {
            // Only the concrete strategy exposes the test documents, so any other implementation
            // makes this a no-op.
            var documentOpenStrategy = _documentOpenStrategy as DocumentOpenStrategy;
            if (documentOpenStrategy == null)
                return;

            lock (this)
            {
                _documentManager.LoadLayout(DevEnvMode.VpTest, false, false);

                _documentManager.OpenDocument(documentOpenStrategy.TestHostDocument);

                if (_webHmiServer.Enabled)
                {
                    var document = documentOpenStrategy.TestWebHmiDocument;
                    var testHost = document != null ? ((WebTestHostDocument)document).TestHost : null;
                    if (testHost == null)
                    {
                        // Without a usable web test host, a new web test host document is opened
                        // instead of reusing the stored one.
                        documentOpenStrategy.OpenWebTestHostDocument(docName: string.Empty);
                    }
                    else
                    {
                        _documentManager.OpenDocument(documentOpenStrategy.TestWebHmiDocument);
                    }
                }

                // Subscribing again means that closing the reopened documents triggers the handler
                // once more.
                _documentManager.CurrentDocuments.CollectionChanged += HmiDocumentManager_CollectionChanged;
            }
        }
    }
}
