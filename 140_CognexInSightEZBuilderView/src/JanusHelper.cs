using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Janus.Windows.ExplorerBar;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.EditControls;

namespace Cognex.InSight.EZBuilderView
{
    /// <summary>
    /// Some helpful functions for the Janus grid ex.
    /// </summary>
    static class JanusHelper
    {

        /// <summary>
        /// The metallic style name from the Windows xp visual styles configuration file
        /// </summary>
        public const string MetallicStyle = "Metallic";

        /// <summary>
        /// The HomeStead style name from the Windows xp visual styles configuration file
        /// </summary>
        public const string HomesteadStyle = "HomeStead";

        /// <summary>
        /// The normal color style name from the Windows xp visual styles configuration file
        /// </summary>
        public const string NormalColorStyle = "NormalColor";

        /// <summary>
        /// Get an array of the currently selected indices from a Janus grid.
        /// </summary>
        /// <param name="grid">The grid</param>
        /// <returns>The row indices of the selected items.</returns>
        public static int[] SelectedIndices(Janus.Windows.GridEX.GridEX grid)
        {
            // An empty array, never null, is returned when the grid is null or nothing is
            // selected, so callers can iterate without a check.
            int[] indexArray = new int[] { };
            if (grid != null && grid.SelectedItems.Count > 0)
            {
                List<int> indexList = new List<int>();
                foreach (Janus.Windows.GridEX.GridEXSelectedItem item in grid.SelectedItems)
                {
                    // RowIndex is taken here, while Min and Max below use Position; the two can
                    // differ once rows are sorted, grouped or filtered.
                    indexList.Add(item.GetRow().RowIndex);
                }
                indexArray = indexList.ToArray();
            }
            return indexArray;
        }

        /// <summary>
        /// Find the miminum row position from a selected item collection.
        /// </summary>
        /// <param name="items">The selected items</param>
        /// <returns>The smallest row position, or -1.</returns>
        public static int Min(Janus.Windows.GridEX.GridEXSelectedItemCollection items)
        {
            // An empty or null collection yields -1, the same value the catch block returns, so
            // callers cannot tell "no selection" from a lookup failure.
            if (items == null || (items != null && items.Count == 0)) return -1;

            // Starting at int.MaxValue lets the first row position replace it; with at least one
            // item the result is always a real position.
            int minValue = int.MaxValue;

            try
            {
                foreach (Janus.Windows.GridEX.GridEXSelectedItem item in items)
                {
                    minValue = Math.Min(minValue, item.GetRow().Position);
                }
            }
            catch
            {
                // Any failure while reading a row discards partial results and reports -1 rather
                // than a wrong minimum.
                minValue = -1;
            }

            return minValue;
        }

        /// <summary>
        /// Find the maximum row position from a selected item collection.
        /// </summary>
        /// <param name="items">The selected items</param>
        /// <returns>The largest row position, or int.MaxValue.</returns>
        public static int Max(Janus.Windows.GridEX.GridEXSelectedItemCollection items)
        {
            // The empty and null sentinel is int.MaxValue, not -1, so code comparing against Min
            // and Max must treat this value as "none".
            if (items == null || (items != null && items.Count == 0)) return int.MaxValue;

            // Starting at int.MinValue lets the first row position replace it, so a single
            // selected row at position 3 gives 3.
            int maxValue = int.MinValue;

            try
            {
                foreach (Janus.Windows.GridEX.GridEXSelectedItem item in items)
                {
                    maxValue = Math.Max(maxValue, item.GetRow().Position);
                }
            }
            catch
            {
                // A failure while reading rows returns the same int.MaxValue sentinel as an empty
                // collection.
                maxValue = int.MaxValue;
            }

            return maxValue;
        }

        /// <summary>
        /// Set visual style information for the Janus grid x based on the user XP setting.
        /// </summary>
        /// <param name="janusGrid">The grid</param>
        public static void SetVisualStyleInformation(GridEX janusGrid)
        {
            // Both the user setting and the application's own visual style rendering must be on;
            // otherwise the grid falls through to Silver below.
            if (VisualStyleInformation.IsEnabledByUser && Application.RenderWithVisualStyles)
            {
                // The names compared here are the XP theme color scheme names held in the
                // constants above; the check is case-sensitive, so only exact matches pick Silver.
                switch (VisualStyleInformation.ColorScheme)
                {
                    case NormalColorStyle:
                        janusGrid.Office2007ColorScheme = Janus.Windows.GridEX.Office2007ColorScheme.Blue;
                        break;
                    case MetallicStyle:
                    case HomesteadStyle:
                        janusGrid.Office2007ColorScheme = Janus.Windows.GridEX.Office2007ColorScheme.Silver;
                        break;
                    // Any scheme not named above, including newer Windows themes, gets Blue, the
                    // same as NormalColor.
                    default:
                        janusGrid.Office2007ColorScheme = Janus.Windows.GridEX.Office2007ColorScheme.Blue;
                        break;
                }
                return;
            }

            // Classic or unthemed rendering always uses Silver.
            janusGrid.Office2007ColorScheme = Janus.Windows.GridEX.Office2007ColorScheme.Silver;
        }

