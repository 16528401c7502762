/*
 * Builds an AttachedController for each discovered target from the manager's current network
 * service, credentials, folders and Enabled flag, and listens to its InfoChanged event. Each such
 * change is re-raised as TargetChanged carrying that controller's Identifier. When the base class
 * removes a controller, the handler is detached and the controller released.
 */
using System;
using Cognex.Designer.Controller.Shell;
using Cognex.Designer.Controller.Utilities;
using Cognex.Explorer.Common;
using NLog;

namespace ControllerHost
{
    /// <summary>
    /// Prepares (and maintains) the set of available controllers.
    /// </summary>
    internal class AttachedControllerManager : ControllerManager<AttachedController>
    {
        #region Constructors

        static AttachedControllerManager()
        {
            s_Logger = LogManager.GetCurrentClassLogger();
        }

        #endregion Constructors
        
        #region Event processors

        /// <summary>
        /// Runs when removed from the list of controllers.
        /// </summary>
        protected override void RemoveController(AttachedController target)
        {
            // The base removal runs even for a null target; only the unsubscribe and Release are
            // skipped.
            base.RemoveController(target);

            if (target != null)
            {
                // Detaching before Release stops a released controller from raising TargetChanged
                // through this manager.
                target.InfoChanged -= OnControllerChanged;
                target.Release();
            }
        }

        public event TargetChangedDelegate TargetChanged;

        protected override AttachedController CreateController(IDiscoveredTarget target)
        {
            s_Logger.Trace("Creating controller for {0}", target.DisplayName);

            // Enabled is copied in at creation; this class does not push later changes to existing
            // controllers.
            AttachedController controller = new AttachedController(
                target, 
                NetworkService,
                Options.UserCredentials, 
                BackupFolder, 
                LogFolder, 
                FirmwareFolder, 
                Enabled);

            // register for info changed event
            controller.InfoChanged += OnControllerChanged;

            s_Logger.Trace("Created controller for {0}", target.DisplayName);

            return controller;
        }

        private void OnControllerChanged(object sender, EventArgs e)
        {
            // The cast holds because this handler is only attached to AttachedController instances
            // in CreateController.
            string identifier = ((AttachedController)sender).Identifier;
            
            // Copying the delegate first avoids a null call if the last subscriber leaves between
            // the check and the invoke.
            TargetChangedDelegate handler = TargetChanged;
            if (handler != null)
                handler(identifier);
        }

        #endregion

        #region Data members

        private static readonly Logger s_Logger;

        public bool Enabled { get; set; }

        #endregion
    }
}
