using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.IO;
using Cognex.Telvaren;
using Cognex.Telvaren.Implementation;

using Cognex.InSight.Cell;
using Cognex.InSight.Internal.Resources;
using System.Collections.Generic;

namespace Cognex.InSight.Internal
{
    [GuidAttribute("82648753-BB8A-4490-A8A9-488207BA0922")]
    public class UndoEventArgs
    {
        public UndoEventArgs(UndoEventType type)
        {
            mEventType = type;
        }

        private readonly UndoEventType mEventType;

        /// <summary>
        /// File I/O operation performed
        /// </summary>
        public UndoEventType EventType
        {
            get { return mEventType; }
        }
    }
    
    //**********************************************************************
    /// <summary>
    /// implements miscellaneous internal undo actions
    /// </summary>
    [GuidAttribute("97CA89AC-DF78-4AF6-8C53-AA65AF020925")]
    public abstract class UndoAction
    {
        /// <summary>
        /// optimistic estimate of the memory used by a byte array
        /// </summary>
        /// <param name="tag">the byte array to be measured</param>
        public static int CostOf(byte[] tag)
        {
            if (null == tag)
            {
                // A null reference is costed as one pointer-sized slot. An array adds 16 bytes of
                // overhead, e.g. 100 bytes cost 116.
                return sizeof(int);
            }
            return tag.Length + 16;
        }

        /// <summary>
        /// return a very rough measure of the memory consumption of this undo action
        /// </summary>
        /// <param name="tag">the int array to be measured</param>
        public static int CostOf(Int32[] tag)
        {
            if (null == tag)
            {
                return sizeof(int);
            }
            // For example, 10 ints cost 10 * 4 + 16 = 56.
            return tag.Length * sizeof(int) + 16;
        }

        /// <summary>
        /// return a very rough measure of the memory consumption of this undo action
        /// </summary>
        public static int CostOf(string name)
        {
            if (null == name)
            {
                return sizeof(int);
            }
            // Strings are costed at two bytes per char, e.g. "abc" costs 22.
            return name.Length * sizeof(char) + 16;
        }


        //**********************************************************************
        /// <Summary>
        /// return a very rough measure of the memory consumption of this undo action
        /// </Summary>
        //----------------------------------------------------------------------
        public static int CostOf(SolmetorCellTagCollection tags)
        {
            if (null == tags)
            {
                return sizeof(int);
            }

            // 128 is a fixed base cost for the collection. Each entry then adds its payload size,
            // or 256 when the type is unknown.
            int cost = 128;

            foreach (SolmetorCellTag tag in tags)
            {
                foreach (DictionaryEntry entry in tag)
                {
                    if (entry.Value is byte[])
                    {
                        cost += ((byte[])entry.Value).Length;
                    }
                    else if (entry.Value is SolmetorTagReader)
                    {
                        SolmetorTagReader reader = (SolmetorTagReader)entry.Value;
                        // This uses the full backing buffer length, which may be larger than the
                        // data actually written.
                        cost += ((MemoryStream)(reader.BinaryReader.BaseStream)).GetBuffer().Length;
                    }
                    else
                    {
                        cost += 256;
                    }
                }
            }

            return cost;
        }


        /// <summary>
        /// return a very rough measure of the memory consumption of this undo action
        /// </summary>
        public static int CostOf(SolmetorSymbolicTagCollection symbolicTag)
        {
            if (null == symbolicTag)
            {
                return sizeof(int);
            }

            // the symbolic tag is a relatively small amount of memory because expressions
            // are compiled and only referenced by the cell.  A rough guess of the size of
            // both objects would be 2 * (a couple of (local) strings and a cell location (2*sizeof(int))).
            int cost = 128;
            foreach (SolmetorSymbolicTag tag in symbolicTag)
            {
                // For example, a tag named "Exp" costs 6 + 16 + 32 = 54 on top of the base 128.
                cost += UndoAction.CostOf(tag.Name) + 32;
            }
            return cost;
        }

        /// <summary>
        /// return a very rough measure of the memory consumption of this undo action
        /// </summary>
        public static int CostOfSolmetorCells(ArrayList cells)
        {
            if (null == cells)
            {
                return sizeof(int);
            }

            int cost = 128;
            foreach (SolmetorCell cell in cells)
            {
                // locations are a trivial size; localValueTable references compiled synbols.
                // has the largest cost contribution here
                cost += UndoAction.CostOf(cell.GetExpression()) + UndoAction.CostOf(cell.Text) + 256;
            }
            return cost;
        }
    }
    
