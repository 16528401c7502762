/*
 * Builds and tears down an AttachedController for each discovered target on behalf of the generic
 * controller manager base, and re-raises each controller's info changes as TargetChanged with that
 * controller's identifier. Each new controller receives the manager's network service, user
 * credentials, folders and the AutoConnect value read at that moment. The InfoChanged subscription
 * made at creation is removed at removal, just before the controller is released.
 */
using System;
using System.Diagnostics;

using Cognex.Designer.Controller.Profiler.Shell;
using Cognex.Designer.Controller.Utilities;
using Cognex.Explorer.Common;
using Cognex.Launcher.Sdk;

using NLog;

namespace ProfilerControllers
{
    /// <summary>
    /// Manager for all instances of attached <see cref="AttachedController"/>.
    /// </summary>
    /// <remarks>use NLog to log, but not standard trace.</remarks>
    internal class AttachedControllerManager : ControllerManager<AttachedController>
    {
        #region Logging

        private static Logger _log = LogManager.GetCurrentClassLogger();

        #endregion

        private bool autoConnect;

        public event TargetChangedDelegate TargetChanged;

        public bool AutoConnect
        {
            get { return autoConnect; }
            set { autoConnect = value; }
        }

        #region Private functions

        protected override AttachedController CreateController(IDiscoveredTarget target)
        {
            _log.Trace("Creating attached controller to {0}", target.DisplayName);
            // AutoConnect is passed by value here, so changing it later affects only controllers
            // created afterwards.
            var controller = new AttachedController(target,
                NetworkService,
                Options.UserCredentials,
                BackupFolder,
                LogFolder,
                FirmwareFolder,
                AutoConnect);
            controller.InfoChanged += OnControllerConnectionChanged;
            _log.Trace(Resources.StringResources.GetString(1364), target.DisplayName);
            return controller;
        }

        protected override void RemoveController(AttachedController controller)
        {
            base.RemoveController(controller);
            // The base removal runs even when the controller is null; only the unsubscribe and
            // release are skipped.
            if (controller == null) return;
            controller.InfoChanged -= OnControllerConnectionChanged;
            controller.Release();
        }

        #endregion

        /// <summary>
        /// Handle controller info change event.
        /// </summary>
        private void OnControllerConnectionChanged(object sender, EventArgs e)
        {
            // The sender must be an AttachedController, or this cast throws.
            var id = ((AttachedController)sender).Identifier;
            // The local copy keeps a concurrent unsubscribe from nulling the handler between check
            // and call.
            var handler = TargetChanged;
            if (handler != null)
            {
                handler(id);
            }
        }
    }
}
