/*
 * Wraps a NumericEdit with spinner buttons so that it fills this control, and exposes its value,
 * range, decimal places and text alignment as plain properties. Value and range are doubles here
 * but decimals inside, so every get and set converts between the two types. ValueChanged
 * subscriptions pass straight through to the inner edit.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Cognex.InSight;
using Cognex.InSight.Controls.UI;

using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Standard numeric edit with spinner buttons for the Property Sheet.
    /// </summary>
    internal class PropertySheetNumericEdit : System.Windows.Forms.Control
    {
        private readonly NumericEdit mNumericEdit;
        public PropertySheetNumericEdit()
        {
            mNumericEdit = new NumericEdit();
            mNumericEdit.Dock = DockStyle.Fill;
            mNumericEdit.Padding = Padding.Empty;
            Controls.Add(mNumericEdit);
            // The minimum size is copied once, here, so later changes to the inner edit's minimum
            // size are not picked up.
            MinimumSize = mNumericEdit.MinimumSize;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The inner edit is released only on explicit disposal, not when called from a
                // finalizer.
                mNumericEdit.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// DefaultValue only tells the designer and serializer what counts as the default; it does
        /// not set the starting value.
        /// </summary>
        [Bindable(true), Category("Data"), DefaultValue(typeof(double), "0")]
        public double Value
        {
            get
            {
                // Converting decimal to double can round values that have more significant digits
                // than a double can hold.
                return (double)mNumericEdit.Value;
            }
            set
            {
                // An explicit double-to-decimal cast throws OverflowException for NaN, infinity,
                // or a magnitude beyond the decimal range.
                mNumericEdit.Value = (decimal)value;
            }
        }

        [Bindable(true), Category("Data"), DefaultValue(typeof(double), "0")]
        public double Minimum
        {
            get { return (double)mNumericEdit.Minimum; }
            // Same conversion and overflow rules as Value.
            set { mNumericEdit.Minimum = (decimal)value; }
        }

        [Bindable(true), Category("Data"), DefaultValue(typeof(double), "100")]
        public double Maximum
        {
            get { return (double)mNumericEdit.Maximum; }
            // Same conversion and overflow rules as Value.
            set { mNumericEdit.Maximum = (decimal)value; }
        }

        [Category("Data"), DefaultValue(0)]
        public int DecimalPlaces
        {
            get { return mNumericEdit.DecimalPlaces; }
            set { mNumericEdit.DecimalPlaces = value; }
        }

        [Category("Appearance"), DefaultValue(HorizontalAlignment.Left)]
        public HorizontalAlignment TextAlignment
        {
            get { return mNumericEdit.TextAlignment; }
            set { mNumericEdit.TextAlignment = value; }
        }

        public event EventHandler ValueChanged
        {
            // The handler is stored on the inner edit itself, so this wrapper keeps no list of its
            // own.
            add { mNumericEdit.ValueChanged += value; }
            remove { mNumericEdit.ValueChanged -= value; }
        }

        public void SelectAllText()
        {
            mNumericEdit.SelectAllText();
        }
    }
}
