using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

using Telerik.WinControls.CodedUI;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Accessibility
{
    using System;

    /// <summary>
    /// ButtonElementAccessibleObject is a class that is used to provide accessibility for
    /// RadButtonItem instances. It exposes all the functionality of the button element.
    /// </summary>
    [ComVisible( true)]
    class ButtonElementAccessibleObject : RadControlAccessibleObject
    {
        #region Private Fields

        /// <summary>
        /// AccessibleObject's owner
        /// </summary>
        private readonly RadButtonItem mOwner;

        #endregion

        #region Public Properties

        public override AccessibleStates State
        {
            get
            {
                var state = base.State;

                if( mOwner.IsMouseDown)
                {
                    state |= AccessibleStates.Pressed;
                }

                return state;
            }
        }

        /// <summary>
        /// Gets the accessible role
        /// </summary>
        public override AccessibleRole Role
        {
            // The role is always PushButton, whatever the base object reports.
            get { return AccessibleRole.PushButton; }
        }

        public override string Description
        {
            get
            {
                return mOwner.AccessibleDescription;
            }
        }

        /// <summary>
        /// Name and Description read and write the element's own accessibility properties, so they
        /// stay in step with the element.
        /// </summary>
        public override string Name 
        {
            get
            {
                return mOwner.AccessibleName;
            }
            set
            {
                mOwner.AccessibleName = value;
            } 
        }

        /// <summary>
        /// Gest the accessible bounds.
        /// </summary>
        public override Rectangle Bounds
        {
            get
            {
                // ControlBoundingRectangle is relative to the hosting control. Accessibility
                // bounds are in screen coordinates, so the location is converted through that
                // control.
                Point position = mOwner.ElementTree.Control.PointToScreen(mOwner.ControlBoundingRectangle.Location);
                return new Rectangle(position, mOwner.Size);
            }
        }

        public override object OwnerElement
        {
            get { return this.mOwner; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ButtonElementAccessibleObject class with the
        /// specified owner and name.
        /// </summary>
        /// <param name="owner">The accessible object's owner.</param>
        /// <param name="name">The accessible object's name.</param>
        public ButtonElementAccessibleObject(RadButtonItem owner, string name)
            : base(owner.ElementTree.Control, name)
        {
            this.mOwner = owner;
        }

        #endregion

        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public override void DoDefaultAction()
        {
            // The default action raises the element's click, the same as a user click.
            this.mOwner.CallDoClick(EventArgs.Empty);
        }
    }
}
