using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.CodedUI;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Accessibility
{
    /// <summary>
    /// StatusStripItemAccessibleObject implements the Windows Forms accessibility protocol for a StatusStipAccessibleObject
    /// item.  It provides a description and name for the item.
    /// </summary>
    [ComVisible(true)]
    internal class StatusStripItemAccessibleObject : RadControlAccessibleObject
    {
        #region Public Properties

        /// <summary>
        /// Allow the default role to be shown.  This is really just a text box.
        /// </summary>
        public override AccessibleRole Role
        {
            // Always reports the Diagram role rather than the base role, whatever the owning item
            // is.
            [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
            get { return AccessibleRole.Diagram; }
        }

        /// <summary>
        /// Return the description of the status item.
        /// </summary>
        public override string Description
        {
            // Read from the owner item on every call, so a changed description is seen at once.
            get { return mOwner.AccessibleDescription; }
        }

        /// <summary>
        /// Return the content of the status item.
        /// </summary>
        public override string Name
        {
            // Name is stored on the owner item, not here, so both sides always agree.
            get { return mOwner.AccessibleName; }
            set { mOwner.AccessibleName = value; }
        }

        /// <summary>
        /// Explicitly set the state of the element.  We can be focused.
        /// </summary>
        public override AccessibleStates State
        {
            [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
            get
            {
                // Every item is focusable; it counts as focused only while the mouse is over it.
                AccessibleStates aState = AccessibleStates.Focusable;

                if (mOwner.ContainsMouse)
                {
                    aState |= AccessibleStates.Focused;
                }

                return aState;
            }
        }

        public override AccessibleObject Parent
        {
            [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
            get { return mParent; }
        }

        /// <summary>
        /// Return the bounds of the text box element based on the parent's
        /// client location and the element's bounds.
        /// </summary>
        public override Rectangle Bounds
        {
            get
            {
                // ControlBoundingRectangle is relative to the hosting control, so its location is
                // turned into screen coordinates. Only the location is converted; the size is the
                // item's own size.
                Point aLocation = ((RadElementTree)mOwner.ElementTree).Control.PointToScreen(mOwner.ControlBoundingRectangle.Location);
                return new Rectangle(aLocation, mOwner.Size);
            }
        }

        #endregion

        #region Protected Members

        /// <summary>
        /// Return the Owner element for coded UI.
        /// </summary>
        public override object OwnerElement
        {
            get { return mOwner; }
        }

        #endregion
        
        #region Private Data Members

        /// <summary>
        /// Owner element for this type of accessible object.  This is used to obtain
        /// accessor information as well as any methods that need to be called.
        /// </summary>
        private readonly RadItem mOwner;

        /// <summary>
        /// Parent status strip item.
        /// </summary>
        private readonly StatusStripAccessibleObject mParent;

        /// <summary>
        /// Latest wrapper subscribed to each item, so an older wrapper's handler can be detached.
        /// </summary>
        private static readonly ConditionalWeakTable<RadItem, StatusStripItemAccessibleObject> sSubscribed =
            new ConditionalWeakTable<RadItem, StatusStripItemAccessibleObject>();

        #endregion

        #region Constructor

        /// <summary>
        /// Create an element based on the item.
        /// </summary>
        public StatusStripItemAccessibleObject(RadItem owner, StatusStripAccessibleObject parent, string name)
            : base(parent.Owner, name)
        {
            // The owner and the parent are both needed: the owner supplies text and events, and
            // the parent raises notifications.
            mOwner = owner;
            mParent = parent;

            // Always handle focus events so that Window Eyes, et al
            // know we have focus.

            lock (sSubscribed)
            {
                StatusStripItemAccessibleObject aPrevious;
                if (sSubscribed.TryGetValue(mOwner, out aPrevious))
                {
                    mOwner.MouseDown -= aPrevious.owner_MouseDown;
                    sSubscribed.Remove(mOwner);
                }
                sSubscribed.Add(mOwner, this);
                mOwner.MouseDown += owner_MouseDown;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A mouse press is reported as a focus event through the parent status strip, since the
        /// item has no window of its own to raise one.
        /// </summary>
        private void owner_MouseDown(object sender, MouseEventArgs e)
        {
            mParent.NotifyClients(AccessibleEvents.Focus);
        }

        #endregion
    }
}
