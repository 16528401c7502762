/*
 * A numeric entry box with its own spin buttons: a text box shows the number, and a cached double,
 * _mValue, is recomputed from that text each time the base class stores a new string. Typed text
 * is checked on every edit to color the box. It is parsed, clamped and passed to
 * OnDisplayedValueChanged when the box validates or Enter is released. Pressing a spin button
 * commits one step at once and starts a timer. Each tick only grows a pending increment, shown in
 * an overlay text box, and that increment is committed once, when spinning stops. The effective
 * range merges the user's Minimum and Maximum, scaled by ValueScale, with limits read from the
 * bound property's type, and ClampValue applies it to every value the control produces. Enabled
 * and read-only state are each split into a user part and an access-mode part, so either one can
 * disable or lock the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MivaNix.Meta;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Implementation
{
    /// <summary>This control is a more featureful implementation of System.Windows.Forms.NumericUpDown</summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(ResourceFinder), "Cognex.VisionProUI.Controls.Bitmaps.NumericUpDown.bmp")]
    public class NumericUpDown : NumericUpDownBase
    {
        private IContainer components;
        /// <summary>
        /// Drives auto-repeat while a spin button is held; BeginSpinUp and BeginSpinDown start it
        /// at 500 ms, and StopAutoSpinning disables it and resets it to 500 ms.
        /// </summary>
        private Timer tmrSpinner;
        private TableLayoutPanel pnlUpDown;
        private SpinDownButton btnDown;
        private SpinUpButton btnUp;
        private TableLayoutPanel pnlTextBox;

        /// <summary>
        /// When true, spinning adds the step to the current value as is; when false, results are
        /// snapped to the nearest multiple of Increment times ValueScale.
        /// </summary>
        private bool _mIncrementModeStrict;
        /// <summary>
        /// ReadOnly as set by the caller; it is kept apart from PropReadOnly so that clearing one
        /// leaves the other's lock in place.
        /// </summary>
        private bool _mUserReadOnly;
        /// <summary>
        /// ReadOnly demanded by SetAccessMode; every assignment to txtValue.ReadOnly in this class
        /// keeps it equal to this OR _mUserReadOnly.
        /// </summary>
        internal bool PropReadOnly;
        /// <summary>
        /// Numeric form of the text in txtValue, refreshed by SetDisplayedString; spinning and
        /// range checks read this instead of reparsing the text, and it never includes a pending
        /// spin increment.
        /// </summary>
        private double _mValue;
        /// <summary>
        /// Held while SetAccessMode changes Enabled, so OnEnabledChanged does not record that
        /// change as the user's choice.
        /// </summary>
        private InUseFlag _mPropUpdatingDisabledState = new InUseFlag();
        /// <summary>
        /// Held while OnEnabledChanged forces Enabled back to false; the nested OnEnabledChanged
        /// sees it and returns at once.
        /// </summary>
        private InUseFlag _mFixingDisabledState = new InUseFlag();
        /// <summary>
        /// Inverse of the Enabled value last assigned from outside; SetAccessMode restores Enabled
        /// = !_mUserDisabled once the access mode no longer disables.
        /// </summary>
        private bool _mUserDisabled;
        /// <summary>
        /// True while the access mode is Disabled or DisabledAndReadOnly; OnEnabledChanged reverts
        /// any outside attempt to enable the control during that time.
        /// </summary>
        private bool _mPropDisabled;
        private TextBox txtValue;
        /// <summary>
        /// Outer panel that paints the border and takes the text box's background color, so the
        /// area around the text and buttons matches it.
        /// </summary>
        private BorderedPanel pnlBackground;

        /// <summary>Constructs a new NumericUpDown.</summary>
        public NumericUpDown()
        {
            // The child controls must exist before anything below touches txtValue or the panels.
            InitializeComponent();

            // Matches the border drawn by BorderedPanel.OnPaint: a one-pixel themed rectangle, or
            // a two-pixel 3D frame without visual styles.
            if (Application.RenderWithVisualStyles)
            {
                pnlBackground.Padding = new Padding(1);
            }
            else
            {
                pnlBackground.Padding = new Padding(2);
            }

            // Fills txtValue with the starting value before TextChanged and ModifiedChanged are
            // hooked, so the first text does not run the color handlers.
            OnRefreshDisplayedValue();
            InitializeTxtSpinPendingIncrement();

            // The handler is attached first so that later changes keep the back color, button
            // enabling and spinner visibility in step; the direct call then applies the starting
            // state.
            txtValue.ReadOnlyChanged += txtValue_ReadOnlyChanged;
            RefreshReadOnly();

            // RefreshBackColor copies txtValue's color onto pnlBackground; calling it here sets
            // the starting color.
            txtValue.BackColorChanged += txtValue_BackColorChanged;
            RefreshBackColor();

            // The spin buttons are driven by MouseDown and MouseUp rather than Click, so holding a
            // button down can auto-repeat.
            txtValue.ModifiedChanged += txtValue_ModifiedChanged;
            txtValue.TextChanged += txtValue_TextChanged;
            txtValue.KeyPress += txtValue_KeyPress;
            txtValue.KeyUp += txtValue_KeyUp;
            txtValue.Validating += txtValue_Validating;
            btnUp.MouseDown += btnUp_MouseDown;
            btnUp.MouseUp += btnUp_MouseUp;
            btnDown.MouseDown += btnDown_MouseDown;
            btnDown.MouseUp += btnDown_MouseUp;
        }

        /// <summary>
        /// Multiplier applied to Increment and to the user Minimum and Maximum before they are
        /// compared with _mValue; with ValueScale 1000 and Increment 1, each spin step moves
        /// _mValue by 1000. PropMinValue and PropMaxValue are not scaled.
        /// </summary>
        [DefaultValue(1.0)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal double ValueScale { get; set; } = 1.0;

        /// <summary>
        /// Limits taken from the bound property's type by SetValidationParameters; they default to
        /// the full double range, so only the user limits apply.
        /// </summary>
        internal double PropMinValue = double.MinValue;
        internal double PropMaxValue = double.MaxValue;


        /// <summary>
        /// Step in user units; it is multiplied by ValueScale wherever it is applied.
        /// </summary>
        private double _mIncrement = 1.0;
        /// <summary>
        /// User limits are stored unscaled; ComputeMinValue and ComputeMaxValue scale them and
        /// merge them with the property limits.
        /// </summary>
        private double _mUserMinValue = double.MinValue;
        private double _mUserMaxValue = double.MaxValue;
        /// <summary>
        /// When false, the matching limit itself is excluded, and the compute methods move it
        /// inward by NumericControlBase.EpsilonOf of that limit.
        /// </summary>
        private bool _mUserMinInclusive = true;
        private bool _mUserMaxInclusive = true;

        #region TextBox Pending Increment State
        /// <summary>
        /// Offset from _mValue built up by timer ticks while a spin button is held; it is zero when
        /// no auto-repeat is pending.
        /// </summary>
        private double _mSpinPendingIncrement;

        private double SpinPendingIncrement
        {
            get => _mSpinPendingIncrement;
            set
            {
                // A nonzero value brings the overlay to the front, showing the clamped preview of
                // _mValue plus the offset, while txtValue and _mValue stay unchanged; setting zero
                // shows txtValue again.
                _mSpinPendingIncrement = value;
                if (_mSpinPendingIncrement != 0)
                {
                    _txtSpinPendingIncrement.Text =
                        ComputeDisplayedStringFromDisplayedValue(ClampValue(_mValue + _mSpinPendingIncrement));
                    _txtSpinPendingIncrement.Visible = true;
                    txtValue.Visible = false;
                }
                else
                {
                    txtValue.Visible = true;
                    _txtSpinPendingIncrement.Visible = false;
                }
            }
        }
        #endregion

        #region NumericUpDown Visibility
        /// <summary>
        /// Spinner visibility options; SetSpinnersVisibility combines them with txtValue.ReadOnly.
        /// </summary>
        private bool _mHideSpinnersWhenReadOnly;
        private bool _mHideSpinnersAlways;
        #endregion

        /// <summary>
        /// Overlay text box that shares txtValue's table cell and shows the spin preview, so the
        /// real text is not changed on each tick.
        /// </summary>
        private readonly TextBox _txtSpinPendingIncrement = new TextBox();

        /// <summary>
        /// Direction of the current auto-repeat; at most one is set, because each Begin method
        /// clears both through StopAutoSpinning first.
        /// </summary>
        private bool _mSpinningUp;
        private bool _mSpinningDown;

        /// <summary>
        /// Makes _txtSpinPendingIncrement mirror txtValue: each appearance property is copied now
        /// and copied again whenever txtValue raises the matching change event, so the overlay
        /// stays aligned when the layout or colors change.
        /// </summary>
        private void InitializeTxtSpinPendingIncrement()
        {
            txtValue.SizeChanged += (a, b) => _txtSpinPendingIncrement.Size = txtValue.Size;
            _txtSpinPendingIncrement.Size = txtValue.Size;

            txtValue.LocationChanged += (a, b) => _txtSpinPendingIncrement.Location = txtValue.Location;
            _txtSpinPendingIncrement.Location = txtValue.Location;

            txtValue.BackColorChanged += (a, b) => _txtSpinPendingIncrement.BackColor = txtValue.BackColor;
            _txtSpinPendingIncrement.BackColor = txtValue.BackColor;

            txtValue.TextAlignChanged += (a, b) => _txtSpinPendingIncrement.TextAlign = txtValue.TextAlign;
            _txtSpinPendingIncrement.TextAlign = txtValue.TextAlign;

            txtValue.BorderStyleChanged += (a, b) => _txtSpinPendingIncrement.BorderStyle = txtValue.BorderStyle;
            _txtSpinPendingIncrement.BorderStyle = txtValue.BorderStyle;

            txtValue.DockChanged += (a, b) => _txtSpinPendingIncrement.Dock = txtValue.Dock;
            _txtSpinPendingIncrement.Dock = txtValue.Dock;

            // SpinPendingIncrement is still zero here, so the overlay starts hidden.
            _txtSpinPendingIncrement.Visible = SpinPendingIncrement != 0;

            // Added to the same column and row as txtValue, so both occupy one cell and only the
            // visible one shows.
            pnlTextBox.Controls.Add(_txtSpinPendingIncrement, pnlTextBox.GetColumn(txtValue),
                pnlTextBox.GetRow(txtValue));
        }

        #region External Properties

        /// <summary>
        /// Indicates whether the NumericUpDown can accept and display external user input.
        /// </summary>
        [DefaultValue(false)]
        public override bool ReadOnly
        {
            get
            {
                // Reports the combined lock, so reading true does not mean the caller set
                // ReadOnly.
                return _mUserReadOnly || PropReadOnly;
            }
            set
            {
                _mUserReadOnly = value;
                // Writing txtValue.ReadOnly raises ReadOnlyChanged, whose handler refreshes the
                // colors and the spinners.
                txtValue.ReadOnly = _mUserReadOnly || PropReadOnly;
            }
        }

        /// <summary>
        /// Determines when the spinners are visible.  This property has no effect when
        /// <seealso cref="HideSpinnersAlways"/> is true.  If <seealso cref="ReadOnly"/>
        /// is true and HideSpinnersWhenReadOnly is false, then the spinners are still visible
        /// </summary>
        [DefaultValue(false)]
        public bool HideSpinnersWhenReadOnly
        {
            get
            {
                return _mHideSpinnersWhenReadOnly;
            }
            set
            {
                if (value != _mHideSpinnersWhenReadOnly)
                {
                    _mHideSpinnersWhenReadOnly = value;
                    SetSpinnersVisibility();
                }
            }
        }

        /// <summary>
        /// Determines when the spinners are visible.  If this property is true, then the
        /// numericupdown will never have visible spinners
        /// </summary>
        [DefaultValue(false)]
        public bool HideSpinnersAlways
        {
            get
            {
                return _mHideSpinnersAlways;
            }
            set
            {
                if (value != _mHideSpinnersAlways)
                {
                    _mHideSpinnersAlways = value;
                    SetSpinnersVisibility();
                }
            }
        }

        private void SetSpinnersVisibility()
        {
            // Spinners are hidden when HideSpinnersAlways is set, or when the text box is
            // read-only and HideSpinnersWhenReadOnly is set. Because this reads txtValue.ReadOnly,
            // a lock from the access mode counts too.
            bool visible = true;

            if (_mHideSpinnersAlways)
            {
                visible = false;
            }
            else if (txtValue.ReadOnly && _mHideSpinnersWhenReadOnly)
            {
                visible = false;
            }

            pnlUpDown.Visible = visible;
        }

        /// <summary>
        /// Indicates the quantity by which the spin buttons will change the NumericUpDown's value.
        /// </summary>
        [DefaultValue(1.0)]
        public virtual double Increment
        {
            get
            {
                return _mIncrement;
            }
            set
            {
                // No check is made here; with IncrementModeStrict false, a zero or negative
                // Increment makes RoundToMultipleOfIncrement throw on the first spin.
                _mIncrement = value;
            }
        }

        /// <summary>
        /// Indicates whether spinning keeps values which are not a multiple of the Increment
        /// instead of rounding them to a multiple of the Increment.
        /// </summary>
        [DefaultValue(false)]
        public virtual bool IncrementModeStrict
        {
            get
            {
                return _mIncrementModeStrict;
            }
            set
            {
                _mIncrementModeStrict = value;
            }
        }

        /// <summary>Denotes the minimum allowable value for the NumericUpDown's value.</summary>
        [DefaultValue(double.MinValue)]
        public double Minimum
        {
            // Returns the effective lower bound without the exclusive-limit nudge: the user value
            // times ValueScale, or PropMinValue if that is higher, so it can differ from the value
            // that was set.
            get => ComputeMinValue(false);
            set
            {
                _mUserMinValue = value;

                // Compares against the inclusive-adjusted bound; if the current value now falls
                // below it, the value is raised to the bound. Example: value 3, Minimum set to 5,
                // value becomes 5.
                if (_mValue < ComputeMinValue())
                {
                    OnDisplayedValueChanged(ComputeMinValue());
                }
            }
        }

        /// <summary>Indicates whether the Minimum is a valid value for the NumericUpDown.</summary>
        [DefaultValue(true)]
        public bool MinimumInclusive
        {
            get
            {
                return _mUserMinInclusive;
            }

            set
            {
                // Turning MinimumInclusive off moves the bound up by an epsilon, so a value
                // sitting exactly on Minimum is pushed just above it.
                _mUserMinInclusive = value;

                if (_mValue < ComputeMinValue())
                {
                    OnDisplayedValueChanged(ComputeMinValue());
                }
            }
        }

        /// <summary>Denotes the maximum allowable value for the NumericUpDown's value.</summary>
        [DefaultValue(double.MaxValue)]
        public double Maximum
        {
            get
            {
                // Effective upper bound without the exclusive nudge, scaled and capped by
                // PropMaxValue in the same way as Minimum.
                return ComputeMaxValue(false);
            }
            set
            {
                // If the current value now exceeds the inclusive-adjusted bound, it is lowered to
                // that bound.
                _mUserMaxValue = value;

                if (_mValue > ComputeMaxValue())
                {
                    OnDisplayedValueChanged(ComputeMaxValue());
                }
            }
        }

        /// <summary>Indicates whether the Maximum is a valid value for the NumericUpDown.</summary>
        [DefaultValue(true)]
        public bool MaximumInclusive
        {
            get
            {
                return _mUserMaxInclusive;
            }

            set
            {
                _mUserMaxInclusive = value;

                if (_mValue > ComputeMaxValue())
                {
                    OnDisplayedValueChanged(ComputeMaxValue());
                }
            }
        }




        /// <summary>Specifies the text alignment inside the numeric entry box.</summary>
        [DefaultValue(HorizontalAlignment.Right)]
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

        #region Overrides
        /// <summary>Retreives the text which is being displayed in the text box within the NumericUpDown.</summary>
        protected override string GetDisplayedString()
        {
            // The text may hold unvalidated user input, not only the last committed value.
            return txtValue.Text;
        }

        /// <summary>Stores a new text which should be displayed in the text box within the NumericUpDown.</summary>
        protected override void SetDisplayedString(string displayedString)
        {
            txtValue.Text = displayedString;
            // Keeps _mValue in step with the new text through the base class's
            // ComputeDisplayedValue; typing alone does not update _mValue.
            _mValue = ComputeDisplayedValue();
        }

        /// <summary>Sets the state of the NumericUpDown</summary>
        protected override void SetAccessMode(AccessModeConstants state)
        {
            // Maps each access mode onto the split states: PropReadOnly and _mPropDisabled record
            // what the mode demands, and the caller's own settings are reapplied once the mode
            // stops demanding a lock. Unknown modes behave like ReadWrite.
            switch (state)
            {
                case AccessModeConstants.DisabledAndReadOnly:
                    // Enabled is changed inside the guard, so OnEnabledChanged does not overwrite
                    // _mUserDisabled with this forced value.
                    using (_mPropUpdatingDisabledState.StartUsing())
                    {
                        _mPropDisabled = true;
                        Enabled = false;
                    }

                    PropReadOnly = true;
                    txtValue.ReadOnly = true;
                    break;

                case AccessModeConstants.Disabled:
                    using (_mPropUpdatingDisabledState.StartUsing())
                    {
                        _mPropDisabled = true;
                        Enabled = false;
                    }

                    PropReadOnly = false;
                    // Disabled alone: the text box falls back to the caller's ReadOnly setting.
                    txtValue.ReadOnly = _mUserReadOnly;
                    break;

                case AccessModeConstants.ReadOnly:
                    PropReadOnly = true;
                    txtValue.ReadOnly = true;
                    using (_mPropUpdatingDisabledState.StartUsing())
                    {
                        _mPropDisabled = false;
                        // The caller's earlier choice decides Enabled once the mode no longer
                        // disables.
                        Enabled = !_mUserDisabled;
                    }

                    break;
                case AccessModeConstants.ReadWrite:
                default:
                    PropReadOnly = false;
                    txtValue.ReadOnly = _mUserReadOnly;
                    using (_mPropUpdatingDisabledState.StartUsing())
                    {
                        _mPropDisabled = false;
                        Enabled = !_mUserDisabled;
                    }

                    break;
            }
        }

        /// <summary>Reads meta information about an assigned property and uses it to determine valid ranges for values displayed in this NumericUpDown.</summary>
        protected override void SetValidationParameters(IPropertyMeta propertyMeta)
        {
            // Looks for public static MinValue and MaxValue fields on the property's .NET type and
            // uses them as range limits; numeric types such as Byte expose these, giving 0 and
            // 255. If one of the fields is missing, that side is left unbounded.
            if (propertyMeta != null)
            {
                bool isReadOnly = propertyMeta.IsReadOnly;
                Type propertyType = propertyMeta.PropertyType.GetNetType();
                FieldInfo fieldInfo1 = propertyType.GetField("MinValue", BindingFlags.Public | BindingFlags.Static);
                if (fieldInfo1 != null)
                {
                    // GetValue(null) reads the static field, and ChangeType widens it to double.
                    PropMinValue = (double)Convert.ChangeType(fieldInfo1.GetValue(null), typeof(double));
                }
                else
                {
                    PropMinValue = double.MinValue;
                }

                FieldInfo fieldInfo2 = propertyType.GetField("MaxValue", BindingFlags.Public | BindingFlags.Static);
                if (fieldInfo2 != null)
                {
                    PropMaxValue = (double)Convert.ChangeType(fieldInfo2.GetValue(null), typeof(double));
                }
                else
                {
                    PropMaxValue = double.MaxValue;
                }
            }
            else
            {
                // With no property assigned, only the user limits constrain the value.
                PropMinValue = double.MinValue;
                PropMaxValue = double.MaxValue;
            }
        }

        #endregion

        #region WindowsForms Control Overrides
        /// <summary>Prepares the NumericUpDown for preview or run-time use with its default values for each of its significant properties.</summary>
        protected override void ResetToInitialState()
        {
            // Starts at 0 when the effective range contains it, otherwise at the lower bound; with
            // Minimum 5 and Maximum 10 the value starts at 5.
            if ((ComputeMinValue() <= 0.0) && (ComputeMaxValue() >= 0.0))
            {
                Value = 0.0;
            }
            else
            {
                Value = ComputeMinValue();
            }

            // Clear all user changed colors
            txtValue.ResetBackColor();
        }

        /// <summary>Responds to changes in the control's Enabled state.</summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // A change made while Enabled is being forced back to false is swallowed entirely: no
            // refresh and no Enabled event.
            if (_mFixingDisabledState.InUse)
            {
                return;
            }

            // Outside SetAccessMode the change came from a caller, so it is recorded as the user's
            // setting.
            if (!_mPropUpdatingDisabledState.InUse)
            {
                _mUserDisabled = !GetAssignedEnabledSetting();
                // If a caller enabled the control while the access mode requires it disabled,
                // Enabled is forced back to false and the method returns before the base event, so
                // listeners see no change.
                if (_mPropDisabled && GetAssignedEnabledSetting())
                {
                    using (_mFixingDisabledState.StartUsing())
                    {
                        Enabled = false;
                    }

                    return;
                }
            }

            // Runs for caller changes that stand and for changes made by SetAccessMode.
            RefreshBackColor();
            base.OnEnabledChanged(e);
        }

        /// <summary>Responds to changes in the control's Value</summary>
        protected override void OnValueChanged(bool changedByUser, ValueChangedEventArgs e)
        {
            // The base handler runs first; the coloring and the Modified reset below come after
            // it.
            base.OnValueChanged(changedByUser, e);

            // Restore back color to default, or to a slightly darker value if a change has not
            // been written to the property.
            if (changedByUser)
            {
                if (e.Queued)
                {
                    txtValue.BackColor = ToolPropertyProvider.UserChangeQueuedBackColor;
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

            // Clear modified flag
            txtValue.Modified = false;
        }

        /// <summary>Overrides the SetBoundsCore behavior to ensure correct size calculations.</summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // NumericUpDown will Lie to us about it's height.  This prevents the
            // control from being grown taller by the form designer.
            base.SetBoundsCore(x, y, width, 20, specified);
        }
        #endregion

        #region Default Spinning Up/Down
        /// <summary>Called when the up button is pressed.</summary>
        protected virtual void BeginSpinUp()
        {
            // immediately increment, and start timer, to qualify as a button-repeat
            StopAutoSpinning();

            // In non-strict mode the current value is first snapped to the increment grid. If the
            // snap moves up to a visibly different number, the snap itself is the step: with
            // Increment 1, 2.6 snaps to 3, so the press gives 3, not 4.
            double updatedValueWithRounding = ApplyRoundingIfRequired(_mValue, _mIncrement * ValueScale);
            // Normal-case example: with Increment 1, 2.3 snaps to 2, which is not above 2.3, so
            // 2.3 + 1 = 3.3 is computed and snapped to 3.
            double newValue;
            if ((updatedValueWithRounding > _mValue)
                && (ComputeDisplayedStringFromDisplayedValue(updatedValueWithRounding) !=
                    ComputeDisplayedStringFromDisplayedValue(_mValue)))
            {
                // Occurs if _mValue was rounded down because of increment with IncrementModeStrict = false
                newValue = ClampValue(updatedValueWithRounding);
            }
            else
            {
                // Normal case
                newValue = ClampValue(ApplyRoundingIfRequired(_mValue + _mIncrement * ValueScale,
                    _mIncrement * ValueScale));
            }

            // Marks txtValue as user-modified before the value goes to OnDisplayedValueChanged;
            // nothing is sent when clamping or rounding leaves the value unchanged.
            if (!IsEqual(newValue, _mValue))
            {
                txtValue.Modified = true;
                OnDisplayedValueChanged(newValue);
            }

            // Auto-repeat starts only if the committed value is not already at the upper bound,
            // and the first tick comes after 500 ms.
            if (!IsEqual(_mValue, ComputeMaxValue()))
            {
                _mSpinningUp = true;
                tmrSpinner.Interval = 500;
                tmrSpinner.Enabled = true;
            }
        }

        /// <summary>
        /// In strict mode values pass through unchanged; otherwise they snap to the nearest
        /// multiple of increment.
        /// </summary>
        private double ApplyRoundingIfRequired(double baseValue, double increment)
        {
            if (_mIncrementModeStrict)
            {
                return baseValue;
            }
            else
            {
                return RoundToMultipleOfIncrement(baseValue, increment);
            }
        }

        /// <summary>
        /// Rounds to the nearest multiple of increment, with exact halves going away from zero;
        /// because % keeps the sign of baseValue, negative values take the last branch.
        /// </summary>
        private static double RoundToMultipleOfIncrement(double baseValue, double increment)
        {
            // A zero or negative increment gives no grid to snap to, so the method throws.
            if (increment <= 0)
            {
                throw new NotSupportedException();
            }

            double offset = (double)(baseValue % increment);
            // An offset under half a step is dropped: with increment 0.5, 7.2 has an offset of
            // about 0.2 and gives 7.0.
            if (Math.Abs(offset) < increment / 2)
            {
                return baseValue - offset;
            }
            else if (offset >= 0)
            {
                // A positive offset of half a step or more rounds up: 7.3 has an offset of 0.3 and
                // gives 7.3 - 0.3 + 0.5 = 7.5.
                return baseValue - offset + increment;
            }

            // A negative offset of half a step or more rounds down: -7.3 has an offset of -0.3 and
            // gives -7.3 + 0.3 - 0.5 = -7.5.
            return baseValue - offset - increment;
        }

        /// <summary>Called when the up button is released.</summary>
        protected virtual void EndSpinUp()
        {
            // Releasing the button commits any pending increment and stops the timer.
            StopAutoSpinning();
        }

        /// <summary>Called when the down button is pressed.</summary>
        protected virtual void BeginSpinDown()
        {
            // immediately decrement, and start timer, to qualify as a button-repeat
            StopAutoSpinning();

            // Mirror of BeginSpinUp: a snap that moves down to a visibly different number is the
            // step. With Increment 1, 2.3 gives 2; 2.6 snaps up to 3, so the normal case takes 1.6
            // and snaps it to 2.
            double updatedValueWithRounding = ApplyRoundingIfRequired(_mValue, _mIncrement * ValueScale);
            double newValue;
            if ((updatedValueWithRounding < _mValue)
                && (ComputeDisplayedStringFromDisplayedValue(updatedValueWithRounding) !=
                    ComputeDisplayedStringFromDisplayedValue(_mValue)))
            {
                // Occurs if _mValue was rounded up because of increment
                newValue = ClampValue(updatedValueWithRounding);
            }
            else
            {
                // Normal case
                newValue = ClampValue(ApplyRoundingIfRequired(_mValue - _mIncrement * ValueScale,
                    _mIncrement * ValueScale));
            }

            if (!IsEqual(newValue, _mValue))
            {
                txtValue.Modified = true;
                OnDisplayedValueChanged(newValue);
            }

            // Auto-repeat starts only when the value is not already at the lower bound.
            if (!IsEqual(_mValue, ComputeMinValue()))
            {
                _mSpinningDown = true;
                tmrSpinner.Interval = 500;
                tmrSpinner.Enabled = true;
            }
        }

        /// <summary>Called when the down button is released.</summary>
        protected virtual void EndSpinDown()
        {
            StopAutoSpinning();
        }
        #endregion

        #region Private Methods

        #region Event Handlers

        private void txtValue_ReadOnlyChanged(object sender, EventArgs e)
        {
            // Runs for caller and access-mode changes alike, since both write txtValue.ReadOnly;
            // the control's own ReadOnlyChanged is raised after the refresh.
            RefreshReadOnly();
            OnReadOnlyChanged();
        }

        private void txtValue_Validating(object sender, CancelEventArgs e)
        {
            // Validation counts as touching the control, whether or not the text changed.
            EventHandler handler = MControlTouchedEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }

            // Only text the user edited is parsed; unmodified text already matches _mValue.
            if (txtValue.Modified)
            {
                // The text must parse to a finite number; text such as "abc" fails, and the last
                // committed value is shown again.
                if (double.TryParse(txtValue.Text, out var newValue)
                    && !double.IsInfinity(newValue) && !double.IsNaN(newValue))
                {
                    // Out-of-range input is clamped rather than rejected: with Maximum 10, typing
                    // 25 commits 10.
                    OnDisplayedValueChanged(ClampValue(newValue));
                }
                else
                {
                    // Value displayed is not a valid value, so refresh displayed value
                    OnRefreshDisplayedValue();
                    // Reporting a change not made by the user restores the default color and
                    // clears Modified.
                    OnValueChanged(false, new ValueChangedEventArgs());
                }
            }
        }

        private void txtValue_ModifiedChanged(object sender, EventArgs e)
        {
            // Colors the box only while the user is editing: valid in-range text gets the
            // not-yet-written color, anything else the error color.
            if (txtValue.Modified)
            {
                if (IsTextBoxValueValid())
                {
                    txtValue.BackColor = ToolPropertyProvider.UserChangeNotWrittenBackColor;
                }
                else
                {
                    txtValue.BackColor = ToolPropertyProvider.ErrorBackColor;
                }
            }
        }

        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            // Runs the same check on each keystroke, so the color follows the text as it is typed.
            if (txtValue.Modified)
            {
                if (IsTextBoxValueValid())
                {
                    txtValue.BackColor = ToolPropertyProvider.UserChangeNotWrittenBackColor;
                }
                else
                {
                    txtValue.BackColor = ToolPropertyProvider.ErrorBackColor;
                }
            }
        }

        private void txtValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Absorb key so it does not cause a beep sound.
                e.Handled = true;
            }
        }

        private void txtValue_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter commits typed text without waiting for focus to leave; KeyPress has already
            // swallowed the character itself.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                EventHandler handler = MControlTouchedEventHandler;
                handler?.Invoke(this, e);

                // Validation is requested only when the text was edited.
                if (txtValue.Modified)
                {
                    Validate(false);
                }
            }
        }

        /// <summary>
        /// Keeps pnlBackground's color matching the text box.
        /// </summary>
        private void txtValue_BackColorChanged(object sender, EventArgs e)
        {
            RefreshBackColor();
        }

        private void btnUp_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts spinning; other mouse buttons are ignored.
            if ((e.Button & MouseButtons.Left) != 0)
            {
                BeginSpinUp();
            }
        }

        private void btnUp_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the left button ends spinning and commits the pending step.
            if ((e.Button & MouseButtons.Left) != 0)
            {
                EndSpinUp();
            }
        }

        private void btnDown_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) != 0)
            {
                BeginSpinDown();
            }
        }

        private void btnDown_MouseUp(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) != 0)
            {
                EndSpinDown();
            }
        }

        /// <summary>
        /// Each tick grows SpinPendingIncrement by one step without committing it, then decides
        /// whether spinning goes on and shortens the interval. With Increment 1 and _mValue 3,
        /// ticks set the offset to 1, 2, 3, previewing 4, 5, 6.
        /// </summary>
        private void tmrSpinner_Tick(object sender, EventArgs e)
        {
            if (_mSpinningUp)
            {
                // The offset is rebuilt from _mValue on each tick, so rounding applies to the
                // total and not to the offset alone.
                SpinPendingIncrement = ApplyRoundingIfRequired(
                    _mValue + SpinPendingIncrement + _mIncrement * ValueScale,
                    _mIncrement * ValueScale) - _mValue;
            }
            else if (_mSpinningDown)
            {
                SpinPendingIncrement = ApplyRoundingIfRequired(
                    _mValue + SpinPendingIncrement - _mIncrement * ValueScale,
                    _mIncrement * ValueScale) - _mValue;
            }
            else
            {
                // A tick with no direction set does nothing.
                return;
            }

            // Clamped preview used only to detect reaching a bound; the offset is clamped again
            // when it is committed.
            double newValue = ClampValue(_mValue + SpinPendingIncrement);

            // Reaching the bound in the spin direction ends the repeat.
            if (_mSpinningUp && IsEqual(newValue, ComputeMaxValue()))
            {
                _mSpinningUp = false;
            }
            else if (_mSpinningDown && IsEqual(newValue, ComputeMinValue()))
            {
                _mSpinningDown = false;
            }

            // Spinning also stops when the button no longer holds mouse capture.
            if (_mSpinningUp && !btnUp.Capture)
            {
                _mSpinningUp = false;
            }

            if (_mSpinningDown && !btnDown.Capture)
            {
                _mSpinningDown = false;
            }

            // StopAutoSpinning commits the accumulated offset through ApplyPendingIncrement and
            // disables the timer.
            if (!_mSpinningUp && !_mSpinningDown)
            {
                StopAutoSpinning();
            }

            // The interval shrinks by a quarter on each tick, down to 10 ms: 500, 375, 281, 210,
            // 157 and so on, reaching 10 after the tick at 11.
            if (tmrSpinner.Interval > 10)
            {
                // accelerate the tick timer
                int i = (int)(tmrSpinner.Interval * 0.75);
                tmrSpinner.Interval = (i >= 10 ? i : 10);
            }
        }
        #endregion

        /// <summary>Terminates auto-spinning and applies the increment.</summary>
        private void StopAutoSpinning()
        {
            // The pending offset is committed before the spin state is cleared; the 500 ms
            // interval prepares the timer for the next press.
            ApplyPendingIncrement();
            _mSpinningUp = false;
            _mSpinningDown = false;
            tmrSpinner.Enabled = false;
            tmrSpinner.Interval = 500;
        }

        /// <summary>
        /// Text is valid when it parses and lies within the inclusive-adjusted bounds; IsEqual lets
        /// values within its tolerance of a bound pass.
        /// </summary>
        private bool IsTextBoxValueValid()
        {
            double val;
            return double.TryParse(txtValue.Text, out val)
                   && (IsEqual(val, ComputeMinValue()) || val > ComputeMinValue())
                   && (IsEqual(val, ComputeMaxValue()) || val < ComputeMaxValue());
        }

        /// <summary>
        /// Commits the offset built up by the timer as one value change, snapped and clamped, and
        /// then clears it.
        /// </summary>
        private void ApplyPendingIncrement()
        {
            if (!IsEqual(SpinPendingIncrement, 0))
            {
                // If we have a fractional increment which does not exactly round-trip through a string
                // to double conversion, we should use display-rounded inputs, so the pending increment
                // is rounded here.
                double val = ClampValue(
                    ApplyRoundingIfRequired(_mValue + SpinPendingIncrement, _mIncrement * ValueScale));

                // If clamping cancels the offset, nothing is committed, but the overlay still
                // closes.
                if (!IsEqual(val, _mValue))
                {
                    txtValue.Modified = true;
                    OnDisplayedValueChanged(val);
                }

                // Zero hides the overlay and shows txtValue, which now holds the committed value.
                SpinPendingIncrement = 0;
            }
        }

        /// <summary>
        /// A read-only text box also disables the spin panel, so the buttons cannot change a locked
        /// value.
        /// </summary>
        private void RefreshReadOnly()
        {
            RefreshBackColor();
            pnlUpDown.Enabled = !txtValue.ReadOnly;
            SetSpinnersVisibility();
        }

        /// <summary>
        /// A disabled text box is shown with the default color instead of its own.
        /// </summary>
        private Color ComputeBackColor()
        {
            if (txtValue.Enabled)
            {
                return txtValue.BackColor;
            }

            return ToolPropertyProvider.DefaultBackColor;
        }

        private void RefreshBackColor()
        {
            // Colors set for user edits are dropped once the box is disabled or locked, so it
            // shows its default color.
            if (!txtValue.Enabled || txtValue.ReadOnly)
            {
                txtValue.ResetBackColor();
            }

            pnlBackground.BackColor = ComputeBackColor();
        }

        private double ComputeMinValue()
        {
            return ComputeMinValue(true);
        }

        /// <summary>
        /// With factorInclusive false the scaled limit itself is returned; with true, the exclusive
        /// nudge is applied as well. When PropMinValue wins, the inclusive setting is not applied.
        /// </summary>
        private double ComputeMinValue(bool factorInclusive)
        {
            // Compute min. value, accounting for overflow.  This also allows min==max==0.
            if (PropMinValue > _mUserMinValue * ValueScale)
            {
                return PropMinValue;
            }


            // Example: ValueScale 2 with the default double.MinValue gives negative infinity,
            // which PropMinValue exceeds, so PropMinValue is returned. With user Minimum 0
            // excluded, the result is 0 + EpsilonOf(0).
            double minValue = _mUserMinValue * ValueScale;
            if (_mUserMinInclusive || !factorInclusive)
            {
                return minValue;
            }
            else
            {
                return minValue + NumericControlBase.EpsilonOf(minValue);
            }
        }

        private double ComputeMaxValue()
        {
            return ComputeMaxValue(true);
        }

        /// <summary>
        /// Same as ComputeMinValue toward the top; an excluded maximum moves down by
        /// EpsilonOf(maxValue).
        /// </summary>
        private double ComputeMaxValue(bool factorInclusive)
        {
            // Compute max. value, accounting for overflow.  This also allows min==max==0.
            if (PropMaxValue < _mUserMaxValue * ValueScale)
            {
                return PropMaxValue;
            }


            double maxValue = _mUserMaxValue * ValueScale;
            if (_mUserMaxInclusive || !factorInclusive)
            {
                return maxValue;
            }
            else
            {
                return maxValue - NumericControlBase.EpsilonOf(maxValue);
            }
        }

        /// <summary>
        /// The bounds are inclusive-adjusted, so with Maximum 10 excluded, 10 is clamped to just
        /// below 10.
        /// </summary>
        private double ClampValue(double value)
        {
            if (value < ComputeMinValue())
            {
                return ComputeMinValue();
            }

            if (value > ComputeMaxValue())
            {
                return ComputeMaxValue();
            }

            return value;
        }

        /// <summary>Determines the status of the internal Enabled property.</summary>
        private bool GetAssignedEnabledSetting()
        {
            // GetState is not public on Control, so it is found through reflection; if it is
            // absent, the control cannot tell the user setting apart and throws.
            MethodInfo m = typeof(Control).GetMethod("GetState", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (m == null)
            {
                throw new ApplicationException(
                    "This version of the .NET Framework has removed the Control.GetState() method.  A new mechanism for finding the user-specified Enabled setting of the NumericUpDown must be implemented.");
            }
            else
            {
                // Called with a fixed state argument; the result is taken as the Enabled value
                // assigned to this control itself, which OnEnabledChanged stores as the user's
                // choice.
                return (bool)m.Invoke(this, new object[] { 4 });
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>Releases the resources used by the NumericUpDown.</summary>
        protected override void Dispose(bool disposing)
        {
            // components owns tmrSpinner, which was created with it, so disposing components also
            // disposes the timer.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: pnlBackground fills the control, and inside it the spin panel docks
        /// right with the up and down buttons in two equal rows. txtValue sits in the middle row of
        /// a three-row table whose 50% outer rows center it vertically. Spin buttons have TabStop
        /// off, so tabbing stays on the text box.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tmrSpinner = new Timer(components);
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
            tmrSpinner.Tick += tmrSpinner_Tick;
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
            pnlTextBox.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            pnlTextBox.Controls.Add(txtValue, 0, 1);
            pnlTextBox.Dock = DockStyle.Fill;
            pnlTextBox.Location = new Point(1, 1);
            pnlTextBox.Name = "pnlTextBox";
            pnlTextBox.RowCount = 3;
            pnlTextBox.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            pnlTextBox.RowStyles.Add(new RowStyle());
            pnlTextBox.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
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
            pnlUpDown.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            pnlUpDown.Controls.Add(btnDown, 0, 1);
            pnlUpDown.Controls.Add(btnUp, 0, 0);
            pnlUpDown.Dock = DockStyle.Right;
            pnlUpDown.Location = new Point(68, 1);
            pnlUpDown.Name = "pnlUpDown";
            pnlUpDown.RowCount = 2;
            pnlUpDown.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            pnlUpDown.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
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
            // NumericUpDown
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlBackground);
            Name = "NumericUpDown";
            Size = new Size(85, 22);
            pnlBackground.ResumeLayout(false);
            pnlTextBox.ResumeLayout(false);
            pnlTextBox.PerformLayout();
            pnlUpDown.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        #region Embedded Classes
        // Note: The spin buttons below replace the standard NumericUpDown spin buttons.
        // It is impossible to disable the standard spin buttons (the enabled state
        // cannot be persisted with the rest of the NumericUpDown control).  Also, they do not
        // change their appearence (theme) to reflect the state of the TextBox backgrounds.

        // Draws the background
        private class BorderedPanel : Panel
        {
            /// <summary>
            /// The padding matches the border thickness drawn in OnPaint.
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
                Rectangle rectangle = ClientRectangle;
                // DrawRectangle covers one extra pixel on the right and bottom, so shrinking by
                // one keeps the border inside: an 85x22 client area gives corners (0,0) and
                // (84,21).
                rectangle.Width -= 1;
                rectangle.Height -= 1;

                if (Application.RenderWithVisualStyles)
                {
                    e.Graphics.DrawRectangle(Pens.LightSteelBlue, rectangle);
                }
                else
                {
                    // Without visual styles, a sunken 3D frame is drawn from two nested pairs of
                    // L-shaped lines.
                    Point pointTopLeft = rectangle.Location;
                    Point pointTopRight = rectangle.Location;
                    pointTopRight.Offset(rectangle.Width, 0);
                    Point pointBottomRight = rectangle.Location;
                    pointBottomRight.Offset(rectangle.Width, rectangle.Height);
                    Point pointBottomLeft = rectangle.Location;
                    pointBottomLeft.Offset(0, rectangle.Height);

                    // Outer edge: dark on the left and top, lightest on the right and bottom.
                    e.Graphics.DrawLines(SystemPens.ControlDark, new[]
                    {
                        pointBottomLeft, pointTopLeft, pointTopRight
                    });
                    e.Graphics.DrawLines(SystemPens.ControlLightLight, new[]
                    {
                        pointTopRight, pointBottomRight, pointBottomLeft
                    });

                    // Each corner moves one pixel inward for the inner edge.
                    pointTopLeft.Offset(1, 1);
                    pointTopRight.Offset(-1, 1);
                    pointBottomRight.Offset(-1, -1);
                    pointBottomLeft.Offset(1, -1);

                    // Inner edge: darkest on the left and top, light on the right and bottom,
                    // which deepens the sunken look.
                    e.Graphics.DrawLines(SystemPens.ControlDarkDark, new[]
                    {
                        pointBottomLeft, pointTopLeft, pointTopRight
                    });
                    e.Graphics.DrawLines(SystemPens.ControlLight, new[]
                    {
                        pointTopRight, pointBottomRight, pointBottomLeft
                    });
                }
            }
        }

        // Support class for SpinUpButton and SpinDownButton
        private class SpinButtonBase : Button
        {
            /// <summary>
            /// Hover and pressed state read by the subclasses' OnPaint; pressed is true only while
            /// the pointer is over the button and it holds capture, so dragging off shows the
            /// button released.
            /// </summary>
            protected bool MIsMouseOver;
            protected bool MIsPressed;

            protected override void OnEnabledChanged(EventArgs e)
            {
                if (Enabled)
                {
                    // On enable, the state is rebuilt from the live mouse position and capture
                    // instead of being kept from before.
                    MIsMouseOver = ClientRectangle.Contains(PointToClient(MousePosition));
                    MIsPressed = MIsMouseOver && Capture;
                }
                else
                {
                    // A disabled button never paints as hot or pressed.
                    MIsMouseOver = false;
                    MIsPressed = false;
                }
                base.OnEnabledChanged(e);
                Invalidate();
            }

            protected override void OnMouseCaptureChanged(EventArgs e)
            {
                // Losing capture on release clears the pressed look.
                MIsPressed = MIsMouseOver && Capture;
                base.OnMouseCaptureChanged(e);
                Invalidate();
            }

            protected override void OnMouseDown(MouseEventArgs mevent)
            {
                MIsPressed = MIsMouseOver && Capture;
                base.OnMouseDown(mevent);
            }

            protected override void OnMouseEnter(EventArgs e)
            {
                MIsMouseOver = true;
                // Re-entering while the button still holds capture shows it pressed again.
                MIsPressed = Capture;
                base.OnMouseEnter(e);
                Invalidate();
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                MIsMouseOver = false;
                MIsPressed = false;
                base.OnMouseLeave(e);
                Invalidate();
            }
        }

        // Draws the up button of the NumericUpDown control
        private class SpinUpButton : SpinButtonBase
        {
            /// <summary>
            /// With visual styles, the element starts as hot or normal and is overridden for
            /// disabled or pressed; otherwise a classic scroll button is drawn, where pressed takes
            /// priority over disabled.
            /// </summary>
            protected override void OnPaint(PaintEventArgs pevent)
            {
                if (Application.RenderWithVisualStyles)
                {
                    var renderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(MIsMouseOver ?
                        System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Up.Hot :
                        System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Up.Normal);

                    if (!Enabled)
                    {
                        renderer.SetParameters(System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Up.Disabled);
                    }
                    else if (MIsPressed)
                    {
                        renderer.SetParameters(System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Up.Pressed);
                    }
                    renderer.DrawBackground(pevent.Graphics, new Rectangle(0, 0, Size.Width, Size.Height));
                }
                else
                {
                    ControlPaint.DrawScrollButton(pevent.Graphics, new Rectangle(0, 0, Size.Width, Size.Height),
                        ScrollButton.Up, (MIsPressed ? ButtonState.Pushed : (Enabled ? ButtonState.Normal : ButtonState.Inactive)));
                }
            }
        }

        // Draws the down button of the NumericUpDown control
        private class SpinDownButton : SpinButtonBase
        {
            /// <summary>
            /// Down-arrow counterpart of SpinUpButton; every visual-styles branch sets a Down
            /// element before drawing.
            /// </summary>
            protected override void OnPaint(PaintEventArgs pevent)
            {
                if (Application.RenderWithVisualStyles)
                {
                    var renderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(MIsMouseOver
                        ? System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Up.Hot
                        : System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Up.Normal);

                    if (!Enabled)
                    {
                        renderer.SetParameters(System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Down
                            .Disabled);
                    }
                    else if (MIsPressed)
                    {
                        renderer.SetParameters(System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Down.Pressed);
                    }
                    else
                    {
                        renderer.SetParameters(MIsMouseOver
                            ? System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Down.Hot
                            : System.Windows.Forms.VisualStyles.VisualStyleElement.Spin.Down.Normal);
                    }

                    renderer.DrawBackground(pevent.Graphics, new Rectangle(0, 0, Size.Width, Size.Height));
                }
                else
                {
                    ControlPaint.DrawScrollButton(pevent.Graphics, new Rectangle(0, 0, Size.Width, Size.Height),
                        ScrollButton.Down, (MIsPressed ? ButtonState.Pushed : (Enabled ? ButtonState.Normal : ButtonState.Inactive)));
                }
            }
        }
        #endregion
    }
}
