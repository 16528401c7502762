/*
 * Pairs a list view subitem with a Windows Forms control, so CogIOListView's GetSubItemBounds can
 * fetch that control through the control property and lay it over the cell when its column is
 * active. The constructors differ only in which base ListViewSubItem constructor runs, and each
 * stores the given control as it is, null included.
 */
using System.Drawing;
using System.Windows.Forms;
namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// CogIOListViewSubItem allows user to place a specified Windows Forms control into the rectangle bounds of a ListViewItem.SubItem
    /// </summary>
    internal class CogIOListViewSubItem: ListViewItem.ListViewSubItem
    {
        private Control _control;
        public Control control
        {
            get { return _control; }
            set
            {
                if (_control != value)
                {
                    _control = value;
                }
            }
        }
        public CogIOListViewSubItem(Control control)
        {
            _control = control;
        }
        public CogIOListViewSubItem(ListViewItem owner, string text, Control control): base(owner, text)
        {
            _control = control;
        }
        public CogIOListViewSubItem(ListViewItem owner, string text,
            Color foreColor, Color backColor, Font font, Control control)
            : base(owner, text, foreColor, backColor, font)
        {
            _control = control;
        }
    }
}
