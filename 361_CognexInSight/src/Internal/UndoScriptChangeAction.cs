/*
 * Gives a script edit the same undo and redo as a property-sheet change of a cell's expression,
 * with its own description text.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.NetworkServer.ServiceBase;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Perform an undo/redo on a script change
    /// </summary>
    [Guid("95711172-4ACC-40A1-9EFE-AE67ABCEF007")]
    public class UndoScriptChangeAction : UndoPropertySheetAction
    {
        public UndoScriptChangeAction(SolmetorIspClient isp, SolmetorCellLocation cellLocation, string newExpression, SolmetorCellRange activeRange)
            : base(isp, cellLocation, newExpression, activeRange)
        {
        }

        public override string Text
        {
            // Puts the base class's Cell value into the script-edit message.
            get { return string.Format(Cognex.InSight.Resources.InSight.UndoScriptEdit, this.Cell); }
        }
    }
}
