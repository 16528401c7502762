/*
 * Yields the panel controls for a tool: a picture box when the tool has a valid model image cell,
 * then a table when its list range is not empty, each titled from its cell comment.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Graphic;


namespace Cognex.InSight.EZBuilderView.ContextPane.ToolPanelControls
{
    using Resources = global::Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
    public static class TableProvider
    {
        /// <summary>
        /// Lazy, so nothing is created until the result is enumerated. A title falls back to a
        /// resource string only when the comment is null; an empty comment stays as an empty title.
        /// </summary>
        public static IEnumerable<Control> CreateControls(EasyBuilderSystem system, EasyBuilderTool tool, EventHandler trainEventHandler)
        {
            SolmetorCellLocation picCellLoc = tool.ModelImageLocation;
            if (picCellLoc.IsValid)
            {
                // Both controls get the same train handler.
                yield return new EasyBuilderPictureBox(system, tool, trainEventHandler)
                {
                    Text = tool.GetCellCommentText(picCellLoc) ?? Resources.InspectMyPartTrainedImage
                };
            }

            SolmetorCellRange table = tool.ListRange;
            if (!table.IsEmpty)
            {
                // Tag keeps the table's location on the control.
                yield return new EasyBuilderTable(system, tool, trainEventHandler)
                {
                    Text = tool.GetCellCommentText(table.Location) ?? Resources.Table,
                    Tag = table.Location
                };
            }
        }
    }
}
