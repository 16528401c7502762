/*
 * Builds and tears down attached controllers for discovered targets and turns each controller's
 * info changes into target-changed notifications carrying that controller's identifier.
 * CreateController passes the manager's network service, credentials, folders and current
 * auto-connect flag to each new controller and subscribes to its InfoChanged event.
 * RemoveController undoes that subscription and releases the controller. Subscribers join and
 * leave the notification delegate through lock-free compare-exchange loops, so they may do so from
 * any thread. The auto-connect flag is read only when a controller is created, so it should be set
 * first.
 */
namespace Controllers
{
    using Cognex.Designer.Controller.Utilities;
    using Cognex.Designer.Controller.Profiler.Shell.ControllerTypes;
    using System;

    internal class AttachedControllerManager :
    Cognex.Designer.Controller.Utilities.ControllerManager<Cognex.Designer.Controller.Profiler.Shell.ControllerTypes.AttachedController> {
        private static global::NLog.Logger logger = global::NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Multicast delegate changed only through AddTargetChanged and RemoveTargetChanged; null
        /// when no one is subscribed.
        /// </summary>
        private Cognex.Explorer.Common.TargetChangedDelegate targetChanged;
        private bool autoConnect;
        public void AddTargetChanged(Cognex.Explorer.Common.TargetChangedDelegate handler) {
            Cognex.Explorer.Common.TargetChangedDelegate current;
            Cognex.Explorer.Common.TargetChangedDelegate expected;
            Cognex.Explorer.Common.TargetChangedDelegate combined;
            current = this.targetChanged;
            do {
                expected = current;
                combined = ((Cognex.Explorer.Common.TargetChangedDelegate)(System.Delegate.Combine(expected, handler)));
                // The swap succeeds only if the field still holds the reference read as expected;
                // if another thread changed it meanwhile, the loop retries with the newer value.
                current = System.Threading.Interlocked.CompareExchange(ref this.targetChanged, combined, expected);
            } while (((object)current != (object)expected));
        }
        public void RemoveTargetChanged(Cognex.Explorer.Common.TargetChangedDelegate handler) {
            Cognex.Explorer.Common.TargetChangedDelegate current;
            Cognex.Explorer.Common.TargetChangedDelegate expected;
            Cognex.Explorer.Common.TargetChangedDelegate remaining;
            current = this.targetChanged;
            do {
                expected = current;
                // Removing a handler that is not subscribed leaves the list unchanged, and
                // removing the last one makes it null.
                remaining = ((Cognex.Explorer.Common.TargetChangedDelegate)(System.Delegate.Remove(expected, handler)));
                current = System.Threading.Interlocked.CompareExchange(ref this.targetChanged, remaining, expected);
            } while (((object)current != (object)expected));
        }
        public bool GetAutoConnect() {
            return this.autoConnect;
        }
        public void SetAutoConnect(bool value) {
            this.autoConnect = value;
        }
        protected override AttachedController CreateController(Cognex.Explorer.Common.IDiscoveredTarget target) {
            AttachedControllerManager.logger.Trace((string)global::Resources.ResourceStrings.AHsPoqtAyQ(852), target.DisplayName);
            // The auto-connect value is passed in here, so later SetAutoConnect calls do not reach
            // controllers that already exist.
            Cognex.Designer.Controller.Profiler.Shell.ControllerTypes.AttachedController controller = new Cognex.Designer.Controller.Profiler.Shell.ControllerTypes.AttachedController(target, this.NetworkService, this.Options.UserCredentials, this.BackupFolder, this.LogFolder, this.FirmwareFolder, this.GetAutoConnect());
            controller.InfoChanged += new System.EventHandler(this.OnControllerInfoChanged);
            AttachedControllerManager.logger.Trace((string)global::Resources.ResourceStrings.AHsPoqtAyQ(900), target.DisplayName);
            return controller;
        }
        protected override void RemoveController(AttachedController controller) {
            // The base removal runs before the null check, so it is reached even for a null
            // controller.
            base.RemoveController(controller);
            if ((controller != null)) {
                // A new delegate instance still unsubscribes, because delegates compare equal by
                // target and method.
                controller.InfoChanged -= new System.EventHandler(this.OnControllerInfoChanged);
                controller.Release();
            }
        }
        private void OnControllerInfoChanged(object sender, System.EventArgs e) {
            string identifier;
            // A sender that is not an AttachedController throws InvalidCastException here.
            identifier = ((Cognex.Designer.Controller.Profiler.Shell.ControllerTypes.AttachedController)(sender)).Identifier;
            // Reading the field once means a concurrent removal to null cannot cause a null call
            // between the check and the invoke.
            Cognex.Explorer.Common.TargetChangedDelegate handler = this.targetChanged;
            if ((handler != null)) {
                handler.Invoke(identifier);
            }
        }
    }
}
