namespace Cognex.InSight.Controls.UI
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Reports a form's window state change with both the old and new state. All values are fixed
    /// at construction.
    /// </summary>
    public class FormWindowStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The form whose window state has changed.
        /// </summary>
        public Form Form { get; private set; }

        /// <summary>
        /// The previous window state of the form.
        /// </summary>
        public FormWindowState Previous { get; private set; }

        /// <summary>
        /// The current window state of the form.
        /// </summary>
        public FormWindowState Current { get; private set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public FormWindowStateChangedEventArgs(Form form, FormWindowState previous, FormWindowState current)
        {
            Form = form;
            Previous = previous;
            Current = current;
        }
    }
}
