using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
#pragma warning disable 649
#pragma warning disable 0067

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    ///  A base class for DynamicValue objects, an abstraction for documenting relationships between dynamic (computed, monitored, or notified) data.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComVisible(true)]
    [Guid("0E256753-0507-4B1E-94EC-6C4FADE45549")]
    public abstract class DynamicValue
    {
        /// <summary>
        /// Event triggered when any aspect of this DynamicValue changes.
        /// </summary>
        internal event EventHandler Changed;

        /// <summary>
        /// Notifies listeners that this DynamicValue has changed in some way.
        /// </summary>
        protected void OnChanged()
        {
            OnChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Notifies listeners that this DynamicValue has changed in some way.
        /// </summary>
        /// <param name="e">The event arguments (can be EventArgs.Empty).</param>
        protected void OnChanged(EventArgs e)
        {
            // The handler is copied to a local first, so a listener unsubscribing on another
            // thread between the check and the call cannot cause a null call.
            EventHandler temp = Changed;
            if (temp != null)
                temp(this, e);
        }

        /// <summary>
        /// The delegate for Changed, for derived classes who want to throw the event directly.
        /// </summary>
        protected EventHandler ChangedDelegate { get { return Changed; } }
    }
}
#pragma warning restore 649
#pragma warning restore 0067
