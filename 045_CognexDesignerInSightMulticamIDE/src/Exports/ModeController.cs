/*
 * Ties tag synchronization with a remote runtime to the IDE's mode. Mode changes from the provider
 * go through OnModeChanged, which compares them against the last mode it handled. Leaving Test
 * stops live synchronization after a final sync, and entering Test starts it with a callback that
 * pushes tag values into the web test host. Going from Design to Run does a one-off sync.
 * Initialize replays the provider's current mode through the same path, and shutdown always ends
 * with a final sync.
 */
using ITagSynchronizer = Cognex.Designer.Remote.IDE.ITagSynchronizer;
using System;
using System.Composition;
using System.Windows;
using System.Windows.Threading;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents.Internal;
using Cognex.Designer.InSight.IDE;
using Cognex.Designer.InSight.Multicam.IDE;
using Cognex.Designer.Remote;
using Cognex.Designer.Serialization.Json;
using Cognex.Diagnostics.Logging;

using Cognex.Designer.WebHMI.IDE.TestMode;

// ReSharper disable once CheckNamespace
namespace Cognex.Designer.InSight.Multicam.IDE.Exports
{
    [Shared, Export(typeof(IModeController))]
    public class ModeController : IModeController
    {
        // ReSharper disable once InconsistentNaming
        private static readonly ILogger s_logger = LogManager.GetLogger(typeof(ModeController));

        private readonly IProjectSource _projectSource;
        private readonly IRemoteConnectionService _remoteConnectionService;
        private readonly IDevEnvModeProvider _modeProvider;
        private readonly ITagSynchronizer _tagSynchronizer;
        private readonly ITestModeDocument _testModeDocument;
        private readonly IHostApplication _hostApplication;

        /// <summary>
        /// Last mode handled by OnModeChanged, and a repeated notification for the same mode is
        /// ignored because of it.
        /// </summary>
        private DevEnvMode _previousMode;

        [ImportingConstructor]
        public ModeController(IProjectSource projectSource, IRemoteConnectionService connectionService, 
            IDevEnvModeProvider modeProvider, ITagSynchronizer tagSynchronizer, 
            ITestModeDocument testModeDocument, IHostApplication application)
        {
            _projectSource = projectSource;
            
            _remoteConnectionService = connectionService;
            _modeProvider = modeProvider;
            _tagSynchronizer = tagSynchronizer;

            _testModeDocument = testModeDocument;
            _hostApplication = application;
            _modeProvider.ModeChanged += OnModeChanged;
            _hostApplication.ApplicationShuttingDown += OnApplicationShuttingDown;
        }

        public void Initialize()
        {
            OnModeChanged(this, new DevEnvModeChangedEventArgs(_modeProvider.Mode, DevEnvMode.Design));
        }

        public void SwitchToStartupState()
        {
            _tagSynchronizer.SyncOnce();
        }

        private void StartTagSynchronize()
        {
            // When the connection service is null, an error is logged and synchronization is not
            // started.
            switch (_remoteConnectionService)
            {
                case null:
                    s_logger.Error($"Remote tag synchronization is not available. Runtime might be missing {typeof (ITagSynchronizer)} implementation.");
                    return;
                default:
                    _tagSynchronizer.UpdateLocalTagCallback = OnLocalTagUpdate;
                    _tagSynchronizer.Start();
                    break;
            }
        }

        private void StopTagSynchronize()
        {
            // A last SyncOnce runs before the callback is cleared, so the callback is detached
            // only after that final sync.
            _tagSynchronizer.SyncOnce();
            _tagSynchronizer.UpdateLocalTagCallback = null;
        }

        private void OnLocalTagUpdate(string id, object value)
        {
            var valueString = new DefaultJsonSerializer().SerializeObject(value);
            // Order matters: the "I:1." prefix is stripped before dots become underscores.
            // Example: "I:1.Cam 1.Result" becomes "Cam 1.Result", then "Cam 1_Result", then
            // "Cam_1_Result".
            var updateTagId = id.Replace("I:1.", "").Replace("I:", "").Replace(".", "_").Replace(" ", "_");

            // Only the concrete TestModeDocument exposes the web test host, so any other
            // implementation drops the update.
            var testModeDocument = _testModeDocument as TestModeDocument;
            if (testModeDocument == null)
            {
                return;
            }

            // Invoke runs synchronously on the UI dispatcher, so the web host document is updated
            // on the UI thread while this call waits for it to finish.
            Application.Current.Dispatcher.Invoke(() =>
            {
                var webTestHostDocument = testModeDocument.WebTestHostDocument;
                if (webTestHostDocument == null)
                {
                    return;
                }

                webTestHostDocument.UpdateLocalTag(updateTagId, valueString);
            });
        }

        private void OnModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            if (_previousMode == e.Mode)
            {
                return;
            }

            // Stop runs for any move out of Test, including Test to Run. Its SyncOnce provides the
            // final sync there, because the Design-to-Run branch does not apply.
            if (_previousMode == DevEnvMode.Test)
            {
                StopTagSynchronize();
            }

            if (e.Mode == DevEnvMode.Run && _previousMode == DevEnvMode.Design)
            {
                SwitchToStartupState();
            }
            else if (e.Mode == DevEnvMode.Test)
            {
                StartTagSynchronize();
            }

            _previousMode = e.Mode;
        }

        private void OnApplicationShuttingDown(object sender, EventArgs e)
        {
            StopTagSynchronize();
        }
    }
}
