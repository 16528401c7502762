/*
 * Implements find-next over spreadsheet cells. FindController takes the query and options, scans
 * cells row by row or column by column from just after the current cell to the end of the active
 * range, then wraps. It moves the display's current cell to the first match, or calls the view's
 * NotFound. Match text for a cell is its expression, value text, comment, symbolic tag or easy
 * tag. It comes from the IFindDisplay when an undisposed InSight is attached, and otherwise from
 * the IFindView. Search history and last-used options are static, so they persist across
 * controller instances: Init pushes them into a view, and the On...Changed handlers store changes
 * back.
 */
using System;
using System.Collections;
using System.Globalization;

using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Parameters for one scan; Search copies it with a new StartLocation and Range when it wraps.
    /// </summary>
    internal struct FindData
    {
        public SolmetorCellLocation OriginLocation { get; set; }
        public SolmetorCellLocation StartLocation { get; set; }
        /// <summary>
        /// Only Row, Column, LastRow and LastColumn are read; they bound the scan.
        /// </summary>
        public SolmetorCellRange Range { get; set; }
        public bool MatchCase { get; set; }
        public bool MatchEntireCell { get; set; }
        public string QueryText { get; set; }
        public SearchBy SearchBy { get; set; }
        public LookIn LookIn { get; set; }
        public SearchScope Scope { get; set; }
    }

    internal class FindController
    {
        private readonly IFindView m_View = null;
        private SolmetorInSight mInSight = null;
        private IFindDisplay m_Display;

        public SolmetorInSight InSight
        {
            set { mInSight = value; }
            get { return mInSight; }
        }

        public IFindDisplay Display
        {
            set { m_Display = value; }
            get { return m_Display; }
        }

        /// <summary>
        /// Search history, most recent first, with no duplicates and at most MAX_FIND_HISTORY
        /// entries; shared by all controllers.
        /// </summary>
        private static readonly ArrayList s_FindList = new ArrayList();
        private const int MAX_FIND_HISTORY = 15;
        /// <summary>
        /// Remembered options, read only by Init; OnFindNext takes its options as arguments
        /// instead.
        /// </summary>
        private static SearchBy s_SearchBy = SearchBy.Rows;
        private static LookIn s_LookIn = LookIn.Formulas;
        private static SearchScope s_SearchScope = SearchScope.CurrentSheet;
        private static bool s_MatchCase = false;
        private static bool s_FindEntireCells = false;

        public static string[] History
        {
            get { return (string[])s_FindList.ToArray(typeof(string)); }
        }

        /// <summary>
        /// Reads display.SheetContext, so display must be non-null; the scope choice is enabled
        /// only for a multi-sheet context.
        /// </summary>
        public FindController(IFindView view, IFindDisplay display)
        {
            m_View = view;
            m_Display = display;
            m_View.EnableSearchScope = display.SheetContext.IsMultiSheetContext;
        }

        public void Init()
        {
            m_View.FindHistory = (string[])s_FindList.ToArray(typeof(string));
            m_View.Search = s_SearchBy;
            m_View.Look = s_LookIn;
            m_View.SearchScope = s_SearchScope;
            m_View.MatchCase = s_MatchCase;
            m_View.FindEntireCells = s_FindEntireCells;
        }

        /// <summary>
        /// Returns the text to test in the chosen category, or null when the cell, tag, comment or
        /// easy tag is absent, or when the LookIn value has no case here. The cell and its tag are
        /// both fetched first, whichever category is chosen.
        /// </summary>
        private string GetMatchText(SolmetorCellLocation location, LookIn lookIn)
        {
            string matchText = null;
            if (mInSight != null && mInSight.State != SolmetorInSightState.Disposed)
            {
                // When CVSI display control is present use that to get match text
                SolmetorCell cell = Display.GetCell(location);
                SolmetorCellTag cellTag = m_Display.GetCellTag(location);
                switch (lookIn)
                {
                    case LookIn.Formulas:
                        if (cell != null)
                        {
                            matchText = cell.Expression;
                        }
                        break;
                    case LookIn.Values:
                        if (cell != null)
                        {
                            matchText = cell.Text;
                        }
                        break;
                    case LookIn.Comments:
                        if (cellTag != null)
                        {
                            SolmetorComment comment = SolmetorComment.FromTag(cellTag);
                            if (comment != null)
                            {
                                matchText = comment.Text;
                            }
                        }
                        break;
                    case LookIn.OpcTags:
                        if (cell != null)
                        {
                            matchText = cell.SymbolicTag;
                        }
                        break;
                    case LookIn.EasyTags:
                        if (cellTag != null)
                        {
                            SolmetorEasyTag easyTag = SolmetorEasyTag.FromTag(cellTag);
                            if (easyTag != null)
                            {
                                matchText = easyTag.Text;
                            }
                        }
                        break;
                }
            }
            else
            {
                // Otherwise use view to get match text
                matchText = m_View.GetMatchText(location.Sheet.Index, location.Row, location.Column, lookIn);
            }
            return matchText;
        }

        /// <summary>
        /// The query must already be uppercased for case-insensitive search (OnFindNext does this);
        /// only the cell text is uppercased here. A non-null text matches an empty query, because
        /// IndexOf("") is 0. A null text matches only an empty query. For example, "ABC" against
        /// "xabcx" becomes "XABCX" and matches when not matching the entire cell.
        /// </summary>
        private bool IsMatch(string find, string matchText, bool matchCase, bool matchEntireCell)
        {
            bool match = false;
            if (matchText != null)
            {
                if (find != null)
                {
                    if (!matchCase)
                    {
                        matchText = matchText.ToUpper(CultureInfo.CurrentCulture);
                    }
                    if (matchEntireCell)
                    {
                        match = matchText.Equals(find);
                    }
                    else
                    {
                        match = matchText.IndexOf(find) != -1;
                    }
                }
            }
            else if (find.Length == 0)
            {
                match = true;
            }
            return match;
        }

        /// <summary>
        /// Moves an existing entry to the front or inserts a new one there. Since at most one entry
        /// is added per call, dropping the last entry once keeps the cap: a 16th entry pushes out
        /// the oldest. The view then gets a fresh copy.
        /// </summary>
        private void UpdateHistory(string find)
        {
            bool inFindList = false;
            for (int i = 0; i < s_FindList.Count; i++)
            {
                string tempStr = (string)s_FindList[i];
                if (tempStr.Equals(find))
                {
                    s_FindList.RemoveAt(i);
                    s_FindList.Insert(0, tempStr);
                    inFindList = true;
                    break;
                }
            }
            if (!inFindList)
            {
                s_FindList.Insert(0, find);
            }
            if (s_FindList.Count > MAX_FIND_HISTORY)
            {
                s_FindList.RemoveAt(s_FindList.Count - 1);
            }
            m_View.FindHistory = (string[])s_FindList.ToArray(typeof(string));
        }

        public void OnFindNext(string find, SearchBy search, LookIn lookIn, 
            SearchScope searchScope, bool matchCase, bool matchEntireCell)
        {
            // Records the query as typed, before the uppercasing below.
            UpdateHistory(find);

            if (matchCase == false)
            {
                find = find.ToUpper(CultureInfo.CurrentCulture);
            }

            SolmetorCellLocation currentCell;
            // The current cell comes from the display only when an undisposed InSight is attached,
            // mirroring the source choice in GetMatchText.
            if (m_Display != null && mInSight != null && mInSight.State != SolmetorInSightState.Disposed)
            {
                currentCell = m_Display.CurrentCell;
            }
            else
            {
                currentCell = m_View.GetCurrentCell();
            }

            FindData findData = new FindData()
            {
                OriginLocation = currentCell, 
                StartLocation = currentCell, 
                Range = Display.ActiveRange,
                MatchCase = matchCase, 
                MatchEntireCell = matchEntireCell, 
                QueryText = find,
                LookIn = lookIn, 
                SearchBy = search, 
                Scope = searchScope
            };
            // A single-sheet context always searches the current sheet, whatever scope was
            // requested.
            findData.Scope = Display.SheetContext.IsMultiSheetContext ? searchScope : SearchScope.CurrentSheet;
            SolmetorCellLocation foundCell = Search(findData);
            // A match moves the display's current cell, leaving it selected for the next find-next
            // call, which resumes just after it.
            if (foundCell.IsValid && Display != null)
            {
                Display.CurrentCell = foundCell;
            }
            else
            {
                m_View.NotFound();
            }
        }

        /// <summary>
        /// The first pass runs from just after the start cell to the end of the range. If it finds
        /// nothing, a second pass starts before the first cell. By rows, the start is (row 0,
        /// column -1), so the inner loop's start column plus one is 0. By columns, it is (row -1,
        /// column 0). In the current-sheet scope the wrapped pass covers the whole range again, so
        /// it can return the start cell itself. In the other scope, each sheet's own range is used.
        /// </summary>
        private SolmetorCellLocation Search(FindData findData)
        {
            SolmetorCellLocation startCell = findData.StartLocation;

            SolmetorCellLocation foundCell = findData.SearchBy == SearchBy.Rows ? SearchSheetByRows(findData) : SearchSheetByColumns(findData);
            if (!foundCell.IsValid)
            {
                FindData newFindData = new FindData
                {
                    OriginLocation = findData.OriginLocation, 
                    LookIn = findData.LookIn, 
                    MatchEntireCell = findData.MatchEntireCell,
                    MatchCase = findData.MatchCase,
                    QueryText = findData.QueryText, 
                    SearchBy = findData.SearchBy, 
                    Scope = findData.Scope
                };
                int row = findData.SearchBy == SearchBy.Rows ? 0 : -1;
                int col = findData.SearchBy == SearchBy.Rows ? -1 : 0;

                if (findData.Scope == SearchScope.CurrentSheet)
                {
                    newFindData.StartLocation = new SolmetorCellLocation(startCell.Sheet, row, col);
                    newFindData.Range = findData.Range;
                    foundCell = findData.SearchBy == SearchBy.Rows ? SearchSheetByRows(newFindData) : SearchSheetByColumns(newFindData);
                }
                else
                {
                    // Visits every other sheet once, starting with the one after the current
                    // sheet, then wraps to the start of the current sheet.
                    for (int i = 1; i <= Display.SheetContext.Sheets.Length; i++)
                    {
                        // With 3 sheets and current index 1, i = 1, 2, 3 visits sheets 2, 0, then
                        // 1; the last step returns to the current sheet from its start.
                        int nextSheet = (Display.SheetContext.CurrentSheetIndex + i) % Display.SheetContext.Sheets.Length;
                        newFindData.StartLocation = new SolmetorCellLocation(Display.SheetContext.Sheets[nextSheet], row, col);
                        newFindData.Range = Display.GetSheetRange(nextSheet);
                        foundCell = findData.SearchBy == SearchBy.Rows ? SearchSheetByRows(newFindData) : SearchSheetByColumns(newFindData);
                        if (foundCell.IsValid)
                        {
                            break;
                        }
                    }
                }
            }

            return foundCell;
        }

        /// <summary>
        /// On the start row, columns begin one past the start column; on later rows they begin at
        /// Range.Column. For example, a start of (2, 3) over columns 0..5 visits (2,4), (2,5),
        /// (3,0) and so on. bFound in both loop conditions stops the scan at the first match, and
        /// every location stays on the start cell's sheet.
        /// </summary>
        private SolmetorCellLocation SearchSheetByRows(FindData findData)
        {
            SolmetorCellLocation startCell = findData.StartLocation;
            SolmetorCellLocation foundCell = SolmetorCellLocation.Invalid;
            bool bFound = false;

            // search from top to bottom looking for the a matching cell
            for (int currRow = findData.StartLocation.Row; (currRow <= findData.Range.LastRow && !bFound); currRow++)
            {
                for (int currCol = ((currRow == startCell.Row) ? (startCell.Column + 1) : (findData.Range.Column)); (currCol <= findData.Range.LastColumn && !bFound); currCol++)
                {
                    string matchText = GetMatchText(new SolmetorCellLocation(startCell.Sheet, currRow, currCol), findData.LookIn);
                    bFound = IsMatch(findData.QueryText, matchText, findData.MatchCase, findData.MatchEntireCell);
                    if (bFound)
                    {
                        foundCell = new SolmetorCellLocation(startCell.Sheet, currRow, currCol);
                    }
                }
            }

            return foundCell;
        }

        /// <summary>
        /// The same scan transposed: in the start column, rows begin one past the start row; later
        /// columns begin at Range.Row, and columns advance left to right.
        /// </summary>
        private SolmetorCellLocation SearchSheetByColumns(FindData findData)
        {
            SolmetorCellLocation startCell = findData.StartLocation;
            SolmetorCellLocation foundCell = SolmetorCellLocation.Invalid;
            bool bFound = false;

            // search from left to right looking for the a matching cell
            for (int currCol = findData.StartLocation.Column; (currCol <= findData.Range.LastColumn && !bFound); currCol++)
            {
                for (int currRow = ((currCol == startCell.Column) ? (startCell.Row + 1) : (findData.Range.Row)); (currRow <= findData.Range.LastRow && !bFound); currRow++)
                {
                    string matchText = GetMatchText(new SolmetorCellLocation(startCell.Sheet, currRow, currCol), findData.LookIn);
                    bFound = IsMatch(findData.QueryText, matchText, findData.MatchCase, findData.MatchEntireCell);
                    if (bFound)
                    {
                        foundCell = new SolmetorCellLocation(startCell.Sheet, currRow, currCol);
                    }
                }
            }

            return foundCell;
        }

        /// <summary>
        /// Only stored for the next Init; it has no effect on a search already requested.
        /// </summary>
        public void OnSearchByChanged(SearchBy search)
        {
            s_SearchBy = search;
        }

        public void OnLookInChanged(LookIn lookIn)
        {
            s_LookIn = lookIn;
        }

        public void OnWithinChanged(SearchScope searchScope)
        {
            s_SearchScope = searchScope;
        }

        public void OnMatchCaseChanged(bool matchCase)
        {
            s_MatchCase = matchCase;
        }

        public void OnFindEntireCellsChanged(bool findEntireCells)
        {
            s_FindEntireCells = findEntireCells;
        }
    }
}
