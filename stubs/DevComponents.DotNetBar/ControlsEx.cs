// Stands in for the commercial WinForms control suite DevComponents DotNetBar: its check box and combo box, which
// are the plain WinForms CheckBox and ComboBox, and its list view, a plain WinForms ListView that draws its own rows.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox
    {
    }

    public class ComboBoxEx : ComboBox
    {
    }

    /// <summary>A list view that draws its rows itself: each sub-item's text on the selection colour where selected.</summary>
    public class ListViewEx : ListView
    {
        public ListViewEx()
        {
            OwnerDraw = true;
        }

        /// <summary>The style of the list's border (its style class name).</summary>
        public ElementStyle Border { get; } = new ElementStyle();

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // In the details view the sub-items draw the row; the other views are drawn by the list view.
            e.DrawDefault = View != View.Details;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            base.OnDrawSubItem(e);
            bool selected = (e.ItemState & ListViewItemStates.Selected) == ListViewItemStates.Selected;
            using (var brush = new SolidBrush(selected ? SystemColors.Highlight : BackColor))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            if (e.SubItem != null)
            {
                TextRenderer.DrawText(e.Graphics, e.SubItem.Text, Font, e.Bounds, selected ? SystemColors.HighlightText : ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }
    }
}
