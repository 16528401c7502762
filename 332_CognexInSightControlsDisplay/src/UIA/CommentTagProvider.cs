/*
 * Exposes a cell's comment tag as an editable UI Automation element whose marker sits in the
 * cell's top-right corner. The value is read from the display's cell tags. A write goes through
 * the undo handler, so the change is recorded as a comment insertion.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

using Cognex.Telvaren.Controls;
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.UIA
{
    [ComVisible(true)]
    [Guid("1B732C85-9592-42F7-A2FA-D7078BCD8594")]
    internal class CommentTagProvider : BaseTagFragmentProvider
    {
        #region ctor
        public CommentTagProvider(int index, GridControlFragmentProvider parent)
            : base(index, parent)
        {
        }
        #endregion

        #region Sub-classes
        protected override string GetName()
        {
            return this.Location + ": Comment";
        }
        protected override Rectangle InternalGetBoundingRectangle()
        {
            Rectangle bounds = this.Display.Controller.CellToClient(this.Location);
            // For client bounds with Right 100 and Top 20, the marker is the 4-by-4 square at x
            // 95, y 24, which is then converted to screen coordinates.
            int x = bounds.Right - 0x1 - 0x4;
            int y = bounds.Top + 0x4;

            Rectangle tag = new Rectangle(x, y, 0x4, 0x4);
            return this.Display.RectangleToScreen(tag);
        }
        protected override string InternalGetValue()
        {
            SolmetorTag tag = this.Display.ResultsInternal.CellTags[this.Location];
            // A cell with no tag, or a tag that carries no comment, reads as an empty string
            // rather than null.
            if (tag == null)
            {
                return string.Empty;
            }

            SolmetorComment comment = SolmetorComment.FromTag(tag);
            if (comment == null)
            {
                return string.Empty;
            }
            return comment.Text;
        }
        protected override void InternalSetValue(string value)
        {
            SolmetorCellTagCollection tags = this.Display.ResultsInternal.CellTags;
            SolmetorCellTag tag = tags.ExtractCellTag(Location);

            // An existing comment on the tag is reused when there is one, otherwise a new one is
            // made. Null input is stored as empty text, and ToTag writes the comment back into the
            // tag.
            SolmetorComment comment = SolmetorComment.FromTag(tag) ?? new SolmetorComment();
            comment.Text = value ?? string.Empty;
            SolmetorComment.ToTag(tag, comment);

            // The tag is applied through the undo handler as a one-tag collection rather than by
            // writing the cell tags directly.
            this.Display.InSightInternal.GetInternalIsp().UndoHandler.DoInsertComment(new SolmetorCellTagCollection() { tag });
        }
        #endregion
    }
}
