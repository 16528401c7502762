using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Accessibility
{
    /// <summary>
    /// TextBoxElementAccessibleObject implements the Windows Forms accessibility protocol for a radTextBox
    /// element.  It provides a description and name for the element.
    /// </summary>
    [ComVisible(true)]
    internal class TextBoxElementAccessibleObject : Control.ControlAccessibleObject
    {
        #region Public Properties

        /// <summary>
        /// Allow the default role to be shown.
        /// </summary>
        public override AccessibleRole Role
        {
            // Always reported as editable text, whatever the base role would be.
            [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
            get { return AccessibleRole.Text; }
        }

        /// <summary>
        /// Get or set the name of text box.
        /// </summary>
        public override string Name
        {
            // Name and description are read from the text box item each time, so later changes
            // show up.
            [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
            get { return mOwner.AccessibleName; }

            set { mOwner.AccessibleName = value; }
        }

        /// <summary>
        /// Get the description for this text box.  Assume the text box
        /// will provide a description for this.
        /// </summary>
        public override string Description
        {
            [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
            get { return mOwner.AccessibleDescription; }
        }

        /// <summary>
        /// Get or set the contents of the text box.
        /// </summary>
        public override string Value
        {
            // Value maps straight to the item's text, so an accessibility client that sets Value
            // changes the text box contents.
            get { return mOwner.Text; }
            set { mOwner.Text = value; }
        }

        /// <summary>
        /// Return the bounds of the text box element based on the parent's
        /// client location and the element's bounds.
        /// </summary>
        public override Rectangle Bounds
        {
            get
            {
                // The item's bounding rectangle is relative to its host control; it is turned into
                // screen coordinates here and paired with the item's size.
                Point aLocation = ((RadElementTree)mOwner.ElementTree).Control.PointToScreen(mOwner.ControlBoundingRectangle.Location);
                return new Rectangle(aLocation, mOwner.Size);
            }
        }

        #endregion

        #region Member Data

        /// <summary>
        /// Element that will be used for text and description.
        /// </summary>
        private readonly RadTextBoxItem mOwner;

        #endregion

        #region Constructor

        /// <summary>
        /// Create an element based on the owner.
        /// </summary>
        public TextBoxElementAccessibleObject(RadTextBoxItem owner) : base(((RadElementTree)owner.ElementTree).Control)
        {
            // The base object is built on the host control of the item's element tree, so the item
            // must already be in a tree when this is constructed.
            mOwner = owner;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Return that this element has no children.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public override int GetChildCount() => 0;

        #endregion
    }
}
