/*
 * Builds a two-column TableLayoutPanel with labels in an auto-sized first column and controls in a
 * second column that takes the remaining width. A multiline edit-string control instead gets its
 * own row below its label, spanning both columns. ResizeTableToParent then switches a table from
 * fill docking to auto-sizing and keeps its minimum width tied to the parent's client width as the
 * parent resizes.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using System.Drawing;

namespace Cognex.InSight.EZBuilderView.Controls
{
    internal static class ControlTableHelper
    {
        /// <summary>
        /// Add the Controls into a table.
        /// </summary>
        /// <param name="controls">The list of to include in Table.</param>
        /// <param name="labels">The labels that parallel the control array for better readability.  They are in the same index position</param>
        /// <returns>Returns the TableLayoutPanel which conatins all the controls and labels in a table formatted view.</returns>
        public static TableLayoutPanel CreateControlTable(IEasyBuilderControl[] controls, IEasyBuilderControl[] labels)
        {
            var panel = CreatePanel();
            // Counts the rows inserted for multiline controls, so item i lands in row i +
            // extraRows; for example, if item 0 is multiline, label 0 goes in row 0, control 0 in
            // row 1, and label 1 in row 2.
            int extraRows = 0;
            for (int i = 0; i < controls.Length; i++)
            {
                // labels is read at the same index as controls, so it must be at least as long as
                // controls or this indexing throws.
                var label = labels[i];
                var control = controls[i];
                // RowCount and RowStyles are grown together so that every row added here has an
                // auto-size style.
                panel.RowCount++;
                panel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                panel.Controls.Add(label.RootControl, 0, i + extraRows);
                label.Anchor = AnchorStyles.Left;

                // This is cheesy, but I didn't want to include use of SolmetorEditStringControl in the interface that all controls implement.
                var editControl = control as SolmetorEditStringControl;
                if(editControl != null && editControl.Multiline)
                {
                    panel.RowCount++;
                    panel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                    extraRows++;
                    panel.Controls.Add(control.RootControl, 0, i + extraRows);
                    panel.SetColumnSpan(control.RootControl, 2);
                    // The extra height gives the multiline editor room for several lines of text
                    // in its full-width row.
                    control.RootControl.Height = control.RootControl.Height * 3;
                }
                else
                {
                    panel.Controls.Add(control.RootControl, 1, i + extraRows);
                }

                // Left and right anchoring stretches the control across its cell, and the 16-pixel
                // right margin keeps it clear of the panel edge.
                control.RootControl.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
                control.RootControl.Margin = new Padding(3,1,16,1);
            }
            panel.PerformLayout();
            return panel;
        }

        private static TableLayoutPanel CreatePanel()
        {
            var panel = new TableLayoutPanel();
            panel.ColumnCount = 2;
            panel.Dock = DockStyle.Fill;
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            return panel;
        }

        private static void AddEndOfTableSpacing(TableLayoutPanel panel)
        {
            panel.RowCount++;
            // The spacer row is given a fixed height equal to the panel's top plus bottom padding.
            panel.RowStyles.Add(new RowStyle(SizeType.Absolute, panel.Padding.Vertical));
            panel.Dock = DockStyle.Fill;
        }

        public static void ResizeTableToParent(TableLayoutPanel table, Control parent)
        {
            // The helper is not stored; it stays reachable through the handler it attaches to the
            // parent's Resize event.
            new ResizeHelper(table, parent);
        }

        private class ResizeHelper
        {
            public ResizeHelper(TableLayoutPanel panel, Control owner)
            {
                mPanel = panel;
                mOwner = owner;
                mOwner.Resize += HandleResize;
                // Docking is turned off so that AutoSize, not the parent, decides the panel's
                // size, with the panel pinned at the top-left corner.
                panel.Dock = DockStyle.None;
                panel.Location = new Point(0, 0);
                panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                panel.AutoSize = true;
                // The handler is called once right away so the minimum width is set before the
                // first resize; its arguments are ignored.
                HandleResize(null, null);
            }

            private void HandleResize(object sender, EventArgs ignored)
            {
                // Keeps the table 20 pixels narrower than the owner's client area, for example 280
                // for a 300-pixel-wide owner, while a minimum height of 0 leaves the height to
                // AutoSize.
                mPanel.MinimumSize = new Size(mOwner.ClientSize.Width - 20, 0);
            }

            private readonly TableLayoutPanel mPanel;
            private readonly Control mOwner;

        }
    }
}
