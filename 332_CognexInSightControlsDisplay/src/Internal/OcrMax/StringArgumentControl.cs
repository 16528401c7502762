using System;
using Cognex.InSight.Controls.UI;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    /// <summary>
    /// This class represents a string based OCR Max argument as a string textbox.
    /// </summary>
    internal class StringArgumentControl : Cognex.InSight.Controls.UI.TextBox, IFunctionArgumentControl
    {
        private readonly StringArgument mArgument = null;

        /// <summary>
        /// Constructor for the StringArgumentControl.
        /// </summary>
        /// <param name="argument">The argument this control represents.</param>
        public StringArgumentControl(StringArgument argument)
        {
            // Text is set before the argument is assigned, so the resulting TextChanged is not
            // written back.
            this.Text = argument.Value;
            this.mArgument = argument;
        }

        #region Protected Methods

        /// <summary>
        /// Overrides the OnTextChanged method so that we can apply the value back
        /// to our function argument.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextChanged(EventArgs e)
        {
            // Every keystroke is written to the argument, so the argument fires ValueChanged for
            // each edit.
            if (null != this.mArgument)
            {
                this.mArgument.Value = this.Text;
            }

            base.OnTextChanged(e);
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
            // Assigning the same text writes back an equal string, so the argument fires no event.
            this.Text = this.mArgument.Value;
        }

        /// <summary>
        /// This control implements the UI's IFunctionArgumentControl.ValueChanged event
        /// by reporting back the native WinForms.Control.TextChanged event.
        /// </summary>
        public new event EventHandler ValueChanged
        {
            add
            {
                base.TextChanged += value;
            }
            remove
            {
                base.TextChanged -= value;
            }
        }

        #endregion
    }
}
