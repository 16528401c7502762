using System.Windows.Forms;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.PlugIn;

using System.Drawing;
using Cognex.Telvaren.Controls.Properties;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Provides a button bound to a specific plug in action.
    /// </summary>
    public class TelvarenPlugInActionButton : TelvarenButton
    {
        private ITelvarenPlugInAction _action;
        private bool _busy;
        private bool _updatingVisibleState;
        /// <summary>
        /// Colors restored whenever the action reports an empty color. Only the ForeColor and
        /// BackColor setters update them, and only outside SetVisibleState.
        /// </summary>
        private TelvarenColor _defaultForeColor;
        private TelvarenColor _defaultBackColor;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="action">The plug in action to bind to.</param>
        public TelvarenPlugInActionButton(ITelvarenPlugInAction action)
        {
            LinkToAction(action);
            Click += TelvarenPlugInActionButton_Click;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="action">The plug in action to bind to.</param>
        /// <param name="template">The template for the button.</param>
        public TelvarenPlugInActionButton(ITelvarenPlugInAction action, TelvarenButton template)
            : base(template)
        {
            LinkToAction(action);
            Click += TelvarenPlugInActionButton_Click;
            _defaultForeColor = ForeColor;
            _defaultBackColor = BackColor;
        }

        /// <summary>
        /// Cleanup before garbage collecting.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if( disposing)
            {
                UnlinkFromAction();
                Click -= TelvarenPlugInActionButton_Click;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Get or set the action.
        /// </summary>
        public ITelvarenPlugInAction PlugInAction
        {
            get
            {
                return _action;
            }
            set
            {
                LinkToAction(value);
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets whether this button instance should add a blue caret to its icon.
        /// </summary>
        /// <remarks>
        /// The burden for this functionality is placed on the button to ensure the actual
        /// action can always run from the main menu.  This two-step allows a button to 
        /// indicate to the user it has related actions without preventing users from running
        /// those actions via the main menu.
        /// </remarks>
        public bool AddBlueCaretToIcon
        {
            get;
            set;
        }

        /// <summary>
        /// Gets whether the button is currently performing its action.
        /// </summary>
        public bool Busy
        {
            get
            {
                return _busy;
            }
        }

		/// <exclude />
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
				// While SetVisibleState applies the action's colors, the saved defaults are left
				// alone.
				if( ! _updatingVisibleState)
				{
					_defaultForeColor = value;
				}
			}
		}

		/// <exclude />
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
				if ( ! _updatingVisibleState)
				{
					_defaultBackColor = value;
				}
			}
		}

        /// <summary>
        /// Set the context of the plugin
        /// </summary>
        /// <param name="context"></param>
        public void SetContext(TelvarenPlugInContext context)
        {
			if(_action != null)
			{
				_action.SetContext(context);
			}
        }

		/// <summary>
		/// Bind to a new plugin action.
		/// </summary>
		/// <param name="action"></param>
        private void LinkToAction(ITelvarenPlugInAction action)
        {
            // Unlinking first means relinking the same action never adds its handlers twice. It
            // does replace that action's context with one that has no connections.
            UnlinkFromAction();
            _action = action;
            if (null != _action)
            {
                _action.ActionCompleted += _action_ActionCompleted;
                _action.VisibleStateChanged += _action_VisibleStateChanged;
                // The button is secured only when the action has a non-empty access credential.
                Secured = !string.IsNullOrEmpty(_action.AccessCredential);
                SetVisibleState();
			}
        }

		/// <summary>
		/// Stop monitoring the current plugin action.
		/// </summary>
        private void UnlinkFromAction()
        {
            if (null != _action)
            {
				// Gives the action a context without connections so it lets go of the ones it
				// held.
				_action.SetContext(new TelvarenPlugInContext((ITelvarenSystemConnection[])null, null, null)); // free the connections.

                _action.ActionCompleted -= _action_ActionCompleted;
                _action.VisibleStateChanged -= _action_VisibleStateChanged;
                Secured = false; // for now - will be changed on next set
                _action = null;
            }
        }

		/// <summary>
		/// Apply changes to the visible state of the control.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void _action_VisibleStateChanged(object sender, System.EventArgs e)
        {
            SetVisibleState();
        }
        private void _action_ActionCompleted(object sender, System.EventArgs e)
        {
            _busy = false;
        }
        private void TelvarenPlugInActionButton_Click(object sender, System.EventArgs e)
        {
            if (null != _action)
            {
                // Set before PerformAction and cleared only by ActionCompleted. If the action
                // completes during PerformAction, Busy is already false when it returns.
                _busy = true;
                _action.PerformAction();
            }
        }
        /// <summary>
        /// Requires a bound action. Both callers run only after _action is set to a non-null value.
        /// </summary>
        private void SetVisibleState()
        {
            BeginUpdate();
            try
            {
                // Set inside the try so the finally always clears it, even if applying a property
                // throws.
                _updatingVisibleState = true;
                ForeColor = _action.ForeColor.IsEmpty? _defaultForeColor: _action.ForeColor;
                BackColor = _action.BackColor.IsEmpty ? _defaultBackColor : _action.BackColor;
                Text = _action.Label;
                // AddBlueCaretToIcon is read only here, so changing it takes effect on the next
                // VisibleStateChanged or relink.
                TelvarenButtonImage = AddBlueCaretToIcon
                    ? TelvarenImage.CreateCombinedImage(_action.Icon, TelvarenImage.CacheBitmap(Resources.BlueCaret))
                    : _action.Icon;
                Enabled = _action.Enabled;
                // The action's Visible drives Active rather than the control's Visible.
                Active = _action.Visible;
                Latched = _action.Latched;
                Invalidate();
            }
            finally
            {
                _updatingVisibleState = false;
                EndUpdate();
            }
        }
    }
}
