using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Telerik.WinControls.UI;
using Control = System.Windows.Forms.Control;

namespace Cognex.InSight.Controls.UI.Accessibility
{
    /// <summary>
    /// The form accessibility object provides basic access to the form as a dialog.
    /// This allows the form to report its children (recursively) as well as a 
    /// suitable name for the dialog.
    /// </summary>
    [ComVisible(true)]
    public class FormAccessibleObject : Control.ControlAccessibleObject
    {
        #region Protected Members

        /// <summary>
        /// Get or set the accessible name of this element.
        /// </summary>
        protected string AccessibleName { get; set; }
        
        /// <summary>
        /// Get or set the accessible description.
        /// </summary>
        protected string AccessibleDescription { get; set; }

        /// <summary>
        /// Get the accessible role.
        /// </summary>
        protected AccessibleRole AccessibleRole => AccessibleRole.Dialog;

        #endregion

        #region Public Properties

        /// <summary>
        /// Return the name for this accessible object.  It's possible the
        /// form may change the content of this name at times, so this
        /// member must always return the most up-to-date information.
        /// </summary>
        public override string Name => AccessibleName;

        /// <summary>
        /// Return a description of this form or message box.  As with the
        /// Name member, return the most up-to-date content.
        /// </summary>
        public override string Description => AccessibleDescription;

        /// <summary>
        /// Return the role of this element.  This is a dialog.
        /// </summary>
        public override AccessibleRole Role => AccessibleRole;

        #endregion

        #region Constructor

        /// <summary>
        /// Create an accessibility object based on a form.  The constructor
        /// sets the access name based on that associated with the form
        /// and provides a brief description.
        /// </summary>
        public FormAccessibleObject(RadForm form) : base(form)
        {
            // The form is kept so that children and bounds always come from the live form.
            mForm = form;

            // The name is worked out once here; later changes to the form are not picked up unless
            // AccessibleName is set again.
            AccessibleName = AccessibleObjectUtility.GetAccessibleName(form);
            AccessibleDescription = "This is the " + AccessibleName;

            // Set the form's access name as well...
            mForm.AccessibleName = AccessibleName;
            mForm.AccessibleDescription = AccessibleDescription;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Return the number of children, which is the same as the number of 
        /// children in the top level form.
        /// </summary>
        public override int GetChildCount()
        {
            // Counts the form's children, as defined by the Children extension, each time it is
            // called.
            return mForm.Children().Count();
        }

        /// <summary>
        /// Return the accessible object of the form's child at the given index.
        /// </summary>
        public override AccessibleObject GetChild(int index)
        {
            // Out-of-range indices return null, so navigation past either end gives null.
            if ((index < 0) || (index >= GetChildCount()))
            {
                return null;
            }

            var aChildren = mForm.Children();
            // The child list is enumerated again and the control is wrapped according to its
            // actual type.
            return AccessibleObjectUtility.GetAccessibleObjectForUnknownControlType(aChildren.ElementAt(index));
        }

        #endregion

        #region Member Data

        /// <summary>
        /// Cache the form instance so that we can do things like get bounds.
        /// </summary>
        private readonly RadForm mForm;

        #endregion

        #region Public Properties

        /// <summary>
        /// Return the bounds of the form element based on the element's
        /// screen location and size.
        /// </summary>
        public override Rectangle Bounds => GetRectangle();
        
        private Rectangle GetRectangle()
        {
            var aElement = mForm.FormElement;

            var aLocation = new Point(0, 0);
            var aSize = new Size(0, 0);

            // Without a form element the bounds are empty at 0,0.
            if (aElement != null)
            {
                aLocation = aElement.PointToScreen(Point.Empty);
                aSize = aElement.Size;
            }           

            // Unlike the tree objects, form bounds are reported without scaling.
            return new Rectangle(aLocation.X, aLocation.Y, aSize.Width, aSize.Height);
        }
        #endregion
    }
}
