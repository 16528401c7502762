using System;
using System.Drawing;
using System.Runtime.InteropServices;

using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.UIA
{
    /// <summary>
    /// The cell's symbolic tag (its name) as a UI Automation value: read from the job's tag map,
    /// written as the cell name navigator renames a cell (one undoable tag map edit, keeping the
    /// tag's flags).
    /// </summary>
    [ComVisible(true)]
    internal class SymbolicTagProvider : BaseTagFragmentProvider
    {
        public SymbolicTagProvider(int index, GridControlFragmentProvider parent)
            : base(index, parent)
        {
        }

        protected override string GetName()
        {
            return this.Location + ": SymbolicTag";
        }

        protected override Rectangle InternalGetBoundingRectangle()
        {
            // Four-pixel square inset four pixels from the top-left corner (the comment tag sits
            // at the top right, the EasyTag at the bottom left).
            Rectangle bounds = this.Display.Controller.CellToClient(this.Location);
            Rectangle tag = new Rectangle(bounds.Left + 0x4, bounds.Top + 0x4, 0x4, 0x4);
            return this.Display.RectangleToScreen(tag);
        }

        protected override string InternalGetValue()
        {
            SolmetorSymbolicTag tag = this.Display.InSightInternal.GetInternalIsp().EvMessageHandler.TagMapCollection[this.Location];
            return tag == null ? string.Empty : tag.Name;
        }

        protected override void InternalSetValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }
            SolmetorIspClient isp = this.Display.InSightInternal.GetInternalIsp();
            SolmetorSymbolicTagCollection current = isp.EvMessageHandler.TagMapCollection;
            SolmetorSymbolicTag oldTag = current[this.Location];
            SolmetorSymbolicTagCollection tags = new SolmetorSymbolicTagCollection(current);
            tags.Remove(this.Location);
            tags.Add(oldTag != null
                ? new SolmetorSymbolicTag(this.Location, value, oldTag.ExposeToOpc, oldTag.AuditMessage, oldTag.InEasyView)
                : new SolmetorSymbolicTag(this.Location, value, false, false, false));
            isp.UndoHandler.DoOpcTagEditor(current, tags);
        }
    }
}
