using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// Base of the electric provider's event data: the control whose electric mark is added or
    /// removed.
    /// </summary>
    public class ElectricEventArgs : System.EventArgs
    {
        public readonly Control Control;

        public ElectricEventArgs(Control control)
        {
            Control = control;
        }
    }

    /// <summary>
    /// Event data of the electric provider's cancelable events (AddingElectric, RemovingElectric):
    /// a handler sets Cancel to keep the mark as it is.
    /// </summary>
    public class ElectricCancelEventArgs : ElectricEventArgs
    {
        public bool Cancel;

        public ElectricCancelEventArgs(Control control)
            : base(control)
        {
        }
    }
}
