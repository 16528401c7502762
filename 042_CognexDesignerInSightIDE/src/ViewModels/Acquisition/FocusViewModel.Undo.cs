/*
 * An undoable edit tied to one spreadsheet cell. SaveState copies the cell's data first. Do then
 * pushes changed argument values, writes the expression into the cell and copies the result. Undo
 * and Redo replay the original or latest argument values, paste the matching cell copy and reapply
 * focus and white balance regions when those are flagged. SaveState must run before Do so Undo has
 * old data to paste, and Do must run before Redo so the new data exists.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.ViewModels.PropertySheet;
using Cognex.InSight.Remoting.Serialization;
using Cognex.InSight.Undo;
using System;
using System.Threading.Tasks;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
    #region UNDO/REDO

    /// <summary>
    /// An undoable action encapsulating an image acquisition.
    /// </summary>
    internal class UndoAcquireImageAction : IUndoAction
    {
        /// <summary>
        /// The cell the action writes to, copies from and pastes into; its text also appears in the
        /// description.
        /// </summary>
        private SolmetorCellLocation m_Cell;
        private SolmetorInSight m_InSight;
        private string m_strExpression;
        private string m_strOriginalText;
        /// <summary>
        /// This array, the latest values and the arguments are indexed together: element ii of each
        /// belongs to the same argument.
        /// </summary>
        private string[] m_OriginalValues;
        private string m_strLatestText;
        private string[] m_LatestValues;
        private IMockedPropertySheetArgument[] m_Arguments;
        private byte[] m_OldCellData;
        private byte[] m_NewCellData;
        /// <summary>
        /// Set by Do when it writes the cell, and checked by Undo and Redo before they paste a cell
        /// copy.
        /// </summary>
        private bool m_fCellChanged;
        /// <summary>
        /// Undo and Redo resend a region only when its flag is set and the stored region for that
        /// direction is non-null.
        /// </summary>
        private bool m_fFocusRegionChanged;
        private bool m_fWhiteBalanceRegionChanged;
        private SolmetorCogRegion m_OriginalFocusRegion;
        private SolmetorCogRegion m_LatestFocusRegion;
        private SolmetorCogRegion m_OriginalWhiteBalanceRegion;
        private SolmetorCogRegion m_LatestWhiteBalanceRegion;

        /// <summary>
        /// Gets a description of what the undo action does.
        /// </summary>
        public string Text => string.Format(Properties.Resources.UndoActionPropertySheet, m_Cell.ToString());

        /// <summary>
        /// Perform the action.
        /// </summary>
        public async Task Do()
        {
            // The loop bound comes from the latest values, so the original values and arguments
            // need at least that many elements.
            for (int ii = 0; ii < m_LatestValues.Length; ii++)
            {
                string strOriginal = m_OriginalValues[ii];
                string strLatest = m_LatestValues[ii];

                // An argument is skipped when its ShouldAlwaysUpdate flag is set or its value did
                // not change; with original "5" and latest "7" it receives UpdateValue("7", true).
                if (!m_Arguments[ii].ShouldAlwaysUpdate && strOriginal != strLatest)
                {
                    await m_Arguments[ii].UpdateValue(strLatest, true);
                }
            }

            // An expression of "0" means no cell write, so the cell flag is not set here.
            if (m_strExpression != "0")
            {
                m_fCellChanged = true;
                await m_InSight.CogSocket.Sheet.PutCellExpressionAsync(m_Cell, m_strExpression);
                // Copying the cell after the write lets Redo restore it by pasting instead of
                // resending the expression.
                m_NewCellData = m_InSight.CogSocket.Sheet.CopyCells(new SolmetorCellRange(m_Cell));
            }
        }

        /// <summary>
        /// Perform the redo action.
        /// </summary>
        public async Task Redo()
        {
            for (int ii = 0; ii < m_LatestValues.Length; ii++)
            {
                if (m_OriginalValues[ii] != m_LatestValues[ii])
                {
                    await m_Arguments[ii].UpdateValue(m_LatestValues[ii], true);
                }
            }

            if (m_fCellChanged)
            {
                m_InSight.PasteCells(new SolmetorCellRange(m_Cell), m_NewCellData, false, true);
            }

            if (m_fFocusRegionChanged && null != m_LatestFocusRegion)
            {
                await m_InSight.CogSocket.Acq.PutFocusRegionSetting(m_LatestFocusRegion);
            }

            if (m_fWhiteBalanceRegionChanged && null != m_LatestWhiteBalanceRegion)
            {
                await m_InSight.CogSocket.Acq.PutWhiteBalanceRegionSetting(m_LatestWhiteBalanceRegion);
            }

            if (m_fWhiteBalanceRegionChanged && null != m_LatestWhiteBalanceRegion)
            {
                await m_InSight.CogSocket.Acq.PutWhiteBalanceRegionSetting(m_LatestWhiteBalanceRegion);
            }
        }

        /// <summary>
        /// Save the state of the spreadsheet prior to performing the action.
        /// </summary>
        public async Task SaveState()
        {
            // Awaiting a completed task only gives this synchronous copy an async signature.
            m_OldCellData = m_InSight.CogSocket.Sheet.CopyCells(new SolmetorCellRange(m_Cell));
            await Task.CompletedTask;
        }

        /// <summary>
        /// Perform the undo action.
        /// </summary>
        public async Task Undo()
        {
            // Undo writes back each original value that differs from its latest value.
            for (int ii = 0; ii < m_OriginalValues.Length; ii++)
            {
                if (m_OriginalValues[ii] != m_LatestValues[ii])
                {
                    await m_Arguments[ii].UpdateValue(m_OriginalValues[ii], true);
                }
            }

            if (m_fCellChanged)
            {
                m_InSight.PasteCells(new SolmetorCellRange(m_Cell), m_OldCellData, false, true);
            }

            // A null original region leaves the current focus setting unchanged.
            if (m_fFocusRegionChanged && m_OriginalFocusRegion != null)
            {
                await m_InSight.CogSocket.Acq.PutFocusRegionSetting(m_OriginalFocusRegion);
            }

            if (m_fWhiteBalanceRegionChanged && m_OriginalWhiteBalanceRegion != null)
            {
                await m_InSight.CogSocket.Acq.PutWhiteBalanceRegionSetting(m_OriginalWhiteBalanceRegion);
            }

            if (m_fWhiteBalanceRegionChanged && m_OriginalWhiteBalanceRegion != null)
            {
                await m_InSight.CogSocket.Acq.PutWhiteBalanceRegionSetting(m_OriginalWhiteBalanceRegion);
            }
        }
    };
    #endregion
}
