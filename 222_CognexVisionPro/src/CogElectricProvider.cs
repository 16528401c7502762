using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    ///  Provides the ability for controls to display an electric symbol next to them.
    /// </summary>
    [ProvideProperty("Electric", typeof(Control))]
    [ProvideProperty("ElectricIconAlignment", typeof(Control))]
    [ProvideProperty("ElectricIconPadding", typeof(Control))]
    [ProvideProperty("ElectricIconHidden", typeof(Control))]
    [ToolboxBitmap(typeof(CogElectricProvider), "Icons.Electric.ico")]
    public class CogElectricProvider : CogChangedEventComponentBase, IExtenderProvider {
	    
        private const long Sf0 = 1L;

        /// <summary>
        /// State flag raised when the Active property changes.
        /// </summary>
        public const long SfActive = 1L;

        /// <summary>
        /// The next free state flag for derived classes.
        /// </summary>
        protected const long SfNextSf = 2L;

        /// <summary>
        /// This list and mIconHidden are parallel: mIconHidden[i] belongs to mElectricControls[i].
        /// Add and remove entries in both at the same index.
        /// </summary>
        private ArrayList mElectricControls = new ArrayList();
        private ArrayList mIconHidden = new ArrayList();
        private string mTipText = CogLocalizer.GetString(typeof(Implementation.Resources.CogControlsResourceKeys), "RkmTipTextCogElectricProvider");
        private bool mActive = false;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        /// <summary>
        /// The stored padding is the requested padding minus 2, and the getter adds 2 back. For
        /// example, a requested 0 is stored as -2, and 5 is stored as 3.
        /// </summary>
        private const int ICON_NARROWING=2;

        /// <summary>
        /// Maps the inner TextBox of a NumericUpDown to its owner, so a ReadOnly change on the
        /// inner box updates the owner's icon.
        /// </summary>
        private System.Collections.Generic.Dictionary<TextBox,NumericUpDown> _textBoxToNumericUpDown = new System.Collections.Generic.Dictionary<TextBox,NumericUpDown>();

        /// <summary>
        /// Class constructor.
        /// </summary>
        public CogElectricProvider() {
		    InitializeComponent();
	    }

        #region Public events

        /// <summary>
        /// Occurs when a control is added to the provider with an electric icon
        /// </summary>
        public event CogAddElectricCancelEventHandler AddingElectric;

        /// <summary>
        /// Raises the AddingElectric event.
        /// </summary>
        /// <param name="control">The control being added.</param>
        /// <param name="canceled">Receives whether a handler canceled the addition.</param>
        protected void OnAddingElectric(Control control, ref bool canceled)
        {
            // With no handlers, nothing is canceled. Several handlers share one args object, so
            // the last Cancel value written wins.
            if (AddingElectric != null)
            {
                CogAddElectricCancelEventArgs e = new CogAddElectricCancelEventArgs(control);
                AddingElectric(this, e);
                canceled = e.Cancel;
            }
            else
            {
                canceled = false;
            }
        }

        /// <summary>
        /// Occurs when a control is added to the provider with an electric icon
        /// </summary>
        public event CogAddElectricEventHandler AddedElectric;

        /// <summary>
        /// Raises the AddedElectric event.
        /// </summary>
        /// <param name="control">The control that was added.</param>
        protected void OnAddedElectric(Control control)
        {
            if (AddedElectric != null)
            {
                AddedElectric(this, new CogAddElectricEventArgs(control));
            }
        }

        /// <summary>
        /// Occurs when a control is removed from the provider
        /// </summary>
        public event CogRemoveElectricCancelEventHandler RemovingElectric;

        /// <summary>
        /// Raises the RemovingElectric event.
        /// </summary>
        /// <param name="control">The control being removed.</param>
        /// <param name="canceled">Receives whether a handler canceled the removal.</param>
        protected void OnRemovingElectric(Control control, ref bool canceled)
        {
            if (RemovingElectric != null)
            {
                CogRemoveElectricCancelEventArgs e = new CogRemoveElectricCancelEventArgs(control);
                RemovingElectric(this, e);
                canceled = e.Cancel;
            }
            else
            {
                canceled = false;
            }
        }

        /// <summary>
        /// Occurs when a control is removed from the provider
        /// </summary>
        public event CogRemoveElectricEventHandler RemovedElectric;
        /// <summary>
        /// Raises the RemovedElectric event.
        /// </summary>
        /// <param name="control">The control that was removed.</param>
        protected void OnRemovedElectric(Control control)
        {
            if (RemovedElectric != null)
            {
                RemovedElectric(this, new CogRemoveElectricEventArgs(control));
            }
        }

        #endregion

        #region Property accessors

        /// <summary>
        /// Gets or sets whether electric icon display is configured.
        /// </summary>
        [DefaultValue(false)]
        [Description("Enables or disables the electric icon display for all controls that can be electric.")]
        public bool Active {
		    get {return mActive;}
		    set {
		        // Icons are refreshed only on a real change. The message is computed once for all
		        // controls, and 1L is SfActive.
		        if(value != mActive) {
                    mActive = value;
                    string Message = ElectricMessage;
		            foreach(object o in mElectricControls) {
		                ShowHideElectricIcon(o as Control, Message);
		            }
				    OnChanged(1L);
		        }
		    }
	    }

        /// <summary>
        /// Updates the electric icon for this control.
        /// </summary>
        /// <param name="ctrl">The control to change.</param>
        [Description("Enables or disables the electric icon display the specified control.")]
        public void UpdateElectricIcon(Control ctrl)
        {
            // Controls that are not electric are ignored.
            if (mElectricControls.Contains(ctrl))
            {
                ShowHideElectricIcon(ctrl, ElectricMessage);
            }
        }

        #endregion

        /// <summary>
        /// NeverBlink keeps the icon steady, because it marks a property rather than an error.
        /// </summary>
        private void InitializeComponent() {
		    System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CogElectricProvider));
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
        }

        #region Internal handlers

        /// <summary>
        /// The Get/Set pairs below implement the extender properties named in the ProvideProperty
        /// attributes.
        /// </summary>
        [Description("Specifies whether the control should have an electric icon.")]
        [DefaultValue(false)]
        public bool GetElectric(Control control) {
		    return mElectricControls.Contains(control);
	    }

        [DefaultValue(false)]
        public void SetElectric(Control control, bool value) {
            if (value)
            {
                // A control already in the list is not added again. An AddingElectric handler can
                // veto the addition.
                if (!mElectricControls.Contains(control))
                {
                    bool canceled = false;
                    OnAddingElectric(control, ref canceled);
                    if (!canceled)
                    {
                        mElectricControls.Add(control);
                        mIconHidden.Add(false);
                        errorProvider1.SetIconAlignment(control, ErrorIconAlignment.MiddleLeft);
                        errorProvider1.SetIconPadding(control, -ICON_NARROWING);
                        // The message is empty, so no icon shows, unless Active is set or the
                        // control is in design mode.
                        ShowHideElectricIcon(control, ElectricMessage);
                        RegisterEventHandlers(control);
                        OnAddedElectric(control);
                    }
                }
            }
            else
            {
                // Removing at one index keeps the two lists aligned. An empty error clears the
                // icon.
                int i = mElectricControls.IndexOf(control);
                if (i != -1)
                {
                    bool canceled = false;
                    OnRemovingElectric(control, ref canceled);
                    if (!canceled)
                    {
                        mElectricControls.RemoveAt(i);
                        mIconHidden.RemoveAt(i);
                        errorProvider1.SetError(control, "");
                        UnregisterEventHandlers(control);
                        OnRemovedElectric(control);
                    }
                }
            }
        }

        [DefaultValue(ErrorIconAlignment.MiddleLeft)]
        [Description("Specifies the alignment of the control's electric icon.")]
        public ErrorIconAlignment GetElectricIconAlignment(Control control)
        {
            if (!mElectricControls.Contains(control)) {
                return ErrorIconAlignment.MiddleLeft;
            }
            return errorProvider1.GetIconAlignment(control);
        }

        [DefaultValue(ErrorIconAlignment.MiddleLeft)]
        public void SetElectricIconAlignment(Control control,ErrorIconAlignment value) {
            // A non-default alignment makes the control electric. The default value never adds the
            // control.
            if (value != ErrorIconAlignment.MiddleLeft) SetElectric(control, true);
            if (mElectricControls.Contains(control)) errorProvider1.SetIconAlignment(control,value);
        }

        [DefaultValue(false)]
        [Description("Specifies that a given control's electric icon is hidden even though the control "
            + "is electric. Appropriate for members of a radio button group other than the first one.")]
        public bool GetElectricIconHidden(Control control)
        {
            int i = mElectricControls.IndexOf(control);
            if (i == -1) {
                return false;
            }
            return (bool) mIconHidden[i];
        }

        [DefaultValue(false)]
        [Description("Specifies that a given control's electric icon is hidden even though the control is electric. "
            + "Appropriate for members of a radio button group other than the first one.")]
        public void SetElectricIconHidden(Control control, bool value)
        {
            // Hiding makes the control electric. Un-hiding a control that is not electric does
            // nothing.
            if (value) SetElectric(control, true);
            int i = mElectricControls.IndexOf(control);
            if (i != -1) {
                mIconHidden[i] = value;
                if (value) {
                    errorProvider1.SetError(control,"");
                } else {
                    ShowHideElectricIcon(control,ElectricMessage);
                }
            }
        }

        [DefaultValue(0)]
        [Description("Specifies the amount of extra space to leave next to the control's electric icon.")]
        public int GetElectricIconPadding(Control control)
        {
            if (!mElectricControls.Contains(control)) {
                return 0;
            } else {
                return errorProvider1.GetIconPadding(control)+ICON_NARROWING;
            }
        }

        [DefaultValue(0)]
        public void SetElectricIconPadding(Control control,int value) {
            if (value != 0) SetElectric(control, true);
            if (mElectricControls.Contains(control)) errorProvider1.SetIconPadding(control,value-ICON_NARROWING);
        }

        #endregion

        private String ElectricMessage {
            get {
                // Icons always show in the designer, so electric controls can be seen while laying
                // out the form.
                if (mActive || DesignMode) {
                    return mTipText;
                }
                return "";
            }
        }

        /// <summary>
        /// For the three editable types, only ReadOnly and Enabled decide visibility. The hidden
        /// flag is consulted only for other controls. CogNumericUpDown is tested before
        /// NumericUpDown.
        /// </summary>
        private void ShowHideElectricIcon(Control ctrl,string inputMsg) {
            string msg = inputMsg;
            TextBox textBox = ctrl as TextBox;
            CogNumericUpDown cogNumericUpDown = ctrl as CogNumericUpDown;
            NumericUpDown numericUpDown = ctrl as NumericUpDown;
            if (textBox != null)
            {
                if (textBox.ReadOnly || !textBox.Enabled)
                {
                    // A null message clears the icon, the same as an empty string.
                    msg = null;
                }
            }
            else if (cogNumericUpDown != null)
            {
                if (cogNumericUpDown.ReadOnly || !cogNumericUpDown.Enabled)
                {
                    msg = null;
                }
            }
            else if (numericUpDown != null)
            {
                if (numericUpDown.ReadOnly || !numericUpDown.Enabled)
                {
                    msg = null;
                }
            }
            else if (!ctrl.Enabled) // general control
            {
                msg = null;
            }
            if (GetElectricIconHidden(ctrl)) // any control type
            {
                msg = null;
            }
            errorProvider1.SetError(ctrl, msg);
        }

        void RegisterEventHandlers(Control control)
        {
            control.EnabledChanged += control_EnabledChanged;

            TextBox textbox = control as TextBox;
            if (textbox != null)
            {
                textbox.ReadOnlyChanged += control_ReadOnlyChanged;
            }

            CogNumericUpDown cnud = control as CogNumericUpDown;
            if (cnud != null)
            {
                cnud.ReadOnlyChanged += control_ReadOnlyChanged;
            }

            NumericUpDown nud = control as NumericUpDown;
            if (nud != null)
            {
                // Only the first TextBox child of the NumericUpDown is hooked. Its ReadOnly change
                // is what signals the owner's state.
                foreach (Control c in nud.Controls)
                {
                    TextBox t = c as TextBox;
                    if (t != null)
                    {
                        _textBoxToNumericUpDown.Add(t, nud);
                        t.ReadOnlyChanged += subTextBox_ReadOnlyChanged;
                        break;
                    }
                }
            }
        }

        void UnregisterEventHandlers(Control control)
        {
            control.EnabledChanged -= control_EnabledChanged;

            TextBox textbox = control as TextBox;
            if (textbox != null)
            {
                textbox.ReadOnlyChanged -= control_ReadOnlyChanged;
            }

            CogNumericUpDown cnud = control as CogNumericUpDown;
            if (cnud != null)
            {
                cnud.ReadOnlyChanged -= control_ReadOnlyChanged;
            }

            NumericUpDown nud = control as NumericUpDown;
            if (nud != null)
            {
                foreach (Control c in nud.Controls)
                {
                    TextBox t = c as TextBox;
                    if (t != null)
                    {
                        _textBoxToNumericUpDown.Remove(t);
                        t.ReadOnlyChanged -= subTextBox_ReadOnlyChanged;
                        break;
                    }
                }
            }
        }

        void control_EnabledChanged(object sender, EventArgs e)
        {
            UpdateElectricIcon((Control)sender);
        }

        void control_ReadOnlyChanged(object sender, EventArgs e)
        {
            UpdateElectricIcon((Control)sender);
        }

        void subTextBox_ReadOnlyChanged(object sender, EventArgs e)
        {
            // The mapping exists only while the owner is registered, and it is removed together
            // with this handler.
            UpdateElectricIcon(_textBoxToNumericUpDown[(TextBox)sender]);
        }

        bool IExtenderProvider.CanExtend(object extendee)
        {
            // Edit controls deriving from CogEditControlBaseV2 cannot be given the electric
            // properties; every other Control can.
            return (extendee is Control) && !(extendee is CogEditControlBaseV2);
        }

	}
    /// <summary>
    /// Provides access to data when an informational event is raised corresponding to an electric control.
    /// </summary>
    public class CogElectricEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the control corresponding to the electric icon.
        /// </summary>
        public readonly Control Control;

        internal CogElectricEventArgs(Control control)
        {
            Control = control;
        }
    }

    /// <summary>
    /// Provides access to data when a cancelable event is raised corresponding to an electric control.
    /// </summary>
    public class CogElectricCancelEventArgs : CogElectricEventArgs
    {
        /// <summary>
        /// Used by the cancelable event handler to specify whether the aforementioned event should be canceled.
        /// </summary>
        public bool Cancel;

        internal CogElectricCancelEventArgs(Control control)
            : base(control)
        {
        }
    }

    /// <summary>
    /// Provides access to data when an informational event is raised related to adding an electric icon.
    /// </summary>
    public class CogAddElectricEventArgs : CogElectricEventArgs
    {
        /// <summary>
        /// Creates an instance for the specified control.
        /// </summary>
        public CogAddElectricEventArgs(Control control)
            : base(control)
        {
        }
    }

    /// <summary>
    /// Provides access to data when a cancelable event is raised related to adding an electric icon.
    /// </summary>
    public class CogAddElectricCancelEventArgs : CogElectricCancelEventArgs
    {
        /// <summary>
        /// Creates an instance for the specified control.
        /// </summary>
        public CogAddElectricCancelEventArgs(Control control)
            : base(control)
        {
        }
    }

    /// <summary>
    /// Provides access to data when an informational event is raised related to removing an electric icon.
    /// </summary>
    public class CogRemoveElectricEventArgs : CogElectricEventArgs
    {
        /// <summary>
        /// Creates an instance for the specified control.
        /// </summary>
        public CogRemoveElectricEventArgs(Control control)
            : base(control)
        {
        }
    }

    /// <summary>
    /// Provides access to data when a cancelable event is raised related to removing an electric icon.
    /// </summary>
    public class CogRemoveElectricCancelEventArgs : CogElectricCancelEventArgs
    {
        /// <summary>
        /// Creates an instance for the specified control.
        /// </summary>
        public CogRemoveElectricCancelEventArgs(Control control)
            : base(control)
        {
        }
    }
}
