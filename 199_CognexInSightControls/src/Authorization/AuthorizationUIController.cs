/*
 * Wraps one of two log-on dialog kinds, records which action the user took, and exposes the
 * dialog's credentials and settings. The constructor picks the view from the authorization type
 * and subscribes private handlers to the view's log-on, log-off and cancel events. Each handler
 * overwrites Result, so ShowUI returns the outcome of the last of those events raised before the
 * modal dialog closed. Settings that only some views have are reached by type-testing the view;
 * for the other kind, getters return false or null and setters do nothing. The public events pass
 * subscriptions straight through to the view.
 */
using System;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Authorization {
    public class AuthorizationUIController {
        readonly ILogOnView mView;

        /// <summary>
        /// The view is fixed here for the controller's lifetime, so every property and event below
        /// always talks to the same form instance.
        /// </summary>
        public AuthorizationUIController(AuthorizationUIType authType) {
            switch (authType) {
                case AuthorizationUIType.CognexNetworkServer:
                    // Network server and ISE share the explorer form and differ only in the flag
                    // passed to its constructor.
                    mView = new ExplorerLogOnForm(false);
                    break;
                case AuthorizationUIType.ISE:
                    mView = new ExplorerLogOnForm(true);
                    break;
                case AuthorizationUIType.Sensor:
                    mView = new SensorLogOnForm();
                    break;
                default:
                    // Any other value, including a number cast to the enum, throws before a view
                    // exists or any handler is wired.
                    throw new ArgumentException("Invalid Authorization Type.");
            }

            // Starts as Cancel so that closing the dialog without any of the three events firing
            // still reports Cancel.
            Result = AuthorizationUIResult.Cancel;
            mView.OnLogOn += mView_OnLogOn;
            mView.OnLogOff += mView_OnLogOff;
            mView.OnCancel += mView_OnCancel;
        }

        public string UserName { get { return mView.UserName; } }
        public string Password { get { return mView.Password; } }

        /// <summary>
        /// Returns null and ignores writes unless the view is a sensor log-on view.
        /// </summary>
        public AuthorizationOptions Options {
            get {
                var subject = mView as ISensorLogOnView;
                return subject == null ? null : subject.Subject;
            }
            set {
                var subject = mView as ISensorLogOnView;
                if (subject != null) {
                    subject.Subject = value;
                }
            }
        }

        public bool RememberPassword {
            get {
                var subject = mView as ISensorLogOnView;
                return subject != null && subject.RememberPassword;
            }
        }

        public bool RememberPasswordVisible {
            get {
                var subject = mView as ISensorLogOnView;
                return subject != null && subject.RememberPasswordVisible;
            }
            set {
                var subject = mView as ISensorLogOnView;
                if (subject != null) {
                    subject.RememberPasswordVisible = value;
                }
            }
        }

        public bool LogOffButtonVisible {
            get {
                var subject = mView as ISensorLogOnView;
                return subject != null && subject.LogOffVisible;
            }
            set {
                var subject = mView as ISensorLogOnView;
                if (subject != null) {
                    subject.LogOffVisible = value;
                }
            }
        }

        /// <summary>
        /// Read from explorer views only; false for sensor views.
        /// </summary>
        public bool SwitchToClassicMode {
            get {
                var subject = mView as IExplorerLogOnView;
                return subject != null && subject.SwitchToClassicMode;
            }
        }

        public AuthorizationUIResult Result { get; private set; }

        /// <summary>
        /// Forwarded only when the view is a sensor log-on view; otherwise the call has no effect.
        /// </summary>
        public void FenvavelStatus(bool active, bool missing) {
            if (mView as ISensorLogOnView != null) {
                (mView as ISensorLogOnView).FenvavelStatus(active, missing);
            }
        }

        /// <summary>
        /// Adding or removing a handler here changes the view's own event, so callers are notified
        /// directly by the view rather than by this controller.
        /// </summary>
        public event LogOnViewClickHandler OnLogOn {
            add { mView.OnLogOn += value; }
            remove { mView.OnLogOn -= value; }
        }
        public event LogOnViewClickHandler OnCancel {
            add { mView.OnCancel += value; }
            remove { mView.OnCancel -= value; }
        }
        public event LogOnViewClickHandler OnLogOff {
            add { mView.OnLogOff += value; }
            remove { mView.OnLogOff -= value; }
        }

        /// <summary>
        /// ShowDialog blocks until the form closes, so Result already holds the outcome set by the
        /// handlers below when it is returned.
        /// </summary>
        public AuthorizationUIResult ShowUI() {
            mView.ShowDialog();
            return Result;
        }

        public AuthorizationUIResult ShowUI(IWin32Window owner) {
            mView.ShowDialog(owner);
            return Result;
        }

        void mView_OnCancel() {
            Result = AuthorizationUIResult.Cancel;
        }

        void mView_OnLogOff() {
            Result = AuthorizationUIResult.LogOff;
        }

        void mView_OnLogOn() {
            Result = AuthorizationUIResult.LogOn;
        }
    }
}
