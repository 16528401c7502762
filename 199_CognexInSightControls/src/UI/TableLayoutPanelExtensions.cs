using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Sizes a column of a table layout panel to the controls it holds (buttons whose text length
    /// depends on the language).
    /// </summary>
    public static class TableLayoutPanelExtensions
    {
        /// <summary>
        /// The width the widest of the controls needs (its preferred width plus its margins); the
        /// column is set to that absolute width.
        /// </summary>
        public static float DetermineColumnSize(this TableLayoutPanel panel, int column, params Control[] controls)
        {
            float width = controls.Where(c => c != null)
                .Select(c => (float)(c.GetPreferredSize(Size.Empty).Width + c.Margin.Horizontal))
                .DefaultIfEmpty(0f)
                .Max();
            panel.ChangeColumnSize(column, width);
            return width;
        }

        /// <summary>
        /// Sets the column to the absolute width.
        /// </summary>
        public static void ChangeColumnSize(this TableLayoutPanel panel, int column, float width)
        {
            panel.SuspendLayout();
            while (panel.ColumnStyles.Count <= column)
                panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            panel.ColumnStyles[column] = new ColumnStyle(SizeType.Absolute, width);
            panel.ResumeLayout(true);
        }
    }
}
