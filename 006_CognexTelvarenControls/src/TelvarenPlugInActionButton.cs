using System;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.PlugIn;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Controls.Properties;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Button wrapper for an ITelvarenPlugInAction
    /// </summary>
    public class TelvarenPlugInActionButton : TelvarenButton
    {
        private ITelvarenPlugInAction _action;

        private bool _busy;
        /// <summary>
        /// While set, colors taken from the action are not recorded as defaults, so an action color
        /// that becomes empty can fall back to the button's own color.
        /// </summary>
        private bool _updatingVisibleState;

        private TelvarenColor _defaultForeColor;
        private TelvarenColor _defaultBackColor;

        /// <summary>
        /// Create button linked to the specified action
        /// </summary>
        /// <param name="action">The action to link to this button</param>
        public TelvarenPlugInActionButton(ITelvarenPlugInAction action)
        {
            LinkToAction(action);
            Click += TelvarenPlugInActionButton_Click;
        }

        /// <summary>
        /// Create a button from template linked to the specified action
        /// </summary>
        /// <param name="action">The action to link to this button</param>
        /// <param name="template">Button template from which to clone the layout</param>
        public TelvarenPlugInActionButton(ITelvarenPlugInAction action, TelvarenButton template)
            : base(template)
        {
            LinkToAction(action);
            Click += TelvarenPlugInActionButton_Click;

            // Defaults are recorded here. With the other constructor they are recorded only once
            // ForeColor or BackColor is set from outside.
            _defaultForeColor = ForeColor;
            _defaultBackColor = BackColor;
        }

        /// <summary>
        /// Dispose the button and unlink from the action
        /// </summary>
        /// <param name="disposing">Disposing of managed resources</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnlinkFromAction();
                Click -= TelvarenPlugInActionButton_Click;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Get or set the action linked to this button
        /// </summary>
        public ITelvarenPlugInAction PlugInAction
        {

            get
            {
                return _action;
            }

            set
            {
                // Any previous action is unlinked first, so one button never listens to two
                // actions.
                LinkToAction(value);
                Invalidate();
            }
        }

        /// <summary>
        /// When it exists, should the blue caret be added to the button icon to indicate the button will open the next screen
        /// </summary>
        public bool AddBlueCaretToIcon { get;  set; }

        /// <summary>
        /// Returns true as long as the action is executing
        /// </summary>
        public bool Busy
        {
            get { return _busy; }
        }

        /// <summary>
        /// Get/set the fore color of the button
        /// </summary>
        public override System.Drawing.Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;
                if (!_updatingVisibleState)
                {
                    _defaultForeColor = value;
                }
            }
        }

        /// <summary>
        /// Get/set the back color of the button
        /// </summary>
        public override System.Drawing.Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                if (!_updatingVisibleState)
                {
                    _defaultBackColor = value;
                }
            }
        }

        /// <summary>
        /// Set the context for the embedded action
        /// </summary>
        /// <param name="context">The context in which to run the action.</param>
        public void SetContext(TelvarenPlugInContext context)
        {
            if (_action != null)
            {
                _action.SetContext(context);
            }
        }

        private void LinkToAction(ITelvarenPlugInAction action)
        {
            UnlinkFromAction();

            _action = action;

            if (_action != null)
            {
                _action.ActionCompleted += _action_ActionCompleted;
                _action.VisibleStateChanged += _action_VisibleStateChanged;
                // The button is secured exactly when the action has a non-empty credential.
                Secured = !String.IsNullOrEmpty(_action.AccessCredential);
                SetVisibleState();
            }
        }

        private void UnlinkFromAction()
        {
            if (_action != null)
            {
                // The action's context is cleared before detaching, so it keeps no reference to
                // this button's context.
                _action.SetContext(new TelvarenPlugInContext(null, null, null));

                _action.ActionCompleted -= _action_ActionCompleted;
                _action.VisibleStateChanged -= _action_VisibleStateChanged;
                Secured = false;
                _action = null;
            }
        }

        private void _action_VisibleStateChanged(object sender, EventArgs e)
        {
            SetVisibleState();
        }

        private void _action_ActionCompleted(object sender, EventArgs e)
        {
            // Busy is set on click and cleared only by ActionCompleted. An action that never
            // raises it leaves the button busy.
            _busy = false;
        }

        private void TelvarenPlugInActionButton_Click(object sender, EventArgs e)
        {
            if (_action != null)
            {
                _busy = true;
                _action.PerformAction();
            }
        }


        private void SetVisibleState()
        {
            BeginUpdate();

            try
            {
                _updatingVisibleState = true;
                // An empty action color means the button's own default color is used.
                ForeColor = _action.ForeColor.IsEmpty ? _defaultForeColor : _action.ForeColor;
                BackColor = _action.BackColor.IsEmpty ? _defaultBackColor : _action.BackColor;
                Text = _action.Label;
                // AddBlueCaretToIcon is read only here. Changing it takes effect at the next
                // visible-state update.
                TelvarenButtonImage = AddBlueCaretToIcon
                    ? TelvarenImage.CreateCombinedImage(_action.Icon, TelvarenImage.CacheBitmap(Resources.BlueCaret))
                    : _action.Icon;
                Enabled = _action.Enabled;
                Active = _action.Visible;
                Latched = _action.Latched;
                Invalidate();
            }
            finally
            {
                // Cleared in finally, so an exception does not stop later color changes from being
                // recorded as defaults.
                _updatingVisibleState = false;
                EndUpdate();
            }
        }
    }
}