    //**********************************************************************
    /// <summary>
    /// UndoAction for actions that need to recapture the entire sheet for Undo.
    /// Saves the entire sheet when the state is saved and restores it on Undo.
    /// </summary>
    [GuidAttribute("0A13D89F-ECA1-4C04-8603-EC8C13634F50")]
    public abstract class UndoEntireSheetAction : UndoAction
    {
        /// <summary>
        /// Initializes the action with the range of the entire sheet
        /// </summary>
        /// <param name="isp">the active ISP client</param>
        internal UndoEntireSheetAction(SolmetorIspClient isp)
            : base()
        {
            m_Isp = isp;
            // Spans every row, including extra ones, so the backup and restore cover the whole
            // sheet regardless of the range acted on.
            m_Sheet = new SolmetorCellRange(0, 0, m_Isp.ProcessorConstants.SpreadsheetTotalRows,
                m_Isp.ProcessorConstants.SpreadsheetColumns);
        }

        /// <summary>
        /// capture the undo state of the entire sheet
        /// </summary>
        public virtual void SaveState()
        {
            // SaveState must run before Do. Otherwise Undo restores a null backup.
            m_BackupSheet = m_Isp.UndoHandler.SendBackupCopy(m_Sheet);
        }

        /// <summary>
        /// Perform an undoable action on the ISP.  Equivalent to Redo.
        /// </summary>
        public virtual void Do()
        {
            Redo();
        }

        /// <summary>
        /// Restores the entire sheet captured by SaveState, reversing what Redo() did.
        /// </summary>
        public virtual void Undo()
        {
            // Undo restores the whole sheet, so it also discards any other changes made since
            // SaveState.
            m_Isp.SendRestorePaste(m_Sheet, m_BackupSheet);
        }

        /// <summary>
        /// Performs the reversible operation being wrapped by this undo action.
        /// </summary>
        abstract public void Redo();

        /// <summary>
        /// estimates the memory consumed by the entire sheet
        /// </summary>
        public virtual int Cost
        {
            get
            {
                return 128 + UndoAction.CostOf(m_BackupSheet);
            }
        }

        protected SolmetorIspClient m_Isp;
        private readonly SolmetorCellRange m_Sheet;
        private byte[] m_BackupSheet;
    }

    internal class UndoPasteAction : UndoEntireSheetAction, IUndoAction
    {
        private SolmetorCellRange m_CellRange;

        internal UndoPasteAction(SolmetorIspClient isp, SolmetorCellRange cellRange)
            : base(isp)
        {
            m_CellRange = cellRange;
            // The clipboard is captured at construction, so Redo repastes the original data even
            // after the clipboard changes.
            m_PasteData = SolmetorCellTransferable.GetClipboard();
        }

        internal UndoPasteAction(SolmetorIspClient isp, SolmetorCellRange cellRange, byte[] pasteData)
            : base(isp)
        {
            m_CellRange = cellRange;
            m_PasteData = pasteData;
        }

        public string Text
        {
            get
            {
                return Strings.UndoActionPaste(m_CellRange.ToString());
            }
        }
        public override void Redo()
        {
            m_Isp.SendPaste(m_CellRange, m_PasteData);
        }

        public override int Cost
        {
            get
            {
                return base.Cost + UndoAction.CostOf(m_PasteData);
            }
        }
        private readonly byte[] m_PasteData;
    }

    //**********************************************************************
    /// <summary>
    /// Undoable action for Cut and Paste operation
    /// </summary>
    [GuidAttribute("8C785FBB-6F57-4FDE-8BCC-3EAF0944ABFB")]
    public class UndoCutAndPasteAction : UndoEntireSheetAction, IUndoAction
    {
        /// <summary>
        /// Constructs an UndoCutAndPasteAction with a cut and paste range, which are cell ranges.
        /// </summary>
        public UndoCutAndPasteAction(SolmetorIspClient isp, SolmetorCellRange cutRange, SolmetorCellRange pasteRange)
            : base(isp)
        {
            m_CutRange = cutRange;
            m_PasteRange = pasteRange;
        }
        
        public string Text
        {
            get
            {
                return Strings.UndoActionPaste(m_PasteRange.ToString());
            }
        }

