/*
 * Customizes the grid for network devices. It plugs in its own grid element, lets subscribers
 * intercept dialog keys before the grid sees them, and supplies a named-item accessibility object.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    /// <summary>Represents the network device grid.</summary>
    internal class NetworkGrid : GridView
    {
        /// <summary>Occurs before a key is handled in the ProcessDialogKey method.</summary>
        public event KeyEventHandler BeforeProcessDialogKey;

        /// <inheritdoc/>
        protected override RadGridViewElement CreateGridViewElement()
        {
            // The custom element in turn creates the template whose Cut only copies.
            return new NetworkGridViewElement();
        }

        /// <inheritdoc/>
        protected override Boolean ProcessDialogKey(Keys keyData)
        {
            KeyEventArgs eventArgs = new KeyEventArgs(keyData);
            // Subscribers get the key first and can set Handled to claim it.
            BeforeProcessDialogKey?.Invoke(this, eventArgs);
            if(eventArgs.Handled)
            {
                // A handled key skips the base grid's own dialog key processing entirely.
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <inheritdoc/>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new NamedItemGridViewAccessibleObject(this);
        }
    }
}
