/*
 * Exposes a cell's easy tag as an editable UI Automation element whose marker sits in the cell's
 * bottom-left corner. The value is read from the display's cell tags. A write goes through the
 * undo handler, so the change is recorded as an easy-tag insertion.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

using Cognex.InSight;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.UIA
{
    [ComVisible(true)]
    [Guid("20C65528-76C0-425D-8445-BCA8C4EEF83A")]
    internal class EasyTagProvider : BaseTagFragmentProvider
    {
        #region ctor
        public EasyTagProvider(int index, GridControlFragmentProvider parent) : base(index, parent)
        {
        }
        #endregion

        #region Sub-classes
        protected override string GetName()
        {
            return this.Location + ": EasyTag";
        }
        protected override Rectangle InternalGetBoundingRectangle()
        {
            Rectangle bounds = this.Display.Controller.CellToClient(this.Location);
            int x = bounds.Left + 0x4;
            // For client bounds with Left 10 and Bottom 50, the marker is the 4-by-4 square at x
            // 14, y 45, which is then converted to screen coordinates.
            int y = bounds.Bottom - 0x1 - 0x4;

            Rectangle tag = new Rectangle(x, y, 0x4, 0x4);
            return this.Display.RectangleToScreen(tag);
        }
        protected override string InternalGetValue()
        {
            SolmetorTag tag = this.Display.ResultsInternal.CellTags[this.Location];
            // A cell with no tag, or a tag that carries no easy tag, reads as an empty string
            // rather than null.
            if (tag == null)
            {
                return string.Empty;
            }

            SolmetorEasyTag easytag = SolmetorEasyTag.FromTag(tag);
            if (easytag == null)
            {
                return string.Empty;
            }
            return easytag.Text;
        }
        protected override void InternalSetValue(string value)
        {
            SolmetorCellTagCollection tags = this.Display.ResultsInternal.CellTags;
            SolmetorCellTag tag = tags.ExtractCellTag(Location);

            // An existing easy tag is reused when there is one, otherwise a new one is made. Null
            // input is stored as empty text, and ToTag writes it back into the tag.
            SolmetorEasyTag easytag = SolmetorEasyTag.FromTag(tag) ?? new SolmetorEasyTag();
            easytag.Text = value ?? string.Empty;
            SolmetorEasyTag.ToTag(tag, easytag);

            // The tag is applied through the undo handler as a one-tag collection rather than by
            // writing the cell tags directly.
            this.Display.InSightInternal.GetInternalIsp().UndoHandler.DoInsertEasyTag(new SolmetorCellTagCollection() { tag });
        }
        #endregion
    }
}
