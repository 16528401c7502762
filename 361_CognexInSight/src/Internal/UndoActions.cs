/*
 * Undo and redo actions for edits on an In-Sight sheet: setting one cell's comment, clearing
 * comments on a list of cells, clearing a range's contents, and filling a range with cell
 * references. Each action keeps what it needs to reverse itself. That state is either captured in
 * SaveState before Do or passed in by the caller. Changes go through the socket's sheet, and
 * several of its calls also run the sheet. Cost estimates an action's size from its stored text or
 * snapshot bytes.
 */
using System;
using System.Collections.Generic;

using Cognex.InSight.Cell;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.InSight.Internal
{
    public class UndoCellCommentsAction : UndoAction, IUndoAction
    {
        /// <summary>
        /// Only the description text is counted, not the size of the stored comments.
        /// </summary>
        public int Cost => UndoAction.BaseCost + UndoAction.CostOf(m_Text);
        private readonly SolmetorInSight m_InSight;
        private readonly SolmetorCogCellResult m_Cell;
        private SolmetorCellComment m_NewState;
        private SolmetorCellComment m_OldState;
        private readonly string m_Text;

        public UndoCellCommentsAction(SolmetorInSight inSight, SolmetorCogCellResult cell, SolmetorCellComment newComments, string text)
        {
            this.m_InSight = inSight;
            this.m_Cell = cell;
            this.m_NewState = newComments;
            this.m_Text = text;
        }

        public string Text => m_Text;

        /// <summary>
        /// Call this before Do, because m_OldState is only set here; otherwise Undo passes the
        /// field's default value.
        /// </summary>
        public void SaveState()
        {
            m_OldState = m_Cell.GetComment();
        }

        public void Do()
        {
            m_InSight.CogSocket.Sheet.SetCommentAndRunSheet(m_Cell, m_NewState);
        }

        /// <summary>
        /// Redo reapplies the same new comment, so it behaves exactly like Do.
        /// </summary>
        public void Redo()
        {
            m_InSight.CogSocket.Sheet.SetCommentAndRunSheet(m_Cell, m_NewState);
        }

        public void Undo()
        {
            m_InSight.CogSocket.Sheet.SetCommentAndRunSheet(m_Cell, m_OldState);
        }
    }

    public class UndoCellCommentsClearAction : UndoAction, IUndoAction
    {
        /// <summary>
        /// Each stored cell adds a flat 64 to the cost; for example, three cells add 192 on top of
        /// the base and text cost.
        /// </summary>
        public int Cost => UndoAction.BaseCost + UndoAction.CostOf(m_Text) + m_OldComments.Count * 64;
        private readonly SolmetorInSight m_InSight;
        private readonly SolmetorCellRange m_Range = SolmetorCellRange.Empty;
        private List<SolmetorCogCellResult> m_OldComments;
        private readonly string m_Text;

        public UndoCellCommentsClearAction(SolmetorInSight inSight, SolmetorCellRange range, List<SolmetorCogCellResult> oldComments, string text)
        {
            m_InSight = inSight;
            m_Range = range;
            m_OldComments = oldComments;
            m_Text = text;
        }

        public string Text => m_Text;

        /// <summary>
        /// Nothing is captured here because the prior comments arrive through the constructor as
        /// the caller's list of cell results.
        /// </summary>
        public void SaveState()
        {
        }

        public void Do()
        {
            // One empty comment instance is shared by every cell in the list.
            var cmnt = new SolmetorCellComment("");
            foreach (SolmetorCogCellResult comment in m_OldComments )
            {
                m_InSight.CogSocket.Sheet.SetCommentAndRunSheet(comment, cmnt);
            }
        }

        public void Redo()
        {
            var cmnt = new SolmetorCellComment("");
            foreach ( SolmetorCogCellResult comment in m_OldComments )
            {
                m_InSight.CogSocket.Sheet.SetCommentAndRunSheet( comment, cmnt);
            }
        }

        public void Undo()
        {
            // Cells whose stored Comment is empty, or whose GetComment returns null, are skipped,
            // so a comment is only written back to cells that had text.
            foreach (SolmetorCogCellResult comment in m_OldComments)
            {
                if ( comment.Comment.Length > 0 )
                {
                    SolmetorCellComment oldcmt = comment.GetComment();
                    if (oldcmt != null)
                    { 
                        this.m_InSight.CogSocket.Sheet.SetCommentAndRunSheet(comment, oldcmt);
                    }
                }
            }
        }

    }

    public class UndoClearContentAction : UndoRangeAction, IUndoAction
    {
        /// <summary>
        /// The base class must hold at least one stored range; entry 0 also supplies the Range used
        /// by Text and Redo.
        /// </summary>
        public int Cost => UndoAction.BaseCost + UndoAction.CostOf(StoredRanges[0].BackupData);

        #region Constructors

        public UndoClearContentAction(SolmetorInSight inSight, SolmetorCellRange cellRange, List<SolmetorCogCellResult> list)
            : base(inSight, cellRange)
        {
            m_OldCells = list;
        }

        #endregion

        #region Private Members
        protected SolmetorCellRange Range => StoredRanges[0].Range;
        #endregion

        #region IUndoAction Members

        public string Text => string.Format(Cognex.InSight.Properties.Resources.UndoActionClearContent, Range.ToString());
        /// <summary>
        /// Clears the whole stored range again and reruns the sheet in a single call.
        /// </summary>
        public override void Redo()
        {
            InSight.CogSocket.Sheet.ClearCellsContentsAndRun(Range);
        }
        private List<SolmetorCogCellResult> m_OldCells;

        #endregion

    }

    internal class UndoInsertReferences : UndoAction, IUndoAction
    {
        /// <summary>
        /// Both byte snapshots are counted, so the cost reflects their full size only after
        /// SaveState and Do have filled them.
        /// </summary>
        public int Cost => UndoAction.BaseCost + UndoAction.CostOf(m_OldDestCells) + UndoAction.CostOf(m_NewDestCells);
        #region Constructors

        internal UndoInsertReferences(SolmetorInSight insight, SolmetorReferenceRange refRange, SolmetorCellRange dest)
        {
            m_InSight = insight;
            m_RefRange = refRange;
            m_DestRange = dest;
        }

        #endregion

        #region IUndoAction Members

        public string Text => Cognex.InSight.Properties.Resources.UndoReferences;

        /// <summary>
        /// Call this before Do, because this snapshot of the destination cells is what Undo pastes
        /// back.
        /// </summary>
        public void SaveState()
        {
            m_OldDestCells = m_InSight.CogSocket.Sheet.CopyCells(m_DestRange);
        }

        public void Do()
        {
            int c;
            int i = 0;
            // Each destination cell gets a reference to the source cell at the same row and column
            // offset. For example, with the destination at (5,2) and the reference range at (0,0),
            // offset (1,1) puts a reference to (1,1) into (6,3). The absolute flags control how
            // that reference is written.
            while (i < m_DestRange.Rows)
            {
                c = 0;
                while (c < m_DestRange.Columns)
                {
                    SolmetorCellLocation destLoc = new SolmetorCellLocation(m_DestRange.Row + i, m_DestRange.Column + c);
                    String srcString = new SolmetorCellLocation(m_RefRange.Range.Row + i, m_RefRange.Range.Column + c).ToString(m_RefRange.AbsoluteColumn, m_RefRange.AbsoluteRow);
                    m_InSight.CogSocket.Sheet.PutCellExpressionAsync(destLoc, srcString);
                    c++;
                }
                i++;
            }

            // The sheet runs after all expressions are queued, and only then is the result
            // snapshotted, so Redo pastes the computed cells instead of rebuilding the
            // expressions.
            m_InSight.CogSocket.Sheet.Run(true);
            m_NewDestCells = m_InSight.CogSocket.Sheet.CopyCells(m_DestRange);
        }

        public void Redo()
        {
            m_InSight.PasteCells(m_DestRange, m_NewDestCells, false, true);
        }

        public void Undo()
        {
            m_InSight.PasteCells(m_DestRange, m_OldDestCells, false, true);
        }

        #endregion

        #region Private Members

        private readonly SolmetorInSight m_InSight;
        private readonly SolmetorReferenceRange m_RefRange;
        private readonly SolmetorCellRange m_DestRange;
        private byte[] m_OldDestCells;
        private byte[] m_NewDestCells;

        #endregion
    }

    /// <summary>
    /// Adds the drop location, owning InSight, modified ranges and values range for actions that
    /// edit cell properties.
    /// </summary>
    public interface IUndoPropertyAction : IUndoAction
    {
        SolmetorCellLocation DropLocation { get; set; }
        SolmetorInSight InSight { get; set; }
        SolmetorCellRange[] ModifiedCells { get; }
        SolmetorCellRange ValuesRange { get; }
    }
}
