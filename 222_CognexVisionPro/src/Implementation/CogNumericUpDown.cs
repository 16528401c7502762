/*
 * Provides a numeric text box with up and down spin buttons whose value stays within the tighter
 * of two pairs of bounds: one set through Minimum and Maximum, and one read from the bound
 * property's type. Typed text is only marked with a pending or error colour while it is edited; it
 * is parsed, clamped and committed through OnDisplayedValueChanged on Enter or when validation
 * runs. A click on a spin button steps the value at once. Holding the button starts a timer that
 * speeds up and builds a pending increment, shown in a second overlaid text box and committed in
 * one step when spinning stops. The effective read-only and enabled states combine the user's
 * settings with the access mode the base class passes in, and two in-use flags keep
 * property-driven Enabled changes apart from user ones.
 */
using System;
using System.Drawing;

using System.Windows.Forms;
using System.Reflection;


namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// A numeric text box with spin buttons for incrementing and decrementing its value.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(global::CogResourceFinder),"Cognex.VisionPro.Bitmaps.CogNumericUpDown.bmp")]
    [System.ComponentModel.ToolboxItem(true)]
	public class CogNumericUpDown : CogNumericUpDownBase
	{
        /// <summary>
        /// Panel that draws its own border inside its padding: a flat single line when visual
        /// styles are on, or a two-pixel sunken 3D edge in classic mode.
        /// </summary>
        private class BorderedPanel : Panel
        {
            /// <summary>
            /// The padding matches the border width drawn in OnPaint, so child controls never cover
            /// the border.
            /// </summary>
            public BorderedPanel()
            {
                if (Application.RenderWithVisualStyles)
                {
                    Padding = new Padding(1);
                }
                else
                {
                    Padding = new Padding(2);
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);

                // DrawRectangle and DrawLines cover the end pixel, so the rectangle is shrunk by
                // one to keep the right and bottom edges inside the client area; a 85x22 client
                // gives corners (0,0) and (84,21).
                Rectangle rect = ClientRectangle;
                rect.Width--;
                rect.Height--;

                if (Application.RenderWithVisualStyles)
                {
                    e.Graphics.DrawRectangle(Pens.LightSteelBlue, rect);
                }
                else
                {
                    #pragma warning disable CR1350

                    // A, B, C and D are the top-left, top-right, bottom-right and bottom-left
                    // corners.
                    Point A = rect.Location;

                    Point B = rect.Location;
                    B.Offset(rect.Width, 0);

                    Point C = rect.Location;
                    C.Offset(rect.Width, rect.Height);

                    Point D = rect.Location;
                    D.Offset(0, rect.Height);

                    // The outer ring is dark on the top and left and light on the bottom and
                    // right, which gives the sunken look.
                    e.Graphics.DrawLines(SystemPens.ControlDark, new Point[] { D, A, B });
                    e.Graphics.DrawLines(SystemPens.ControlLightLight, new Point[] { B, C, D });

                    // Each corner moves one pixel inward, so the second, stronger pair of lines
                    // forms the inner ring of the two-pixel edge.
                    A.Offset(1,1);
                    B.Offset(-1,1);
                    C.Offset(-1,-1);
                    D.Offset(1,-1);

                    e.Graphics.DrawLines(SystemPens.ControlDarkDark, new Point[] { D, A, B });
                    e.Graphics.DrawLines(SystemPens.ControlLight, new Point[] { B, C, D });

                    #pragma warning restore CR1350
                }
            }
        }

        /// <summary>
        /// Button that tracks hover and pressed state itself, so that the subclasses can paint spin
        /// arrows in those states. It treats the button as pressed only while the pointer is over
        /// it and the button holds mouse capture.
        /// </summary>
        private class SpinButtonBase : Button
        {
            protected bool mIsMouseOver = false;
            protected bool mIsPressed = false;

            protected override void OnMouseEnter(EventArgs e)
            {
                mIsMouseOver = true;
                // Capture is still held if the pointer left and comes back while the button is
                // held down, so the pressed look returns.
                mIsPressed = Capture;

                base.OnMouseEnter(e);

                Invalidate();
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                mIsMouseOver = false;
                mIsPressed = false;

                base.OnMouseLeave(e);

                Invalidate();
            }

            protected override void OnMouseDown(MouseEventArgs mevent)
            {
                // Checked before the base handler runs, so it uses the capture state at the moment
                // of the press.
                mIsPressed = mIsMouseOver && Capture;

                base.OnMouseDown(mevent);
            }

            protected override void OnMouseCaptureChanged(EventArgs e)
            {
                // Losing capture, for example on mouse release, clears the pressed state and
                // repaints.
                mIsPressed = mIsMouseOver && Capture;

                base.OnMouseCaptureChanged (e);

                Invalidate();
            }

            protected override void OnEnabledChanged(EventArgs e)
            {
                if (Enabled)
                {
                    // Enter and leave events may not arrive while the control is disabled, so on
                    // re-enable the hover state is recomputed from the current cursor position.
                    mIsMouseOver = ClientRectangle.Contains(PointToClient(MousePosition));
                    mIsPressed = mIsMouseOver && Capture;
                }
                else
                {
                    mIsMouseOver = false;
                    mIsPressed = false;
                }

                base.OnEnabledChanged (e);

                Invalidate();
            }
        }

        /// <summary>
        /// Paints the up arrow, using the themed spin element when visual styles are on and the
        /// classic scroll-button drawing otherwise.
        /// </summary>
        private class SpinUpButton : SpinButtonBase
        {
            protected override void OnPaint(PaintEventArgs pevent)
            {
                if (Application.RenderWithVisualStyles)
                {
                    #pragma warning disable CR1056

                    // Starts from the hot or normal element; disabled and pressed then override
                    // it, with disabled taking priority.
                    System.Windows.Forms.VisualStyles.VisualStyleRenderer renderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(mIsMouseOver ? System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Up.Hot : System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Up.Normal);

                    if (!Enabled)
                    {
                        renderer.SetParameters(System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Up.Disabled);
                    }
                    else if (mIsPressed)
                    {
                        renderer.SetParameters(System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Up.Pressed);
                    }

                    renderer.DrawBackground(pevent.Graphics,new Rectangle(0,0,Size.Width,Size.Height));

                    #pragma warning restore CR1056
                }
                else
                {
                    // In classic mode pressed is checked first, then disabled maps to Inactive.
                    ControlPaint.DrawScrollButton(
                        pevent.Graphics,
                        new Rectangle(0, 0, Size.Width, Size.Height),
                        ScrollButton.Up,
                        mIsPressed ? ButtonState.Pushed : (Enabled ? ButtonState.Normal : ButtonState.Inactive));
                }
            }
        }

        /// <summary>
        /// Paints the down arrow in the same way as SpinUpButton.
        /// </summary>
        private class SpinDownButton : SpinButtonBase
        {
            protected override void OnPaint(PaintEventArgs pevent)
            {
                if (Application.RenderWithVisualStyles)
                {
                    #pragma warning disable CR1056

                    System.Windows.Forms.VisualStyles.VisualStyleRenderer renderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(mIsMouseOver ? System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Up.Hot : System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Up.Normal);

                    // Every branch of this chain sets a Spin.Down element, so the element given to
                    // the renderer constructor is always replaced before drawing.
                    if (!Enabled)
                    {
                        renderer.SetParameters(System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Down.Disabled);
                    }
                    else if (mIsPressed)
                    {
                        renderer.SetParameters(System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Down.Pressed);
                    }
                    else
                    {
                        renderer.SetParameters(mIsMouseOver ? System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Down.Hot : System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Down.Normal);
                    }

                    renderer.DrawBackground(pevent.Graphics,new Rectangle(0,0,Size.Width,Size.Height));

                    #pragma warning restore CR1056
                }
                else
                {
                    ControlPaint.DrawScrollButton(
                            pevent.Graphics,
                            new Rectangle(0, 0, Size.Width, Size.Height),
                            ScrollButton.Down,
                            mIsPressed ? ButtonState.Pushed : (Enabled ? ButtonState.Normal : ButtonState.Inactive));
                }
            }
        }

        #region Private Data Members

        /// <summary>
        /// The value of the control
        /// </summary>
        private double mValue;

        /// <summary>
        /// The amount that the value is incremented as a result of spinning
        /// </summary>
        private double mIncrement = 1;

        /// <summary>
        /// Whether Increment is applied exactly, without rounding to a multiple of Increment, when spinning.
        /// </summary>
        private bool mIncrementModeStrict;

        /// <summary>
        /// The read-only setting on this control
        /// </summary>
        private bool mUserReadOnly = false;

        /// <summary>
        /// The read-only setting requested by PropChanges value
        /// </summary>
        private bool mPropReadOnly = false;

        /// <summary>
        /// In use while SetAccessMode changes Enabled, so OnEnabledChanged does not record that
        /// change as the user's own setting.
        /// </summary>
        private CogInUseFlag mPropUpdatingDisabledState = new CogInUseFlag();
        /// <summary>
        /// In use while OnEnabledChanged forces Enabled back to false, so the re-entrant
        /// OnEnabledChanged call returns at once.
        /// </summary>
        private CogInUseFlag mFixingDisabledState = new CogInUseFlag();
        /// <summary>
        /// The user's own Enabled setting, negated; SetAccessMode restores Enabled from it when the
        /// access mode stops disabling the control.
        /// </summary>
        private bool mUserDisabled = false;
        /// <summary>
        /// True while the access mode requires the control to be disabled; a user attempt to enable
        /// it is then undone in OnEnabledChanged.
        /// </summary>
        private bool mPropDisabled = false;

        #region Minimum And Maximum
        /// <summary>
        /// The user-specified minimum value of the control. -double.MaxValue if unbounded.
        /// </summary>
        private double mUserMinValue = double.MinValue;

        /// <summary>
        /// The PropChange minimum value. -double.MaxValue if unbounded.
        /// </summary>
        private double mPropMinValue = double.MinValue;

        /// <summary>
        /// The user-specified maximum value of the control. double.MaxValue if unbounded.
        /// </summary>
        private double mUserMaxValue = double.MaxValue;

        /// <summary>
        /// The PropChange maximum value. double.MaxValue if unbounded.
        /// </summary>
        private double mPropMaxValue = double.MaxValue;

        /// <summary>
        /// Multiplied in when computing Bounds return values.
        /// </summary>
        private double mValueScale = 1;

        /// <summary>
        /// When false, the matching user bound is excluded by moving it one EpsilonOf step inward
        /// in ComputeMinValue or ComputeMaxValue.
        /// </summary>
        private bool mUserMinInclusive = true;
        private bool mUserMaxInclusive = true;
        #endregion

        /// <summary>
        /// Whether to hide the numeric up-down arrows when read-only
        /// </summary>
        private bool mHideSpinnersWhenReadOnly = false;

        /// <summary>
        /// Whether to always hide the numeric up-down arrows
        /// </summary>
        private bool mHideSpinnersAlways = false;

        /// <summary>
        /// The _spinner is being used to increment the value
        /// </summary>
        private bool mSpinningUp = false;
        /// <summary>
        /// The _spinner is being used to decrement the value
        /// </summary>
        private bool mSpinningDown = false;
        /// <summary>
        /// The amount to increment the control when the spinner stops
        /// </summary>
        private double mSpinPendingIncrement = 0;

        /// <summary>
        /// Overlaid on txtValue while a held spin button builds up a pending increment. It shows
        /// the preview value so that the real value is committed only once, when spinning stops.
        /// </summary>
        private TextBox txtSpinPendingIncrement = new TextBox();
        #endregion

		#region Constructor/Dispose

		public CogNumericUpDown() : base()
		{
            // InitializeComponent sets pnlBackground.Padding to 1, overwriting BorderedPanel's own
            // choice, so the padding for the current rendering mode is applied again below.
            InitializeComponent();

            if (Application.RenderWithVisualStyles)
            {
                pnlBackground.Padding = new Padding(1);
            }
            else
            {
                pnlBackground.Padding = new Padding(2);
            }

            // Fills the text box from the current value before the handlers are attached, so this
            // first text change needs no special handling.
            OnRefreshDisplayedValue();
            InitializeTxtSpinPendingIncrement();

			txtValue.ReadOnlyChanged += new EventHandler(txtValue_ReadOnlyChanged);

            // Brings the colours and spinner state into line with the initial ReadOnly value,
            // since no ReadOnlyChanged event has fired yet.
            RefreshReadOnly();

            txtValue.BackColorChanged += new EventHandler(txtValue_BackColorChanged);

			RefreshBackColor();

            txtValue.ModifiedChanged += new EventHandler(txtValue_ModifiedChanged);
            txtValue.TextChanged += new EventHandler(txtValue_TextChanged);
            txtValue.KeyPress += new KeyPressEventHandler(txtValue_KeyPress);
            txtValue.KeyUp += new KeyEventHandler(txtValue_KeyUp);
            txtValue.Validating += new System.ComponentModel.CancelEventHandler(txtValue_Validating);

            btnUp.MouseDown+=new MouseEventHandler(btnUp_MouseDown);
            btnUp.MouseUp+=new MouseEventHandler(btnUp_MouseUp);

            btnDown.MouseDown+=new MouseEventHandler(btnDown_MouseDown);
            btnDown.MouseUp+=new MouseEventHandler(btnDown_MouseUp);
		}

        /// <summary>
        /// Keeps the preview box the same size, position, colour, alignment, border and docking as
        /// txtValue, both now and on each later change. It then places the preview box in the same
        /// cell of pnlTextBox, so that swapping Visible between the two boxes looks like a single
        /// box.
        /// </summary>
        private void InitializeTxtSpinPendingIncrement()
        {
            // Inexplicably, the TableLayoutPanel fields are not
            // available in the designer, so work around this.
            txtValue.SizeChanged += (a, b) => txtSpinPendingIncrement.Size = txtValue.Size;
            txtSpinPendingIncrement.Size = txtValue.Size;

            txtValue.LocationChanged += (a, b) => txtSpinPendingIncrement.Location = txtValue.Location;
            txtSpinPendingIncrement.Location = txtValue.Location;

            txtValue.BackColorChanged += (a, b) => txtSpinPendingIncrement.BackColor = txtValue.BackColor;
            txtSpinPendingIncrement.BackColor = txtValue.BackColor;

            txtValue.TextAlignChanged += (a, b) => txtSpinPendingIncrement.TextAlign = txtValue.TextAlign;
            txtSpinPendingIncrement.TextAlign = txtValue.TextAlign;

            txtValue.BorderStyleChanged += (a, b) => txtSpinPendingIncrement.BorderStyle = txtValue.BorderStyle;
            txtSpinPendingIncrement.BorderStyle = txtValue.BorderStyle;

            txtValue.DockChanged += (a, b) => txtSpinPendingIncrement.Dock = txtValue.Dock;
            txtSpinPendingIncrement.Dock = txtValue.Dock;

            txtSpinPendingIncrement.Visible = SpinPendingIncrement != 0;
            pnlTextBox.Controls.Add(
                txtSpinPendingIncrement,
                pnlTextBox.GetColumn(txtValue),
                pnlTextBox.GetRow(txtValue));
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether this control responds to getting focus
        ///  from the keyboard or mouse.
        /// </summary>
        [
        System.ComponentModel.DefaultValue(false)
        ]
        public override bool ReadOnly
        {
            get
            {
                // The control is read-only if either the user or the access mode asks for it.
                return mUserReadOnly || mPropReadOnly;
            }
            set
            {
                mUserReadOnly = value;

                // Setting txtValue.ReadOnly raises ReadOnlyChanged, which refreshes the colours
                // and spinners through txtValue_ReadOnlyChanged.
                txtValue.ReadOnly = mUserReadOnly || mPropReadOnly;
            }
        }

        /// <summary>
        /// HideSpinnersAlways wins; otherwise the spinners are hidden only when the text box is
        /// read-only and HideSpinnersWhenReadOnly is set.
        /// </summary>
        private void SetSpinnersVisibility()
        {
            bool newVisibility = true;
            if (mHideSpinnersAlways)
            {
                newVisibility = false;
            }
            else if (txtValue.ReadOnly && mHideSpinnersWhenReadOnly)
            {
                newVisibility = false;
            }
            pnlUpDown.Visible = newVisibility;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to hide the spinner buttons when this control is read-only.
        /// </summary>
        [
        System.ComponentModel.DefaultValue(false)
        ]
        public bool HideSpinnersWhenReadOnly
        {
            get { return mHideSpinnersWhenReadOnly; }
            set
            {
                if (value != mHideSpinnersWhenReadOnly)
                {
                    mHideSpinnersWhenReadOnly = value;
                    SetSpinnersVisibility();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to hide the spinner buttons.
        /// </summary>
        [
        System.ComponentModel.DefaultValue(false)
        ]
        public bool HideSpinnersAlways
        {
            get { return mHideSpinnersAlways; }
            set
            {
                if (value != mHideSpinnersAlways)
                {
                    mHideSpinnersAlways = value;
                    SetSpinnersVisibility();
                }
            }
        }

        /// <summary>
        /// Gets or sets the amount to increment or decrement on each button click.
        /// </summary>
        [
        System.ComponentModel.DefaultValue(1.0)
        ]
        public virtual double Increment
        {
            get
            {
                return mIncrement;
            }
            set
            {
                // Used together with ValueScale; with IncrementModeStrict off, a value of zero or
                // less makes RoundToMultipleOfIncrement throw when spinning.
                mIncrement = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Increment is applied exactly, without rounding to a multiple of Increment, when spinning.
        /// </summary>
        [
        System.ComponentModel.DefaultValue(false)
        ]
        public virtual bool IncrementModeStrict
        {
            get
            {
                return mIncrementModeStrict;
            }
            set
            {
                mIncrementModeStrict = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum value allowed for this control.  This value has no effect when
        /// Value is set programmatically.
        /// </summary>
        [
        System.ComponentModel.DefaultValue(double.MinValue)
        ]
        public double Minimum
        {
            set
            {
                // Stored unscaled; ComputeMinValue multiplies it by ValueScale. If the current
                // value now falls below the effective minimum, it is pushed up to that minimum.
                mUserMinValue = value;
                if (mValue < ComputeMinValue())
                {
                    OnDisplayedValueChanged(ComputeMinValue());
                }
            }
            get
            {
                // Passes false, so the scaled bound is reported without the exclusive epsilon
                // step; if the property-type bound is tighter, that bound is returned instead.
                return ComputeMinValue(false);
            }

        }

        /// <summary>
        /// When false, the user minimum itself is outside the range; ComputeMinValue then moves the
        /// lower bound up by one EpsilonOf step.
        /// </summary>
        [
        System.ComponentModel.DefaultValue(true)
        ]
        public bool MinimumInclusive
        {
            set
            {
                mUserMinInclusive = value;
                if (mValue < ComputeMinValue())
                {
                    OnDisplayedValueChanged(ComputeMinValue());
                }
            }
            get
            {
                return mUserMinInclusive;
            }

        }

        /// <summary>
        /// Gets or sets the maximum value allowed for this control.
        ///  This value has no effect when the Value property is set programmatically.
        /// </summary>
        [
        System.ComponentModel.DefaultValue(double.MaxValue)
        ]
        public double Maximum
        {
            set
            {
                // Stored unscaled, like Minimum. A current value above the new effective maximum
                // is pulled down to it.
                mUserMaxValue = value;
                if (mValue > ComputeMaxValue())
                {
                    OnDisplayedValueChanged(ComputeMaxValue());
                }
            }
            get
            {
                return ComputeMaxValue(false);
            }
        }

        /// <summary>
        /// When false, the user maximum itself is outside the range; ComputeMaxValue then moves the
        /// upper bound down by one EpsilonOf step.
        /// </summary>
        [
        System.ComponentModel.DefaultValue(true)
        ]
        public bool MaximumInclusive
        {
            set
            {
                mUserMaxInclusive = value;
                if (mValue > ComputeMaxValue())
                {
                    OnDisplayedValueChanged(ComputeMaxValue());
                }
            }
            get
            {
                return mUserMaxInclusive;
            }
        }


        /// <summary>
        /// Gets or sets the alignment of the text in the control.
        /// </summary>
        [
        System.ComponentModel.DefaultValue(HorizontalAlignment.Right)
        ]
        public HorizontalAlignment TextAlign
        {
            get
            {
                return txtValue.TextAlign;
            }
            set
            {
                txtValue.TextAlign = value;
            }
        }
        #endregion

        #region CogNumericControlBase Implementation

        #region IO
        protected override string GetDisplayedString()
        {
            return txtValue.Text;
        }

        protected override void SetDisplayedString(string displayedString)
        {
            txtValue.Text = displayedString;
            // Re-derives mValue through ComputeDisplayedValue, so the spin steps and bound checks
            // use this value rather than the one passed in.
            mValue = ComputeDisplayedValue();
        }
        #endregion

        #region Enable/ReadOnly Control
        /// <summary>
        /// Applies the access mode by setting mPropDisabled and mPropReadOnly, and combines them
        /// with the user's settings. Every Enabled change here happens while
        /// mPropUpdatingDisabledState is in use, so that OnEnabledChanged does not treat it as a
        /// user choice.
        /// </summary>
        protected override void SetAccessMode(CogAccessModeConstants state)
        {
            switch (state)
            {
                case CogAccessModeConstants.DisabledAndReadOnly:

                    using (mPropUpdatingDisabledState.StartUsing())
                    {
                        mPropDisabled = true;
                        Enabled = false;
                    }

                    mPropReadOnly = true;

                    txtValue.ReadOnly = true;

                    break;

                case CogAccessModeConstants.Disabled:

                    using (mPropUpdatingDisabledState.StartUsing())
                    {
                        mPropDisabled = true;
                        Enabled = false;
                    }

                    // Without a property request, the text box falls back to the user's own
                    // ReadOnly setting.
                    mPropReadOnly = false; //UserReadOnly always gets its way
                    txtValue.ReadOnly = mUserReadOnly;

                    break;

                case CogAccessModeConstants.ReadOnly:

                    mPropReadOnly = true;

                    txtValue.ReadOnly = true;

                    using (mPropUpdatingDisabledState.StartUsing())
                    {
                        mPropDisabled = false;
                        // When the access mode no longer disables the control, Enabled returns to
                        // whatever the user last assigned.
                        Enabled = !mUserDisabled;
                    }

                    break;

                default: //CogAccessModeConstants.ReadWrite

                    mPropReadOnly = false; //UserReadOnly always gets its way
                    txtValue.ReadOnly = mUserReadOnly;

                    using (mPropUpdatingDisabledState.StartUsing())
                    {
                        mPropDisabled = false;
                        Enabled = !mUserDisabled;
                    }

                    break;
            }
        }
        #endregion

        #region parameter validation

        /// <summary>
        /// Reads the bound property type's public static MinValue and MaxValue fields through
        /// reflection. For an Int32 property, for example, these become -2147483648.0 and
        /// 2147483647.0. A null descriptor, or a type without these fields, leaves the matching
        /// side unbounded.
        /// </summary>
        protected override void SetValidationParameters(System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            if (propertyDescriptor == null)
            {
                mPropMinValue = double.MinValue;
                mPropMaxValue = double.MaxValue;
            }
            else
            {
                // read only?
                bool bReadOnly = propertyDescriptor.IsReadOnly;

                Type cogParamType = propertyDescriptor.PropertyType;

                // mPropMinValue
                FieldInfo fieldInfo = cogParamType.GetField("MinValue", BindingFlags.Public|BindingFlags.Static);
                if (fieldInfo != null)
                {
                    object mminValue = fieldInfo.GetValue(null);
                    // Convert.ChangeType turns the field value, for example an int or a float,
                    // into a double before it is unboxed.
                    mPropMinValue = (double)(Convert.ChangeType(mminValue, typeof(double)));
                }
                else
                {
                    mPropMinValue = double.MinValue;
                }

                // mPropMaxValue
                fieldInfo = cogParamType.GetField("MaxValue", BindingFlags.Public|BindingFlags.Static);
                if (fieldInfo != null)
                {
                    object mmaxValue = fieldInfo.GetValue(null);
                    mPropMaxValue = (double)(Convert.ChangeType(mmaxValue, typeof(double)));
                }
                else
                {
                    mPropMaxValue = double.MaxValue;
                }
            }
        }
        #endregion

        /// <summary>
        /// called by PropertyControlHelper.MasterSubject_Changed() before setting the
        /// current parameter value and then verifying that the resulting value did not change.
        /// </summary>
        protected override void ResetToInitialState()
        {
            // Resets to 0 when the effective range contains 0, and to the minimum otherwise; a
            // range of [5, 10] gives 5.
            if ((ComputeMinValue() <= 0) && (ComputeMaxValue() >= 0))
            {
                Value = 0;
            }
            else
            {
                Value = ComputeMinValue();
            }

            txtValue.ResetBackColor();
        }

        /// <summary>
        /// Tells user changes to Enabled apart from ones driven by the access mode. When the access
        /// mode disables the control and the user assigns true, Enabled is forced back to false and
        /// the base notification is skipped.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            if (mFixingDisabledState.InUse)
                return;

            if (!mPropUpdatingDisabledState.InUse)
            {
                // GetAssignedEnabledSetting reads the control's own Enabled flag, not the value
                // combined with the parent's state.
                mUserDisabled = !GetAssignedEnabledSetting();

                if (mPropDisabled && GetAssignedEnabledSetting())
                {
                    // The nested Enabled = false call re-enters this method, and the
                    // mFixingDisabledState check at the top makes it return at once.
                    using (mFixingDisabledState.StartUsing())
                    {
                        this.Enabled = false;
                    }

                    return;
                }
            }

            RefreshBackColor();

            base.OnEnabledChanged(e);
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Colours the text box by outcome: a queued user change gets the queued colour, and any
        /// other change resets the colour. Clearing Modified then stops later validation from
        /// parsing the same text again.
        /// </summary>
        protected override void OnValueChanged(bool changedByUser, CogValueChangedEventArgs e)
        {
            base.OnValueChanged(changedByUser, e);

            if (changedByUser)
            {
                if (e.Queued)
                {
                    txtValue.BackColor = CogToolPropertyProvider.UserChangeQueuedBackColor;
                }
                else
                {
                    txtValue.ResetBackColor();
                }
            }
            else
            {
                txtValue.ResetBackColor();
            }

            txtValue.Modified = false;
        }

        const int c_Height = 20;
        /// <summary>
        /// The height is always 20 pixels, whatever height the caller requests; the position and
        /// width pass through unchanged.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, c_Height,specified);
        }

        /// <summary>
        /// Takes one step up at once and then starts the repeat timer with a 500 ms first delay.
        /// Any earlier spin is committed first, so the step starts from the committed mValue.
        /// </summary>
        protected virtual void BeginSpinUp()
        {
            StopAutoSpinning();

            // With rounding on, a value between grid points moves only to the next multiple: with
            // Increment 1, 7.6 rounds to 8 and becomes 8. A value of 7.3 rounds down to 7, which
            // is not above it, so 7.3 + 1 = 8.3 is rounded to 8 instead.
            double roundedStartingPoint = ApplyRoundingIfRequired(mValue, mIncrement * mValueScale);
            double increasedValue;
            // If the rounded point differs from the value only beyond the displayed precision, the
            // value counts as already on the grid, and a full increment is taken.
            if (roundedStartingPoint <= mValue || ComputeDisplayedStringFromDisplayedValue(roundedStartingPoint) == ComputeDisplayedStringFromDisplayedValue(mValue))
            {
                increasedValue = ClampValue(ApplyRoundingIfRequired(mValue + mIncrement * mValueScale, mIncrement * mValueScale));
            }
            else
            {
                increasedValue = ClampValue(roundedStartingPoint);
            }

            if (!IsEqual(increasedValue, mValue))
            {
                txtValue.Modified = true;
                OnDisplayedValueChanged(increasedValue);
            }

            // No repeat is needed once the value has reached the maximum.
            if (!IsEqual(mValue, ComputeMaxValue()))
            {
                mSpinningUp = true;
                tmrSpinner.Interval = 500;
                tmrSpinner.Enabled = true;
            }
        }

        /// <summary>
        /// Snaps the value to the increment grid unless IncrementModeStrict is set, in which case
        /// the value is returned unchanged.
        /// </summary>
        private double ApplyRoundingIfRequired(double baseValue, double increment)
        {
            if (mIncrementModeStrict)
            {
                return baseValue;
            }
            else
            {
                return RoundToMultipleOfIncrement(baseValue, increment);
            }
        }

        /// <summary>
        /// Rounds to the nearest multiple of the increment, with halves rounded away from zero.
        /// Because C# % keeps the sign of the dividend, 7.3 % 2 is about 1.3, which gives 8, and
        /// -7.3 % 2 is about -1.3, which gives -8. An increment of 0 or less throws
        /// NotSupportedException.
        /// </summary>
        private static double RoundToMultipleOfIncrement(double baseValue, double increment)
        {
            if (increment <= 0)
            {
                throw new NotSupportedException();
            }

            double remainder = baseValue % increment;
            if (Math.Abs(remainder) < increment / 2)
            {
                return (baseValue - remainder);
            }
            else
            {
                if (remainder >= 0)
                {
                    return (baseValue - remainder) + increment;
                }
                else
                {
                    return (baseValue - remainder) - increment;
                }
            }
        }

        protected virtual void EndSpinUp()
        {
            StopAutoSpinning();
        }

        /// <summary>
        /// Mirrors BeginSpinUp, moving toward the minimum. With Increment 1, 7.3 rounds to 7 and
        /// becomes 7, while 7.6 rounds up to 8, so 6.6 is used and rounded to 7.
        /// </summary>
        protected virtual void BeginSpinDown()
        {
            StopAutoSpinning();

            double roundedStartingPoint = ApplyRoundingIfRequired(mValue, mIncrement * mValueScale);
            double decreasedValue;
            if (roundedStartingPoint >= mValue || ComputeDisplayedStringFromDisplayedValue(roundedStartingPoint) == ComputeDisplayedStringFromDisplayedValue(mValue))
            {
                decreasedValue = ClampValue(ApplyRoundingIfRequired(mValue - mIncrement * mValueScale, mIncrement * mValueScale));
            }
            else
            {
                decreasedValue = ClampValue(roundedStartingPoint);
            }

            if (!IsEqual(decreasedValue, mValue))
            {
                txtValue.Modified = true;
                OnDisplayedValueChanged(decreasedValue);
            }

            // The repeat timer starts only if the value is not already at the effective minimum.
            if (!IsEqual(mValue, ComputeMinValue()))
            {
                mSpinningDown = true;
                tmrSpinner.Interval = 500;
                tmrSpinner.Enabled = true;
            }
        }

        protected virtual void EndSpinDown()
        {
            StopAutoSpinning();
        }

        /// <summary>
        /// Scales Increment and the user Minimum and Maximum in every computation, but not the
        /// property-type bounds. With a scale of 0.001, an Increment of 1 steps by 0.001, and a
        /// Maximum of 5 caps the value at 0.005.
        /// </summary>
        [
        System.ComponentModel.DefaultValue(1.0),
        System.ComponentModel.Browsable(false),
        System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)
        ]
        internal double ValueScale
        {
            set
            {
                mValueScale = value;
            }
            get
            {
                return mValueScale;
            }
        }

        #endregion

        #region UI event handlers

        private void txtValue_ReadOnlyChanged(object sender, EventArgs e)
        {
            RefreshReadOnly();
            OnReadOnlyChanged();
        }

        private void txtValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Tells listeners the control was touched before any parsing takes place.
            if (mControlTouchedEventHandler != null)
                mControlTouchedEventHandler(this, e);

            if (txtValue.Modified)
            {
                double val;
                // Only finite values are committed, after clamping; with a range of [0, 10],
                // typing 15 commits 10.
                if (double.TryParse(txtValue.Text, out val) &&
                    !double.IsInfinity(val) &&
                    !double.IsNaN(val))
                {
                    OnDisplayedValueChanged(ClampValue(val));
                }
                else
                {
                    // Text that cannot be used is replaced by the current value, and
                    // OnValueChanged(false, ...) clears the error colour and Modified.
                    OnRefreshDisplayedValue();
                    OnValueChanged(false, new CogValueChangedEventArgs());
                }
            }
        }

        private void txtValue_ModifiedChanged(object sender, EventArgs e)
        {
            if (txtValue.Modified)
            {
                // While the text is being edited, the colour shows whether it parses and lies
                // within the bounds; nothing is committed until validation.
                txtValue.BackColor = IsTextBoxValueValid() ?
                    CogToolPropertyProvider.UserChangeNotWrittenBackColor :
                    CogToolPropertyProvider.ErrorBackColor;
            }
        }

        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            // Don't perterb the display from user edits, wait for focus loss or ENTER to validate
            if (txtValue.Modified)
            {
                txtValue.BackColor = IsTextBoxValueValid() ?
                    CogToolPropertyProvider.UserChangeNotWrittenBackColor :
                    CogToolPropertyProvider.ErrorBackColor;
            }
        }

        /// <summary>
        /// Marks the carriage-return character as handled, so the text box does not process Enter;
        /// the commit happens in txtValue_KeyUp.
        /// </summary>
        private void txtValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            #pragma warning disable CR1065

            char keyChar = e.KeyChar;
            int keyCode = keyChar;
            switch(keyCode)
            {
                case (int)'\r':
                {
                    e.Handled = true;
                    break;
                }
                default:
                    break;
            }

            #pragma warning restore CR1065
        }

        private void txtValue_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (mControlTouchedEventHandler != null)
                    mControlTouchedEventHandler(this, e);

                if (txtValue.Modified)
                {
                    // Validate(false) validates without regard to the AutoValidate setting, which
                    // runs txtValue_Validating and commits the edited text.
                    Validate(false);
                }
            }
        }

        private void txtValue_BackColorChanged(object sender, EventArgs e)
        {
            RefreshBackColor();
        }



        private void btnUp_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts or ends a spin; other buttons are ignored.
            if ((e.Button & System.Windows.Forms.MouseButtons.Left) != 0)
            {
                BeginSpinUp();
            }
        }

        private void btnUp_MouseUp(object sender, MouseEventArgs e)
        {
            if ((e.Button & System.Windows.Forms.MouseButtons.Left) != 0)
            {
                EndSpinUp();
            }
        }

        private void btnDown_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button & System.Windows.Forms.MouseButtons.Left) != 0)
            {
                BeginSpinDown();
            }
        }

        private void btnDown_MouseUp(object sender, MouseEventArgs e)
        {
            if ((e.Button & System.Windows.Forms.MouseButtons.Left) != 0)
            {
                EndSpinDown();
            }
        }

        /// <summary>
        /// Each tick extends the pending increment by one step and does not commit it, and it
        /// updates the preview box through SpinPendingIncrement. The spin stops when the clamped
        /// preview reaches the bound or the button loses capture, and StopAutoSpinning then commits
        /// the total.
        /// </summary>
        private void tmrSpinner_Tick(object sender, EventArgs e)
        {
            if (mSpinningUp)
            {
                // The pending amount stays relative to the unchanged mValue. From 7 with Increment
                // 1 it becomes 1, then 2, and so on; from 7.3 with rounding it becomes 8 - 7.3 =
                // 0.7, then 1.7.
                SpinPendingIncrement = ApplyRoundingIfRequired(mValue + SpinPendingIncrement + mIncrement * mValueScale, mIncrement * mValueScale) - mValue;
            }
            else if (mSpinningDown)
            {
                SpinPendingIncrement = ApplyRoundingIfRequired(mValue + SpinPendingIncrement - mIncrement * mValueScale, mIncrement * mValueScale) - mValue;
            }
            else
            {
                return;
            }

            double clampedValue = ClampValue(mValue + SpinPendingIncrement);

            if (mSpinningUp && IsEqual(clampedValue, ComputeMaxValue()))
            {
                mSpinningUp = false;
            }
            else if (mSpinningDown && IsEqual(clampedValue, ComputeMinValue()))
            {
                mSpinningDown = false;
            }

            // Losing capture means the mouse was released, even if the MouseUp event never reached
            // the button, so the spin ends.
            if (mSpinningUp && !btnUp.Capture)
            {
                mSpinningUp = false;
            }

            if (mSpinningDown && !btnDown.Capture)
            {
                mSpinningDown = false;
            }

            if (mSpinningUp == false && mSpinningDown == false)
            {
                StopAutoSpinning();
            }

            // Each tick shortens the interval to 75%, truncated, with a floor of 10 ms: 500, 375,
            // 281, 210, 157, 117, 87, 65, 48, 36, 27, 20, 15, 11, then 10.
            if (tmrSpinner.Interval > 10)
            {
                int newInterval = (int)(tmrSpinner.Interval * 0.75);
                tmrSpinner.Interval = newInterval >= 10 ? newInterval : 10;
            }
        }

        /// <summary>
        /// A nonzero value shows the clamped preview in txtSpinPendingIncrement and hides txtValue;
        /// zero swaps the two back. Either way, mValue itself is left unchanged.
        /// </summary>
        private double SpinPendingIncrement
        {
            get { return mSpinPendingIncrement; }
            set
            {
                mSpinPendingIncrement = value;

                if (mSpinPendingIncrement != 0)
                {
                    txtSpinPendingIncrement.Text = ComputeDisplayedStringFromDisplayedValue(ClampValue(mValue + mSpinPendingIncrement));
                    txtSpinPendingIncrement.Visible = true;
                    txtValue.Visible = false;
                }
                else
                {
                    txtValue.Visible = true;
                    txtSpinPendingIncrement.Visible = false;
                }
            }
        }

        /// <summary>
        /// Commits any pending increment first, then clears both spin flags and resets the timer to
        /// its 500 ms first delay.
        /// </summary>
        private void StopAutoSpinning()
        {
            ApplyPendingIncrement();

            mSpinningUp = false;
            mSpinningDown = false;
            tmrSpinner.Enabled = false;
            tmrSpinner.Interval = 500;
        }

        /// <summary>
        /// Valid means the text parses and lies between the effective bounds; values within IsEqual
        /// of a bound also count as inside.
        /// </summary>
        private bool IsTextBoxValueValid()
        {
            double val;
            return
                double.TryParse(txtValue.Text, out val) &&
                ((val > ComputeMinValue() || IsEqual(val, ComputeMinValue())) &&
                 (val < ComputeMaxValue() || IsEqual(val, ComputeMaxValue())));
        }

        private void ApplyPendingIncrement()
        {
            if (!IsEqual(SpinPendingIncrement, 0))
            {
                // Rounds again and clamps, so the committed value is on the grid and in range even
                // if the preview was not.
                double clampedValue = ClampValue(ApplyRoundingIfRequired(mValue + SpinPendingIncrement, mIncrement * mValueScale));

                if (!IsEqual(clampedValue, mValue))
                {
                    txtValue.Modified = true;
                    OnDisplayedValueChanged(clampedValue);
                }
                // Resetting to zero brings txtValue back into view through the
                // SpinPendingIncrement setter.
                SpinPendingIncrement = 0;
            }
        }
        #endregion

        #region Helper methods

        private void RefreshReadOnly()
        {
            RefreshBackColor();
            // A read-only text box disables the spin buttons as well, and may hide them.
            pnlUpDown.Enabled = (txtValue.ReadOnly == false);
            SetSpinnersVisibility();
        }

        private Color ComputeBackColor()
        {
            // A disabled text box uses the default colour instead of its own back colour.
            return txtValue.Enabled ? txtValue.BackColor : CogToolPropertyProvider.DefaultBackColor;
        }

        private void RefreshBackColor()
        {
            // An editable box keeps its current colour, which may be the pending or error colour;
            // only a disabled or read-only box is reset.
            if (txtValue.Enabled && !txtValue.ReadOnly)
            {
                // Do not reset the color when Modified = true.  The error color will be restored if needed.
            }
            else
            {
                txtValue.ResetBackColor();
            }

            // Update the back color for control
            pnlBackground.BackColor = ComputeBackColor();
        }

        private double ComputeMinValue()
        {
            return ComputeMinValue(true);
        }
        /// <summary>
        /// Returns whichever is larger, the property-type minimum or the scaled user minimum. The
        /// epsilon step applies only when the user bound wins, it is exclusive and factorInclusive
        /// is true; for example, a user minimum of 0, exclusive, gives 0 + EpsilonOf(0).
        /// </summary>
        private double ComputeMinValue(bool factorInclusive)
        {
            bool pickPropValue = mPropMinValue > mUserMinValue * mValueScale;
            if (pickPropValue)
            {
                return mPropMinValue;
            }
            else
            {
                double epsilon;
                double returnValue = mUserMinValue * mValueScale;
                if (mUserMinInclusive || factorInclusive==false)
                {
                    return returnValue;
                }
                else
                {
                    epsilon = CogNumericControlBase.EpsilonOf(returnValue);
                    return returnValue + epsilon;
                }
            }
        }

        private double ComputeMaxValue()
        {
            return ComputeMaxValue(true);
        }

        /// <summary>
        /// Returns whichever is smaller, the property-type maximum or the scaled user maximum; an
        /// exclusive user bound is moved down by EpsilonOf when factorInclusive is true.
        /// </summary>
        private double ComputeMaxValue(bool factorInclusive)
        {
            bool pickPropValue = mPropMaxValue < mUserMaxValue * mValueScale;
            if (pickPropValue)
            {
                return mPropMaxValue;
            }
            else
            {
                double epsilon;
                double returnValue = mUserMaxValue * mValueScale;
                if (mUserMaxInclusive || factorInclusive==false)
                {
                    return returnValue;
                }
                else
                {
                    epsilon = CogNumericControlBase.EpsilonOf(returnValue);
                    return returnValue - epsilon;
                }
            }
        }

        /// <summary>
        /// Checks the minimum first, so if the bounds cross, the maximum is returned for values
        /// above it.
        /// </summary>
        private double ClampValue(double value)
        {
            if (value < ComputeMinValue())
                return ComputeMinValue();
            if (value > ComputeMaxValue())
                return ComputeMaxValue();
            return value;
        }

        /// <summary>
        /// Reads the Enabled value assigned to this control itself, through the non-public
        /// Control.GetState method, because the Enabled property also reflects the parent. If the
        /// method cannot be found, it throws ApplicationException.
        /// </summary>
        private bool GetAssignedEnabledSetting()
        {
            System.Reflection.MethodInfo method = typeof(Control).GetMethod("GetState", BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
            if (method == null)
                throw new System.ApplicationException("This version of the .NET Framework has removed the Control.GetState() method.  A new mechanism for finding the user-specified Enabled setting of the CogNumericUpDown must be implemented.");
            return ((bool)method.Invoke(this, new object[]{4}));  //4 == superclass's ENABLED constant as defined in Control class of framework .NET
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components container owns tmrSpinner, so disposing the container also disposes
            // the timer.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            tmrSpinner = new Timer(this.components);
            pnlBackground = new BorderedPanel();
            pnlTextBox = new TableLayoutPanel();
            txtValue = new TextBox();
            pnlUpDown = new TableLayoutPanel();
            btnDown = new SpinDownButton();
            btnUp = new SpinUpButton();
            pnlBackground.SuspendLayout();
            pnlTextBox.SuspendLayout();
            pnlUpDown.SuspendLayout();
            SuspendLayout();
            //
            // tmrSpinner
            //
            tmrSpinner.Interval = 500;
            tmrSpinner.Tick += new EventHandler(this.tmrSpinner_Tick);
            //
            // pnlBackground
            //
            pnlBackground.Controls.Add(pnlTextBox);
            pnlBackground.Controls.Add(pnlUpDown);
            pnlBackground.Dock = DockStyle.Fill;
            pnlBackground.Location = new Point(0, 0);
            pnlBackground.Name = "pnlBackground";
            pnlBackground.Padding = new Padding(1);
            pnlBackground.Size = new Size(85, 22);
            pnlBackground.TabIndex = 10;
            //
            // pnlTextBox
            //
            pnlTextBox.ColumnCount = 1;
            pnlTextBox.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0f));
            pnlTextBox.Controls.Add(txtValue, 0, 1);
            pnlTextBox.Dock = DockStyle.Fill;
            pnlTextBox.Location = new Point(1, 1);
            pnlTextBox.Name = "pnlTextBox";
            pnlTextBox.RowCount = 3;
            pnlTextBox.RowStyles.Add(new RowStyle(SizeType.Percent, 50.0f));
            pnlTextBox.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            pnlTextBox.RowStyles.Add(new RowStyle(SizeType.Percent, 50.0f));
            pnlTextBox.Size = new Size(67, 20);
            pnlTextBox.TabIndex = 13;
            //
            // txtValue
            //
            txtValue.BorderStyle = BorderStyle.None;
            txtValue.Dock = DockStyle.Fill;
            txtValue.Location = new Point(3, 3);
            txtValue.Name = "txtValue";
            txtValue.Size = new Size(61, 13);
            txtValue.TabIndex = 13;
            txtValue.TextAlign = HorizontalAlignment.Right;
            //
            // pnlUpDown
            //
            pnlUpDown.ColumnCount = 1;
            pnlUpDown.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0f));
            pnlUpDown.Controls.Add(btnDown, 0, 1);
            pnlUpDown.Controls.Add(btnUp, 0, 0);
            pnlUpDown.Dock = DockStyle.Right;
            pnlUpDown.Location = new Point(68, 1);
            pnlUpDown.Name = "pnlUpDown";
            pnlUpDown.RowCount = 2;
            pnlUpDown.RowStyles.Add(new RowStyle(SizeType.Percent, 50.0f));
            pnlUpDown.RowStyles.Add(new RowStyle(SizeType.Percent, 50.0f));
            pnlUpDown.Size = new Size(16, 20);
            pnlUpDown.TabIndex = 11;
            //
            // btnDown
            //
            btnDown.Dock = DockStyle.Fill;
            btnDown.Location = new Point(0, 10);
            btnDown.Margin = new Padding(0);
            btnDown.Name = "btnDown";
            btnDown.Size = new Size(16, 10);
            btnDown.TabIndex = 10;
            btnDown.TabStop = false;
            //
            // btnUp
            //
            btnUp.Dock = DockStyle.Fill;
            btnUp.Location = new Point(0, 0);
            btnUp.Margin = new Padding(0);
            btnUp.Name = "btnUp";
            btnUp.Size = new Size(16, 10);
            btnUp.TabIndex = 9;
            btnUp.TabStop = false;
            //
            // CogNumericUpDown
            //
            AutoScaleDimensions = new SizeF(6.0f, 13.0f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlBackground);
            Name = "CogNumericUpDown";
            Size = new Size(85, 22);
            pnlBackground.ResumeLayout(false);
            pnlTextBox.ResumeLayout(false);
            pnlTextBox.PerformLayout();
            pnlUpDown.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        #endregion

        /// <summary>
        /// Owns the designer-created components; in this control, that is the spin timer.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Drives repeat spinning; its Tick is handled by tmrSpinner_Tick.
        /// </summary>
        private Timer tmrSpinner;
        private TableLayoutPanel pnlUpDown;
        /// <summary>
        /// Lower half of pnlUpDown; its left-button MouseDown and MouseUp drive BeginSpinDown and
        /// EndSpinDown.
        /// </summary>
        private Implementation.CogNumericUpDown.SpinDownButton btnDown;
        private Implementation.CogNumericUpDown.SpinUpButton btnUp;
        private TableLayoutPanel pnlTextBox;
        /// <summary>
        /// Holds the committed or edited text, and is overlaid by txtSpinPendingIncrement during a
        /// spin.
        /// </summary>
        private TextBox txtValue;
        /// <summary>
        /// Outer bordered panel whose back colour follows txtValue through RefreshBackColor.
        /// </summary>
        private CogNumericUpDown.BorderedPanel pnlBackground;

    }
}
