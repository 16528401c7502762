using System;
using System.Linq;
using Cognex.InSight.Controls.UI;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    /// <summary>
    /// This class represents a numeric OCR Max argument as a numeric edit control.
    /// </summary>
    internal class NumericArgumentControl : NumericEdit, IFunctionArgumentControl
    {
        /// <summary>
        /// Exactly one of these two fields is set, depending on which constructor ran.
        /// </summary>
        private readonly IntegerArgument mIntArgument = null;
        private readonly FloatArgument mFloatArgument = null;

        /// <summary>
        /// Constructor for the NumericArgumentControl.
        /// </summary>
        /// <param name="argument">The argument this control represents.</param>
        public NumericArgumentControl(IntegerArgument argument)
        {
            this.TextAlignment = HorizontalAlignment.Right;

            // Minimum and Maximum are set before Value, so the control has its range in place
            // before the value is assigned.
            this.DecimalPlaces = 0;
            this.Minimum = argument.MinimumValue;
            this.Maximum = argument.MaximumValue;
            // Assigning the argument before Value means the write-back in OnValueChanged applies
            // the clamped value to the argument.
            this.mIntArgument = argument;

            // The value is clamped again here, because an argument's initial default can lie
            // outside its range.
            int val = Math.Min(Math.Max(argument.Value, argument.MinimumValue),
                                        argument.MaximumValue);
            this.Value = val;
        }

        /// <summary>
        /// Constructor for the NumericArgumentControl.
        /// </summary>
        /// <param name="argument">The argument this control represents.</param>
        public NumericArgumentControl(FloatArgument argument)
        {
            this.TextAlignment = HorizontalAlignment.Right;

            this.DecimalPlaces = 3;
            // Casting a float that is NaN or infinite to decimal throws OverflowException.
            this.Minimum = (decimal)argument.MinimumValue;
            this.Maximum = (decimal)argument.MaximumValue;
            this.mFloatArgument = argument;

            float val = Math.Min(Math.Max(argument.Value, argument.MinimumValue),
                                            argument.MaximumValue);
            this.Value = (decimal)val;
        }

        #region Protected Methods

        /// <summary>
        /// Hook to the Value changed events so that we can apply the value back
        /// to our function argument.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnValueChanged(EventArgs e)
        {
            if (null != this.mIntArgument)
            {
                // Converting to an integer truncates toward zero; with DecimalPlaces 0 the control
                // holds only whole numbers anyway.
                this.mIntArgument.Value = decimal.ToInt32(this.Value);
            }
            else if (null != this.mFloatArgument)
            {
                // Converting decimal to float can lose precision, so the stored value may differ
                // slightly from what is displayed.
                this.mFloatArgument.Value = decimal.ToSingle(this.Value);
            }

            base.OnValueChanged(e);
        }

        #endregion

        #region IFunctionArgumentControl Members

        /// <summary>
        /// This control implements the UI's IFunctionArgumentControl.FormsControl property
        /// by returning the control itself, since this control exposes winforms functionality.
        /// </summary>
        public Control FormsControl
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// This control implements the UI's IFunctionArgumentControl.FunctionArgument property
        /// by returning the passed in FunctionArgument object.
        /// </summary>
        public FunctionArgument FunctionArgument
        {
            get
            {
                if (null != this.mFloatArgument)
                    return this.mFloatArgument;

                return this.mIntArgument;
            }
        }

        /// <summary>
        /// This control implements the UI's IFunctionArgumentControl.UpdateValue method
        /// by syncing the control with the FunctionArgument object this class has
        /// been passed.
        /// </summary>
        public new void UpdateValue()
        {
            if (null != this.mFloatArgument)
            {
                // Casting NaN or an infinite float to decimal throws OverflowException.
                this.Value = (decimal)this.mFloatArgument.Value;
            }
            else
            {
                this.Value = (decimal)this.mIntArgument.Value;
            }
        }

        /// <summary>
        /// This control implements the UI's IFunctionArgumentControl.ValueChanged event
        /// by reporting back the native WinForms.Control.ValueChanged event.
        /// </summary>
        public new event EventHandler ValueChanged
        {
            add
            {
                base.ValueChanged += value;
            }
            remove
            {
                base.ValueChanged -= value;
            }
        }

        #endregion
    }
}