        /// <summary>
        /// Set visual style information for the explorer bar based on the user XP setting.
        /// </summary>
        /// <param name="explorerBar">The explorer bar</param>
        public static void SetVisualStyleInformation(ExplorerBar explorerBar)
        {
            // Same mapping as the grid overload, but it uses the ExplorerBar enum, so the
            // overloads cannot share one helper without converting the enum types.
            if (VisualStyleInformation.IsEnabledByUser && Application.RenderWithVisualStyles)
            {
                switch (VisualStyleInformation.ColorScheme)
                {
                    case NormalColorStyle:
                        explorerBar.Office2007ColorScheme = Janus.Windows.ExplorerBar.Office2007ColorScheme.Blue;
                        break;
                    case MetallicStyle:
                    case HomesteadStyle:
                        explorerBar.Office2007ColorScheme = Janus.Windows.ExplorerBar.Office2007ColorScheme.Silver;
                        break;
                    default:
                        explorerBar.Office2007ColorScheme = Janus.Windows.ExplorerBar.Office2007ColorScheme.Blue;
                        break;
                }
                return;
            }

            explorerBar.Office2007ColorScheme = Janus.Windows.ExplorerBar.Office2007ColorScheme.Silver;
        }

        /// <summary>
        /// Set visual style information for the MultiColumnCombox based on the user XP setting.
        /// </summary>
        /// <param name="comboBox">The combo box</param>
        public static void SetVisualStyleInformation(MultiColumnCombo comboBox)
        {
            // The multi-column combo uses the GridEX color scheme enum, so this overload matches
            // the grid overload value for value.
            if (VisualStyleInformation.IsEnabledByUser && Application.RenderWithVisualStyles)
            {
                switch (VisualStyleInformation.ColorScheme)
                {
                    case NormalColorStyle:
                        comboBox.Office2007ColorScheme = Janus.Windows.GridEX.Office2007ColorScheme.Blue;
                        break;
                    case MetallicStyle:
                    case HomesteadStyle:
                        comboBox.Office2007ColorScheme = Janus.Windows.GridEX.Office2007ColorScheme.Silver;
                        break;
                    default:
                        comboBox.Office2007ColorScheme = Janus.Windows.GridEX.Office2007ColorScheme.Blue;
                        break;
                }
                return;
            }

            comboBox.Office2007ColorScheme = Janus.Windows.GridEX.Office2007ColorScheme.Silver;
        }

        /// <summary>
        /// Set visual style information for the EditBox (text box) based on the user XP setting.
        /// </summary>
        /// <param name="textBox">The text box</param>
        public static void SetVisualStyleInformation(EditBox textBox)
        {
            // The edit box also takes the GridEX color scheme enum.
            if (VisualStyleInformation.IsEnabledByUser && Application.RenderWithVisualStyles)
            {
                switch (VisualStyleInformation.ColorScheme)
                {
                    case NormalColorStyle:
                        textBox.Office2007ColorScheme = Janus.Windows.GridEX.Office2007ColorScheme.Blue;
                        break;
                    case MetallicStyle:
                    case HomesteadStyle:
                        textBox.Office2007ColorScheme = Janus.Windows.GridEX.Office2007ColorScheme.Silver;
                        break;
                    default:
                        textBox.Office2007ColorScheme = Janus.Windows.GridEX.Office2007ColorScheme.Blue;
                        break;
                }
                return;
            }

            textBox.Office2007ColorScheme = Janus.Windows.GridEX.Office2007ColorScheme.Silver;
        }

        /// <summary>
        /// Set visual style information for the Janus combo box based on the user XP setting.
        /// </summary>
        /// <param name="comboBox">The combo box</param>
        public static void SetVisualStyleInformation(UIComboBox comboBox)
        {
            // The UI combo box takes the Janus.Windows.UI enum; the rule is the same: NormalColor
            // or unknown gives Blue, Metallic or HomeStead gives Silver, and no visual styles
            // gives Silver.
            if (VisualStyleInformation.IsEnabledByUser && Application.RenderWithVisualStyles)
            {
                switch (VisualStyleInformation.ColorScheme)
                {
                    case NormalColorStyle:
                        comboBox.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Blue;
                        break;
                    case MetallicStyle:
                    case HomesteadStyle:
                        comboBox.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Silver;
                        break;
                    default:
                        comboBox.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Blue;
                        break;
                }
                return;
            }

            comboBox.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Silver;
        }

        /// <summary>
        /// Auto adjust the columns based on the text content inside of the items/rows.
        /// </summary>
        /// <param name="janusGrid">The grid</param>
        public static void AutoAdjustColumnWidth(GridEX janusGrid)
        {
            Graphics g = null;
            // CreateGraphics can fail, for example before the window handle exists; the failure is
            // swallowed, g stays null and the method does nothing.
            try
            {
                g = janusGrid.CreateGraphics();
            }
            catch
            {
            }

            if (g != null)
            {
                try
                {
                    SizeF spacingSize = g.MeasureString(" ", janusGrid.Font);
                    // The width of one space, rounded, is the padding unit; a 4.4 pixel space
                    // becomes 4, and 8 pixels are added in total.
                    int spacingWidth = (int)Math.Round(spacingSize.Width);
                    foreach (GridEXColumn column in janusGrid.RootTable.Columns)
                    {
                        int currentWidth = column.Width;
                        // Only the caption text is measured, not the cell contents; for example a
                        // 57.6 pixel caption with a 4 pixel space needs 58 + 8 = 66.
                        int neededWidth = (int)Math.Round(g.MeasureString(column.Caption, janusGrid.Font).Width) + (spacingWidth * 2);
                        // Columns are only ever widened, never narrowed, so widths the user or
                        // designer set larger are kept.
                        if (currentWidth < neededWidth)
                        {
                            column.Width = neededWidth;
                        }
                    }

                }
                catch
                {

                }
                finally
                {
                    // Dispose runs even if measuring throws, so the Graphics handle is always
                    // released.
                    g.Dispose();
                    g = null;
                }
            }
        }
    }
}