        /// <summary>
        /// Performs the original Cut and Paste operation
        /// </summary>
        public override void Redo()
        {
            // The cut is repeated on each Redo, and its data comes from the device at that moment
            // rather than being cached.
            byte [] pasteData = m_Isp.UndoHandler.SendCut(m_CutRange);
            m_Isp.SendPaste(m_PasteRange, pasteData);
        }

        private readonly SolmetorCellRange m_CutRange;
        private SolmetorCellRange m_PasteRange;
    }

    //**********************************************************************
    /// <summary>
    /// implements undoable clear commands (contents only, format and contents, formating only)
    /// </summary>
    internal class UndoClearContentsAction : UndoEntireSheetAction, IUndoAction
    {
        /// <summary>
        /// construct undo action based on a selected area to be cleared
        /// </summary>
        /// <param name="isp">the active ISP client</param>
        /// <param name="cellRange">the selected area to be cleared</param>
        internal UndoClearContentsAction(SolmetorIspClient isp, SolmetorCellRange cellRange)
            : base(isp)
        {
            m_CellRange = cellRange;
                               
            // get a copy of the tags that might overlap this range
            if (isp.Results.CellTags != null)
            {
                // Tags overlapping the range are copied with pictures cleared and content entries
                // removed. Redo sends these stripped tags back, so only non-content tag data
                // survives the clear.
                m_Tags = isp.Results.CellTags.ExtractCellTags(cellRange, false);
                foreach (SolmetorCellTag tag in m_Tags)
                {
                    SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);
                    if (format != null) {
                        format.SetPicture(null);
                    }
                    PurgeContentFromTag(tag);
                }
            }
        }

        /// <summary>
        /// Removes all entries whose key starts with "content:" from the tag.
        /// </summary>
        public static void PurgeContentFromTag(SolmetorCellTag tag)
        {
            // Keys are gathered first, because removing entries while enumerating the tag would
            // invalidate the enumerator.
            System.Collections.ArrayList toRemove = new System.Collections.ArrayList();
            foreach (DictionaryEntry entry in tag)
            {
                if (((string)entry.Key).StartsWith("content:"))
                {
                    toRemove.Add((string)entry.Key);
                }
            }

            foreach (string key in toRemove)
            {
                tag.Remove(key);
            }
        }

        public string Text
        {
            get
            {
                return Strings.UndoActionClear(m_CellRange.ToString());
            }
        }

        /// <summary>
        /// clear selected region, including all its tags
        /// </summary>
        public override void Redo()
        {
            // ignore any write permission errors.
            try
            {
                // Tags are sent before clearing, and the reread happens without raising the
                // results event. A locked device skips the tag update but still clears.
                m_Isp.TagHandler.SendTagsAndGetNewResults(null, m_Tags, null, null, false);
            }
            catch (SolmetorInSightLockedException)
            {
            }

            m_Isp.UndoHandler.SendClear(m_CellRange);
        }

        private SolmetorCellRange m_CellRange;
        /// <summary>
        /// This stays null when no cell tags were loaded. Redo then sends no cell tags, and its
        /// cost counts as one pointer.
        /// </summary>
        private readonly SolmetorCellTagCollection m_Tags;

