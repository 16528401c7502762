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

    /// <summary>
    /// Encapsulates data associated with the AddElectric event
    /// </summary>
    public class AddElectricEventArgs
        : ElectricEventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AddElectricEventArgs(Control control)
            : base(control) { }
    }

    /// <summary>
    /// Encapsulates data associated with the AddElectricCanceled event
    /// </summary>
    public class AddElectricCancelEventArgs
        : ElectricCancelEventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AddElectricCancelEventArgs(Control control)
            : base(control) { }
    }

    /// <summary>
    /// Adds no members; it only lets removal be told apart by type.
    /// </summary>
    public class RemoveElectricCancelEventArgs : ElectricCancelEventArgs
    {
        public RemoveElectricCancelEventArgs(Control control) : base(control)
        {
        }
    };

    /// <summary>
    /// Adds no members; it only lets removal be told apart by type.
    /// </summary>
    public class RemoveElectricEventArgs : ElectricEventArgs
    {
        public RemoveElectricEventArgs(Control control) : base(control)
        {
        }
    };
}
