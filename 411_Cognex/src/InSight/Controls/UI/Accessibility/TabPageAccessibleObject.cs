/*
 * Represents one RadPageViewPage of a TabControl as a page tab under its
 * TabControlAccessibleObject. Its name and description are fixed in the constructor from the
 * page's Name and Text. Its children are the page's child controls, each wrapped through
 * AccessibleObjectUtility. Navigation to sibling pages goes back through the parent object, and
 * Bounds come from the page's tab item.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using System.Linq;

using Telerik.WinControls.UI;
using Telerik.WinControls;

namespace Cognex.InSight.Controls.UI.Accessibility
{
    [ComVisible( true)]
    public class TabPageAccessibleObject : Control.ControlAccessibleObject
    {
        /// <summary>
        /// Parent object used for Up navigation and for reaching sibling pages; the parent's
        /// GetChild bounds check turns off-the-end moves into null.
        /// </summary>
        protected readonly TabControlAccessibleObject mParent = null;

        public TabPageAccessibleObject(RadPageViewPage page, TabControl tabControl, TabControlAccessibleObject parent)
            : base(tabControl)
        {
            this.Page = page;
            this.TabControl = tabControl;
            mParent = parent;
            // Example: a page named "pageSettings" with text "Settings" gets the name
            // "pageSettings" and the description "pageSettings Page with text 'Settings'".
            this.AccessibleName = string.Format("{0}", Page.Name);
            this.AccessibleDescription = string.Format("{0} Page with text '{1}'", AccessibleName, Page.Text);  // the first AccessibleDescription seems to be used for the UIMap name
        }

        public TabControl TabControl { get; }
        public RadPageViewPage Page { get; }
        public string AccessibleName { get; protected set; }
        /// <summary>
        /// The name is set in the constructor; assignments through this setter are ignored.
        /// </summary>
        public override string Name
        {
            get
            {
                return AccessibleName;
            }
            set
            {
            }
        }
        public string AccessibleDescription { get; protected set; }
        public override string Description
        {
            get
            {
                return AccessibleDescription;
            }
        }

        public override AccessibleRole Role
        {
            get
            {
                return AccessibleRole.PageTab;
            }
        }

        public override Rectangle Bounds
        {
            get
            {
                return GetPageRectangle();
            }
        }

        /// <summary>
        ///   The TabPageAccessibleObject's parent is the TabControlAccessibleObject.
        /// </summary>
        public override AccessibleObject Parent
        {
            get { return mParent; }
        }

        /// <summary>
        /// GetFocused and GetSelected both return this only when the control's SelectedPage equals
        /// this page, compared with Equals called on SelectedPage; otherwise they return null.
        /// </summary>
        public override AccessibleObject GetFocused()
        {
            if( !TabControl.SelectedPage.Equals(Page))
            {
                return null;
            }
            return this;
        }

        public override AccessibleObject GetSelected()
        {
            if( !TabControl.SelectedPage.Equals(Page))
            {
                return null;
            }
            return this;
        }

        public override int GetChildCount()
        {
            // Counts the sequence returned by Page.Children(), enumerating it again on every call.
            var childCount = Page.Children().Count();
            return childCount;
        }

        public override AccessibleObject GetChild(int index)
        {
            // Enumerates Page.Children() again and wraps the control at that position. An index
            // outside the range, such as -1 from LastChild on an empty page, returns null.
            if( 0 <= index && index < GetChildCount())
            {
                var pageControl = Page.Children().ElementAt( index);
                return GetPageControlAccessibleObject(pageControl);
            }
            return null;
        }

        public AccessibleObject GetPageControlAccessibleObject(Control pageControl)
        {
            if( pageControl != null)
            {
                // The utility chooses a type-specific object, such as a grid, tree, tab control,
                // check box or button object, and otherwise the control's own accessibility
                // object.
                return AccessibleObjectUtility.GetAccessibleObjectForUnknownControlType( pageControl);
            }
            return null;
        }

        private int GetPageIndex()
        {
            // Position of this page in the control's Pages collection, as used by the parent's
            // GetChild; -1 when the page is not found.
            var index = TabControl.Pages.IndexOf(Page);
            return index;
        }

        /// <summary>
        /// Right and Next ask the parent for the page at index+1, and Left and Previous ask for
        /// index-1. For the first page, Previous asks for index -1 and gets null. Down and
        /// FirstChild return the first child control, and LastChild returns the last one.
        /// </summary>
        public override AccessibleObject Navigate(AccessibleNavigation navdir)
        {
            switch (navdir)
            {
                case AccessibleNavigation.Down:
                    return GetChild(0);
                
                case AccessibleNavigation.Right:
                case AccessibleNavigation.Next:
                    return mParent.GetChild(this.GetPageIndex() + 1);
                
                case AccessibleNavigation.Up:
                    return mParent;
                
                case AccessibleNavigation.Left:
                case AccessibleNavigation.Previous:
                    return mParent.GetChild(this.GetPageIndex() - 1);

                case AccessibleNavigation.FirstChild:
                    return this.GetChild(0);

                case AccessibleNavigation.LastChild:
                    return this.GetChild(this.GetChildCount() - 1);

                default:
                    return null;
            }
        }

        public RadElement GetPageElement()
        {
            // The page's tab item element, which supplies the on-screen tab rectangle rather than
            // the page content area.
            return Page.Item;
        }

        public Rectangle GetPageRectangle()
        {
            // The item's top-left corner is converted to screen coordinates. With no item the
            // result is an empty rectangle at the origin.
            var pageElement = GetPageElement();
            Point position = new Point(0, 0);
            Size size = new Size( 0, 0);
            if( pageElement != null)
            {
                position = pageElement.PointToScreen(Point.Empty);
                size = pageElement.Size;
            }
            return new Rectangle(position.X, position.Y, size.Width, size.Height);
        }

        /// <summary>
        /// For debugging
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The text includes the accessible name so that objects can be told apart in a
            // debugger.
            return "TabPageAccessibleObject: '" + Name + "'";
        }
    }
}
