/*
 * Exposes a TabControl to accessibility clients as a page tab list. Each of its pages becomes a
 * TabPageAccessibleObject child. On construction it writes the utility-generated name and a
 * description onto the control itself. Afterwards Name reads and writes that control property,
 * while child objects are created fresh on every request.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security;
using System.Windows.Automation.Provider;

using Telerik.WinControls.UI;
using Telerik.WinControls;

namespace Cognex.InSight.Controls.UI.Accessibility
{
    [ComVisible( true)]
    public class TabControlAccessibleObject : Control.ControlAccessibleObject
    {
        /// <summary>
        /// Each construction overwrites the control's AccessibleName and AccessibleDescription, so
        /// a name set earlier by other code does not survive.
        /// </summary>
        public TabControlAccessibleObject(TabControl tabControl) 
            : base( tabControl)
        {
            this.TabControl = tabControl;

            // let's call it utility every time to make sure we get the right name (unique and in sync)
            this.TabControl.AccessibleName = AccessibleObjectUtility.GetAccessibleName(this.TabControl);

            // the Accessible Description will be shown in the log as the StateName_StateDescription_state_... 
            var desc = string.Format( "This is the TabControl with control name '{0}'", tabControl.Name);
            this.TabControl.AccessibleDescription = desc;
        }

        public TabControl TabControl { get; protected set; }

        /// <summary>
        /// Reads and writes the control's own AccessibleName, so a change here is visible on the
        /// control too.
        /// </summary>
        public override string Name
        {
            get
            {
                return TabControl.AccessibleName;
            }
            set
            {
                TabControl.AccessibleName = value;
            }
        }

        public override string Description
        {
            get
            {
                return string.Format("This is the {0}.", Name);
            }
        }

        public override AccessibleRole Role
        {
            get
            {
                return AccessibleRole.PageTabList;
            }
        }
        
        public override int GetChildCount()
        {
            // One child per page in the control's Pages collection.
            var count = TabControl.Pages.Count;
            return count;
        }

        /// <summary>
        /// Out-of-range indices, including -1 from LastChild on an empty control, return null. A
        /// new page object is built on each call, so two calls for the same index give different
        /// instances.
        /// </summary>
        public override AccessibleObject GetChild(int index)
        {
            if( 0 <= index && index < GetChildCount())
            {
                var page = TabControl.Pages[index];
                var pageAo = GetPageAccessibleObject(page);
                return pageAo;
            }
            return null;
        }

        /// <summary>
        /// Virtual so that subclasses can supply their own page objects. A null page gives null.
        /// </summary>
        public virtual TabPageAccessibleObject GetPageAccessibleObject( RadPageViewPage page)
        {
            return page == null ? null : new TabPageAccessibleObject( page, this.TabControl, this);
        }

        /// <summary>
        /// Down and FirstChild return the first page, LastChild returns the last page, and every
        /// other direction gives null.
        /// </summary>
        public override AccessibleObject Navigate(AccessibleNavigation navdir)
        {
            switch (navdir)
            {
                case AccessibleNavigation.Down:
                case AccessibleNavigation.FirstChild:
                    return GetChild(0);

                case AccessibleNavigation.LastChild:
                    return GetChild(this.GetChildCount() - 1);

                default:
                    return null;
            }
        }

        /// <summary>
        /// The control bounds
        /// </summary>
        public override System.Drawing.Rectangle Bounds
        {
            get
            {
                return GetRectangle();
            }
        }

        /// <summary>
        ///   Returns the global rectangle
        /// </summary>
        /// <returns></returns>
        public Rectangle GetRectangle()
        {
            // The rectangle is taken from the control's view element and converted to screen
            // coordinates. With no view element it is an empty rectangle at the origin.
            RadPageViewElement viewElement = TabControl.ViewElement;
            Point position = new Point(0, 0);
            Size size = new Size( 0, 0);
            if( viewElement != null)
            {
                position = viewElement.PointToScreen(Point.Empty);
                size = viewElement.Size;
            }
            return new Rectangle(position.X, position.Y, size.Width, size.Height);
        }
    }
}
