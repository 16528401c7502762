using System;
using Cognex.InSight.Controls.UI;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    /// <summary>
    /// This class represents a boolean based OCR Max argument as a checkbox.
    /// </summary>
    internal class BooleanArgumentControl : Cognex.InSight.Controls.UI.CheckBox, IFunctionArgumentControl
    {
        private readonly BooleanArgument mArgument;

        /// <summary>
        /// Constructor for the BooleanArgumentControl.
        /// </summary>
        /// <param name="argument">The argument this control represents.</param>
        public BooleanArgumentControl(BooleanArgument argument)
        {
            // Setting Checked here raises OnCheckedChanged, but the argument is not assigned yet,
            // so nothing is written back; the argument must be assigned after this line for that
            // reason.
            this.Checked = argument.Value;
            this.mArgument = argument;
        }

        #region Protected Methods

        /// <summary>
        /// Overrides the OnCheckedChanged method so that we can apply the value back
        /// to our function argument.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCheckedChanged(EventArgs e)
        {
            // Guards against the CheckedChanged event raised during construction, before the
            // argument is set.
            if (null != this.mArgument)
            {
                this.mArgument.Value = this.Checked;
            }

            base.OnCheckedChanged(e);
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
        /// This control implements the UI's IFunctionArgumentControl.ValueChanged event
        /// by reporting back the native WinForms.Control.CheckedChanged event.
        /// </summary>
        public new event EventHandler ValueChanged
        {
            add
            {
                // Subscribers hear the raw checkbox change event; they do not receive the
                // argument's ValueChanged.
                base.CheckedChanged += value;
            }
            remove
            {
                base.CheckedChanged -= value;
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
                return this.mArgument;
            }
        }

        /// <summary>
        /// This control implements the UI's IFunctionArgumentControl.UpdateValue method
        /// by syncing the control with the FunctionArgument object this class has
        /// been passed.
        /// </summary>
        public new void UpdateValue()
        {
            // Writing Checked raises OnCheckedChanged, which writes the same value back; the
            // argument sees no change, so no extra event fires.
            this.Checked = this.mArgument.Value;
        }

        #endregion
    }
}
