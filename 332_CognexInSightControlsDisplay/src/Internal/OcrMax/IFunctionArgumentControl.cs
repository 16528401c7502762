namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Common interface for function argument controls.
    /// Provides access to the familiar .NET control
    /// and the underlying function argument.
    /// </summary>
    internal interface IFunctionArgumentControl
    {
        /// <summary>
        /// The Windows Forms control that hosts this argument in a layout.
        /// </summary>
        Control FormsControl { get; }

        FunctionArgument FunctionArgument { get; }

        /// <summary>
        /// Pulls the argument's current value into the control.
        /// </summary>
        void UpdateValue();

        /// <summary>
        /// Raised when the user changes the value in the control.
        /// </summary>
        event EventHandler ValueChanged;
    }
}
