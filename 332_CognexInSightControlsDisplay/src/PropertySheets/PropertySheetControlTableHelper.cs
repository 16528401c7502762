using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Common;

namespace Cognex.InSight.Controls.Display.PropertySheets
{
    /// <summary>
    /// Helpers for dealing with the TableLayoutPanel associated with
    /// a dialog box.
    /// </summary>
    internal static class PropertySheetControlTableHelper
    {
        private const int ScreenDialogMaximumWidth = 1000;
        private const int DialogHeightThatIsAlwaysLarge = 800;
        private const double AssumedDialogAspectRatio = 1.2;
        private const int MaxDesiredWidth = 200;

        /// <summary>
        /// Checks the screen that the given form is currently on to see
        /// if it is large enough to adjust the form's width so that it
        /// displays the table without horizontal scrolling.
        /// </summary>
        /// <param name="form">A form which has a TableLayoutPanel on it</param>
        /// <param name="table">The TableLayoutPanel on the form.</param>
        public static void UpdateSizeOfDialogToComfortableWidth(Form form, TableLayoutPanel table)
        {
            Rectangle formScreen = Screen.FromControl(form).WorkingArea;
            int maxWidth = Math.Min(formScreen.Width, ScreenDialogMaximumWidth);

            // See if the table needs to be wider than it is currently
            int comfortableTableWidth = GetComfortableTableWidth(table);
            // Clamped at zero so a table already wider than needed never shrinks the form.
            int extraTableWidth = Math.Max(0, comfortableTableWidth - table.Width);

            // Capped at the smaller of the working-area width and 1000, so a dialog never widens
            // past the screen; e.g. form 400 with 150 extra gives 550.
            int desiredFormWidth = Math.Min(maxWidth, form.Width + extraTableWidth);
            // Only the minimum width is raised, leaving the current minimum height untouched so
            // the user can still widen the dialog.
            form.MinimumSize = new Size(desiredFormWidth, form.MinimumSize.Height);

            // At low resolutions (800x600)., the dialog may be larger than the display.
            // Make sure the whole dialog is displayed.
            // 2011-06-02 The 226x200 dialogs are large enough when opened at 1400x1050.
            //      It is preferable to guess that would fit, rather than constantly resizing.
            if (form.Height < DialogHeightThatIsAlwaysLarge && form.Height < formScreen.Height)
            {
                // Height is the largest of width × 1.2, the minimum height and the current height,
                // so it only ever grows; e.g. width 600 gives at least 720.
                form.Height = MathUtils.Max((int)(desiredFormWidth * AssumedDialogAspectRatio),
                    form.MinimumSize.Height, form.Height);
            }
        }

        /// <summary>
        /// Returns a width for the given table layout panel that is the greater of the minimum
        /// width of the table, or the minimum width of the table plus enough to fit all the contents
        /// of the table onto one line.
        /// </summary>
        /// <param name="table">The TableLayoutPanel to measure.</param>
        private static int GetComfortableTableWidth(TableLayoutPanel table)
        {
            int widestRow = 0;

            // Check each row of the table to find the width of the widest row
            for (int row = 0; row < table.RowCount; row++)
            {
                int desiredRowWidth = 0;
                // Check each column to determine the desired width of this column
                for (int column = 0; column < table.ColumnCount; column++)
                {
                    // The cell may be empty. It may also contain a panel that contains row up/down buttons
                    Control control = table.GetControlFromPosition(column, row);
                    int cellWidth = 0;
                    if (control != null)
                    {
                        Panel panel = control as Panel;
                        if (panel != null)
                        {
                            // Panels hold several controls side by side, so their widths are
                            // summed instead of using the panel's own preferred size.
                            cellWidth = GetDesiredWidthOfPanel(panel);
                        }
                        else
                        {
                            // Preferred size with Size.Empty means unconstrained, so text is
                            // measured on one line; MinimumSize wins if larger.
                            cellWidth = Math.Max(control.GetPreferredSize(Size.Empty).Width,
                                control.MinimumSize.Width);
                        }
                    }
                    // A column may be as wide as the dialog, but being that wide is generally
                    // a mistake, and causes the dialog to be awkwardly wide.
                    cellWidth = Math.Min(cellWidth, MaxDesiredWidth);

                    // Remember that perhaps the table defines a default size for the item
                    var style = table.ColumnStyles[column];
                    if (style.SizeType == SizeType.Absolute)
                    {
                        // An absolute column style acts as a floor applied after the 200-pixel
                        // cap, so a fixed column can still exceed 200.
                        cellWidth = Math.Max((int)style.Width, cellWidth);
                    }

                    desiredRowWidth += cellWidth;
                }
                // See if this row is the widest
                widestRow = Math.Max(widestRow, desiredRowWidth);
            }
            // The result is zero for a table with no rows or columns, which leaves the form width
            // unchanged.
            return widestRow;
        }

        private static int GetDesiredWidthOfPanel(Panel panel)
        {
            int desiredWidth = 0;
            foreach (Control control in panel.Controls)
            {
                // Each child counts its preferred or minimum width, whichever is larger; margins
                // and spacing are not added.
                desiredWidth += Math.Max(control.GetPreferredSize(Size.Empty).Width, control.MinimumSize.Width);
            }

            return desiredWidth;
        }
    }
}