        /// <summary>
        /// return a very rough measure of the memory consumption of this undo action
        /// </summary>
        public override int Cost
        {
            get
            {
                return base.Cost + UndoAction.CostOf(m_Tags);
            }
        }
    }

    internal class UndoClearOpcTagsHelper
    {
        /// <summary>
        /// cache results, formula, and whether in easy view for selected range
        /// </summary>
        /// <param name="isp">active client</param>
        /// <param name="cellRange">overlapping range for EasyView synchronization</param>
        public UndoClearOpcTagsHelper(SolmetorIspClient isp, SolmetorCellRange cellRange)
        {
            m_Isp = isp;
            m_Cells = new ArrayList();
            m_InEasyViewCellRange = new Dictionary<SolmetorCellLocation, bool>();

            m_CellRange = cellRange;
            int hash;
            SolmetorCellLocation lastLocation = cellRange.LastLocation;
            // The loop relies on Results.Cells being ordered by location hash and stops at the
            // first cell past the last corner. Cells in range but with a hash above that value
            // would be missed.
            hash = lastLocation.GetHashCode();

            foreach (SolmetorCell cell in isp.Results.Cells)
            {
                if (cell.Location.GetHashCode() > hash)
                {
                    break;
                }
                if (cellRange.Contains(cell.Location))
                {
                    if (cell.SymbolicTag != null)
                    {
                        // Records each named cell's EasyView flag so Undo can restore it after
                        // names are reset.
                        m_InEasyViewCellRange[cell.Location] = isp.EvMessageHandler.TagMapCollection[cell.Location].InEasyView;
                        m_Cells.Add(cell);
                    }
                }
            }
        }

        /// <summary>
        /// remove names from all cells in the selected range and clear the corresponding EV items
        /// </summary>
        public void Redo()
        {
            // remove the names
            foreach (SolmetorCell cell in m_Cells)
            {
                // Failures are ignored per cell so that one bad cell does not stop the others from
                // being cleared.
                try
                {
                    m_Isp.EvMessageHandler.SendClearName(cell.Location, cell.SymbolicTag);
                }
                catch (Exception)
                {
                }
            }
            // remove the EV items
            try
            {
                SolmetorEasyViewHelper.ClearEasyViewItems(m_CellRange, m_Isp);
            }
            catch (Exception) { }

        }
        /// <summary>
        /// restore the names and EV items
        /// </summary>
        public void Undo()
        {
            // put names back on tags
            foreach (SolmetorCell cell in m_Cells)
            {
                try
                {
                    // The name is set first so that the tag map holds an entry to update. The
                    // saved EasyView flag is then reapplied to it.
                    m_Isp.EvMessageHandler.SendSetCellName(cell.Location, cell.SymbolicTag, true);
                    // used existing map to preserve ExposeToOpc and AuditMessage
                    SolmetorSymbolicTag tagMap = m_Isp.EvMessageHandler.TagMapCollection[cell.Location];
                    // initialize the InEasyView status of all the tags
                    m_Isp.EvMessageHandler.TagMapCollection.UpdateTag(ref tagMap, tagMap.Location, tagMap.Name,
                        tagMap.ExposeToOpc, tagMap.AuditMessage, m_InEasyViewCellRange[cell.Location]);

                }
                catch (Exception)
                {
                }
            }

            // synchronize the EV item list
            try
            {
                // EasyView items are rebuilt once after all names are restored, not once per cell.
                SolmetorEasyViewHelper.SynchronizeEasyViewItems(m_Isp.EvMessageHandler.TagMapCollection, m_Isp);
            }
            catch (Exception)
            {
            }
        }


        private readonly SolmetorIspClient m_Isp;
        private readonly ArrayList m_Cells;
        private readonly Dictionary<SolmetorCellLocation, bool> m_InEasyViewCellRange;

        private readonly SolmetorCellRange m_CellRange;

        /// <summary>
        /// estimate the total memory space required for the cached cells
        /// </summary>
        public int Cost
        {
            get
            {
                return 128 + UndoAction.CostOfSolmetorCells(m_Cells);
            }
        }

    }

    internal class UndoClearOpcTagsAction : UndoAction, IUndoAction
    {
        /// <summary>
        /// cache the state of the OPC tags in the selected range
        /// </summary>
        /// <param name="isp">active client</param>
        /// <param name="cellRange">region to be cleared</param>
        internal UndoClearOpcTagsAction(SolmetorIspClient isp, SolmetorCellRange cellRange)
        {
            m_CellRange = cellRange;
            m_TagHelper = new UndoClearOpcTagsHelper(isp, cellRange);
        }

        public string Text
        {
            get
            {
                return Strings.UndoActionClearOPCTags(m_CellRange.ToString());
            }
        }

        #region IUndoAction Members


        /// <summary>
        /// Perform an undoable action on the ISP.  Equivalent to Redo.
        /// </summary>
        public void Do()
        {
            Redo();
        }

        /// <summary>
        /// remove names from cells in selected range, and clear corresponding EV items
        /// </summary>
        public void Redo()
        {
            m_TagHelper.Redo();
        }

        /// <summary>
        /// restore names to cells and EV items
        /// </summary>
        public void Undo()
        {
            m_TagHelper.Undo();
        }
        #endregion

        /// <summary>
        /// Intentionally empty: the helper captures its state in its constructor.
        /// </summary>
        public void SaveState()
        {
        }

        /// <summary>
        /// memory impact when cached
        /// </summary>
        public int Cost
        {
            get { return 128 + m_TagHelper.Cost;  }
        }

        private SolmetorCellRange m_CellRange;
        private readonly UndoClearOpcTagsHelper m_TagHelper;
    }
}
