/*
 * Wraps one Cognex numeric edit behind the EasyBuilderUpDown members and converts between the base
 * class's double values and the control's decimal ones. The constructor sets a starting maximum
 * and name and subscribes four handlers. Each handler re-raises its event from the wrapper with
 * the wrapper as sender. Dispose removes those handlers, disposes the edit, and then disposes the
 * component container that owns the tooltip created here.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ToolTip = System.Windows.Forms.ToolTip;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Extensions;
namespace Cognex.InSight.EZBuilderView.Controls
{
    public class WindowsUpDown : EasyBuilderUpDown
    {
        #region Constructor
        private readonly Cognex.InSight.Controls.UI.NumericEdit mUpDown;
        /// <summary>
        /// Owns mToolTip, so disposing the container disposes the tooltip with it.
        /// </summary>
        private readonly IContainer mComponents;
        private ToolTip mToolTip;
        public WindowsUpDown()
        {
            mUpDown = new Cognex.InSight.Controls.UI.NumericEdit();

            // The bits constructor gives 255 with scale 0, so Maximum reads 255 until the property
            // is set.
            mUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            // Fixed starting name for the inner control; the Name property can replace it.
            mUpDown.Name = "updValue";
            mUpDown.KeyPress += mUpDown_KeyPress;
            mUpDown.KeyUp += mUpDown_KeyUp;
            mUpDown.Leave += mUpDown_Leave;
            mUpDown.ValueChanged += mUpDown_ValueChanged;


            this.mComponents = new System.ComponentModel.Container();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.mComponents);
        }
        #endregion

        #region Methods
        public override void Dispose()
        {
            mUpDown.KeyPress -= mUpDown_KeyPress;
            mUpDown.KeyUp -= mUpDown_KeyUp;
            mUpDown.Leave -= mUpDown_Leave;
            mUpDown.ValueChanged -= mUpDown_ValueChanged;
            mUpDown.Dispose();    
            this.mComponents.Dispose();
        }

        /// <summary>
        /// Like the other forwarders, this drops the event when nothing is subscribed and otherwise
        /// passes the original arguments on with this wrapper as sender.
        /// </summary>
        private void mUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(this, e);
        }

        private void mUpDown_Leave(object sender, EventArgs e)
        {
            if (Leave != null)
                Leave(this, e);
        }

        private void mUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            if (KeyUp != null)
                KeyUp(this, e);
        }

        private void mUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyPress != null)
                KeyPress(this, e);
        }
        #endregion

        #region Properties
        public override string Name
        {
            get { return mUpDown.Name; }
            set { mUpDown.Name = value; }
        }
        #endregion

        #region Properties
        public override System.Drawing.Point Location
        {
            get { return mUpDown.Location; }
            set { mUpDown.Location = value; }
        }
        #endregion

        #region Properties
        public override System.Drawing.Size Size
        {
            get { return mUpDown.Size; }
            set { mUpDown.Size = value; }
        }
        #endregion

        #region Properties
        public override AnchorStyles Anchor
        {
            get { return mUpDown.Anchor; }
            set { mUpDown.Anchor = value; }
        }
        #endregion

        #region Properties
        public override object Tag
        {
            get { return mUpDown.Tag; }
            set { mUpDown.Tag = value; }
        }
        #endregion

        public override void AddToParent(Control parent)
        {
            parent.Controls.Add(mUpDown);
        }

        /// <summary>
        /// Uses the control's own preferred size instead of measuring the text as the text box
        /// wrapper does.
        /// </summary>
        public override int GetPreferredWidth()
        {
            return mUpDown.PreferredSize.Width;
        }

        #region Properties
        public override DockStyle Dock
        {
            get { return mUpDown.Dock; }
            set { mUpDown.Dock = value; }
        }
        #endregion

        #region Properties
        public override Control RootControl
        {
            get { return mUpDown; }
        }
        #endregion

        #region Properties
        public override bool Enabled
        {
            get { return mUpDown.Enabled; }
            set { mUpDown.Enabled = value; }
        }
        #endregion

        #region Properties
        public override int DecimalPlaces
        {
            get { return mUpDown.DecimalPlaces; }
            set { mUpDown.DecimalPlaces = value; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The getter casts decimal to double, so values can pick up binary rounding. The setter's
        /// decimal(double) constructor keeps at most 15 significant digits and throws
        /// OverflowException for NaN, infinity or magnitudes beyond decimal's range.
        /// </summary>
        public override double Value
        {
            get { return (double)mUpDown.Value; }
            set { mUpDown.Value = new decimal(value); }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Minimum and Maximum below convert the same way as Value, with the same overflow rule for
        /// out-of-range doubles.
        /// </summary>
        public override double Minimum
        {
            get { return (double)mUpDown.Minimum; }
            set { mUpDown.Minimum = new decimal(value); }
        }
        #endregion

        #region Properties
        public override double Maximum
        {
            get { return (double)mUpDown.Maximum; }
            set { mUpDown.Maximum = new decimal(value); }
        }
        #endregion

        #region Properties
        public override string Text
        {
            get { return mUpDown.Text; }
            set { mUpDown.Text = value; }
        }
        #endregion

        public override void Select(int start, int length)
        {
            // Selects a character range of the displayed text in the text box inside the spin
            // element; the numeric value is not changed.
            mUpDown.SpinElement.TextBoxControl.Select(start, length);
        }

        public override void SetToolTip(ToolTip toolTip, string caption)
        {
            // The caller's ToolTip is attached to the inner edit, the control the user hovers.
            toolTip.SetToolTipIfDifferent(mUpDown, caption);
        }
        #region Event Handlers
        public override event EventHandler ValueChanged;
        #endregion
        #region Event Handlers
        public override event EventHandler Leave;
        #endregion
        #region Event Handlers
        public override event KeyEventHandler KeyUp;
        #endregion
        #region Event Handlers
        public override event KeyPressEventHandler KeyPress;
        #endregion
    }
}
