using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Analysis;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The references into and out of the selected range, sorted into the four categories the
    /// job audit views colour: precedents (ranges the selected cells read) and dependents (cells
    /// that read the selected cells), each normal or in error. References are followed up to
    /// Levels steps away from the selection.
    /// </summary>
    internal sealed class SolmetorCellReferenceGraph
    {
        private readonly SolmetorCellRange mSelectedRange;
        private readonly int mLevels;
        private readonly List<Cognex.InSight.Internal.Analysis.SolmetorCellReference>[] mLists;

        internal SolmetorCellReferenceGraph()
            : this(SolmetorCellRange.Empty, 1)
        {
        }

        private SolmetorCellReferenceGraph(SolmetorCellRange selectedRange, int levels)
        {
            mSelectedRange = selectedRange;
            mLevels = levels;
            mLists = new List<Cognex.InSight.Internal.Analysis.SolmetorCellReference>[4];
            for (int i = 0; i < mLists.Length; i++)
            {
                mLists[i] = new List<Cognex.InSight.Internal.Analysis.SolmetorCellReference>();
            }
        }

        /// <summary>
        /// The range the graph was built for; views compare it with the display's selection.
        /// </summary>
        public SolmetorCellRange SelectedRange
        {
            get { return mSelectedRange; }
        }

        public int Levels
        {
            get { return mLevels; }
        }

        public IList<Cognex.InSight.Internal.Analysis.SolmetorCellReference> this[SolmetorCellReferenceCategory category]
        {
            get { return mLists[(int)category]; }
        }

        /// <summary>
        /// Builds the graph of the selected range from the reference table of the results.
        /// A precedent is in error when a cell it reads is in error; a dependent when the cell
        /// holding the reference is. With errorsOnly only the error categories are filled.
        /// </summary>
        internal static SolmetorCellReferenceGraph Build(SolmetorCellReferenceTable table, SolmetorCellCollection cells,
            SolmetorCellRange selectedRange, int levels, bool errorsOnly)
        {
            SolmetorCellReferenceGraph graph = new SolmetorCellReferenceGraph(selectedRange, Math.Max(1, levels));
            if (table == null || cells == null || selectedRange.IsEmpty)
            {
                return graph;
            }

            // Precedents: walk outwards from the selected cells through the ranges they read.
            HashSet<Cognex.InSight.Internal.Analysis.SolmetorCellReference> seen = new HashSet<Cognex.InSight.Internal.Analysis.SolmetorCellReference>();
            List<SolmetorCellLocation> front = new List<SolmetorCellLocation>(selectedRange);
            HashSet<SolmetorCellLocation> visited = new HashSet<SolmetorCellLocation>(front);
            for (int level = 0; level < graph.mLevels && front.Count > 0; level++)
            {
                List<SolmetorCellLocation> next = new List<SolmetorCellLocation>();
                foreach (SolmetorCellLocation location in front)
                {
                    SolmetorCellReferenceInfo info = table[location];
                    if (info == null || info.Precedents == null)
                    {
                        continue;
                    }
                    foreach (Cognex.InSight.Internal.Analysis.SolmetorCellReference reference in info.Precedents)
                    {
                        if (!seen.Add(reference))
                        {
                            continue;
                        }
                        bool error = false;
                        foreach (SolmetorCell cell in cells.GetCells(reference.ReferencedRange))
                        {
                            error |= cell.Error;
                            if (visited.Add(cell.Location))
                            {
                                next.Add(cell.Location);
                            }
                        }
                        graph.Add(error ? SolmetorCellReferenceCategory.ErrorPrecedent : SolmetorCellReferenceCategory.NormalPrecedent,
                            reference, errorsOnly);
                    }
                }
                front = next;
            }

            // Dependents: walk outwards through the cells that read the selected cells.
            seen.Clear();
            front = new List<SolmetorCellLocation>(selectedRange);
            visited = new HashSet<SolmetorCellLocation>(front);
            for (int level = 0; level < graph.mLevels && front.Count > 0; level++)
            {
                List<SolmetorCellLocation> next = new List<SolmetorCellLocation>();
                foreach (SolmetorCellLocation location in front)
                {
                    SolmetorCellReferenceInfo info = table[location];
                    if (info == null)
                    {
                        continue;
                    }
                    foreach (Cognex.InSight.Internal.Analysis.SolmetorCellReference reference in info.Dependents)
                    {
                        if (!seen.Add(reference))
                        {
                            continue;
                        }
                        SolmetorCell dependent = cells[reference.CellLocation];
                        bool error = dependent != null && dependent.Error;
                        if (visited.Add(reference.CellLocation))
                        {
                            next.Add(reference.CellLocation);
                        }
                        graph.Add(error ? SolmetorCellReferenceCategory.ErrorDependent : SolmetorCellReferenceCategory.NormalDependent,
                            reference, errorsOnly);
                    }
                }
                front = next;
            }
            return graph;
        }

        private void Add(SolmetorCellReferenceCategory category, Cognex.InSight.Internal.Analysis.SolmetorCellReference reference, bool errorsOnly)
        {
            if (errorsOnly && (category == SolmetorCellReferenceCategory.NormalPrecedent ||
                category == SolmetorCellReferenceCategory.NormalDependent))
            {
                return;
            }
            mLists[(int)category].Add(reference);
        }
    }

    /// <summary>
    /// Keeps the reference graph of the display's selection up to date and draws it over the
    /// display (the job audit view): with ShowDependencyLevels at 0 nothing is drawn; otherwise
    /// the cells outside the graph are dimmed and the precedent ranges and dependent cells are
    /// outlined (blue/red precedents, green/yellow dependents, the colours of the navigator's
    /// dependency view).
    /// </summary>
    internal sealed class DisplayDependencyDrawing : DynamicValueComputed
    {
        private readonly SolmetorInSightDisplay mDisplay;
        private readonly DisplayFunctionTable mFunctionTable;
        private readonly DisplayActiveRange mActiveRange;
        private readonly DisplayActiveResultSet mActiveResultSet;
        private readonly DisplaySelectedRange mSelectedRange;
        private readonly DisplayGrid mGrid;
        private readonly DisplayGridDimensions mGridDimensions;
        private readonly DisplayCellsRectangle mCellsRectangle;
        private readonly DisplayShowCustomViewNow mShowCustomViewNow;
        private readonly DisplayShowGridNow mShowGridNow;

        private readonly SolmetorCellReferenceTable mTable = new SolmetorCellReferenceTable();
        private SolmetorCellReferenceGraph mReferenceGraph = new SolmetorCellReferenceGraph();
        private int mShowDependencyLevels;
        private bool mShowDependencyErrorsOnly;

        public DisplayDependencyDrawing(SolmetorInSightDisplay display, DisplayFunctionTable functionTable,
            DisplayActiveRange activeRange, DisplayActiveResultSet activeResultSet, DisplaySelectedRange selectedRange,
            DisplayGrid grid, DisplayGridDimensions gridDimensions, DisplayGridControls gridControls,
            DisplayGridScale gridScale, DisplayCellsRectangle cellsRectangle, DisplayStateStack stateStack,
            DisplayShowCustomViewNow showCustomViewNow, DisplayShowGridNow showGridNow)
            : base(new DynamicValue[] { functionTable, activeRange, activeResultSet, selectedRange, grid, gridDimensions,
                gridControls, gridScale, cellsRectangle, stateStack, showCustomViewNow, showGridNow })
        {
            mDisplay = display;
            mFunctionTable = functionTable;
            mActiveRange = activeRange;
            mActiveResultSet = activeResultSet;
            mSelectedRange = selectedRange;
            mGrid = grid;
            mGridDimensions = gridDimensions;
            mCellsRectangle = cellsRectangle;
            mShowCustomViewNow = showCustomViewNow;
            mShowGridNow = showGridNow;
        }

        /// <summary>
        /// How many reference steps away from the selection are shown: 0 shows all cells (no
        /// dependency drawing); the sign only says which action set it, both directions are
        /// followed |levels| steps.
        /// </summary>
        public int ShowDependencyLevels
        {
            get { return mShowDependencyLevels; }
            set
            {
                if (mShowDependencyLevels != value)
                {
                    mShowDependencyLevels = value;
                    Invalidate(true);
                }
            }
        }

        public bool ShowDependencyErrorsOnly
        {
            get { return mShowDependencyErrorsOnly; }
            set
            {
                if (mShowDependencyErrorsOnly != value)
                {
                    mShowDependencyErrorsOnly = value;
                    Invalidate(true);
                }
            }
        }

        public SolmetorCellReferenceGraph ReferenceGraph
        {
            get
            {
                Validate();
                return mReferenceGraph;
            }
        }

        protected override void Update()
        {
            SolmetorResultSet results = mActiveResultSet.Value;
            SolmetorFunctionTable functionTable = mFunctionTable.Value;
            if (results == null || functionTable == null || results.Cells == null)
            {
                mReferenceGraph = new SolmetorCellReferenceGraph();
            }
            else
            {
                mTable.Update(results, functionTable);
                mReferenceGraph = SolmetorCellReferenceGraph.Build(mTable, results.Cells, mSelectedRange.Value,
                    Math.Abs(mShowDependencyLevels), mShowDependencyErrorsOnly);
            }
            OnChanged();
        }

        /// <summary>
        /// Draws the graph over the grid, in client coordinates.
        /// </summary>
        public void Draw(Graphics g)
        {
            if (mShowDependencyLevels == 0 || !mShowGridNow.Value || mShowCustomViewNow.Value)
            {
                return;
            }
            SolmetorCellReferenceGraph graph = ReferenceGraph;
            SolmetorResultSet results = mActiveResultSet.Value;
            if (results == null || results.Cells == null)
            {
                return;
            }

            // Every cell of the graph stays bright; the other non-empty cells are dimmed.
            HashSet<SolmetorCellLocation> shown = new HashSet<SolmetorCellLocation>(graph.SelectedRange);
            foreach (Cognex.InSight.Internal.Analysis.SolmetorCellReference reference in graph[SolmetorCellReferenceCategory.NormalPrecedent])
                shown.UnionWith(reference.ReferencedRange);
            foreach (Cognex.InSight.Internal.Analysis.SolmetorCellReference reference in graph[SolmetorCellReferenceCategory.ErrorPrecedent])
                shown.UnionWith(reference.ReferencedRange);
            foreach (Cognex.InSight.Internal.Analysis.SolmetorCellReference reference in graph[SolmetorCellReferenceCategory.NormalDependent])
                shown.Add(reference.CellLocation);
            foreach (Cognex.InSight.Internal.Analysis.SolmetorCellReference reference in graph[SolmetorCellReferenceCategory.ErrorDependent])
                shown.Add(reference.CellLocation);

            Region oldClip = g.Clip;
            g.SetClip(mGridDimensions.GridToClient(mCellsRectangle.Value));
            try
            {
                using (Brush dim = new SolidBrush(Color.FromArgb(128, Color.Gray)))
                {
                    foreach (SolmetorCell cell in results.Cells)
                    {
                        if (cell is SolmetorCellEmpty || shown.Contains(cell.Location))
                            continue;
                        Rectangle rect = CellToClient(new SolmetorCellRange(cell.Location));
                        if (!rect.IsEmpty)
                            g.FillRectangle(dim, rect);
                    }
                }
                DrawList(g, graph, SolmetorCellReferenceCategory.NormalDependent, Color.Lime);
                DrawList(g, graph, SolmetorCellReferenceCategory.NormalPrecedent, Color.Blue);
                DrawList(g, graph, SolmetorCellReferenceCategory.ErrorDependent, Color.Yellow);
                DrawList(g, graph, SolmetorCellReferenceCategory.ErrorPrecedent, Color.Red);
            }
            finally
            {
                g.Clip = oldClip;
            }
        }

        private void DrawList(Graphics g, SolmetorCellReferenceGraph graph, SolmetorCellReferenceCategory category, Color color)
        {
            bool precedent = category == SolmetorCellReferenceCategory.NormalPrecedent ||
                category == SolmetorCellReferenceCategory.ErrorPrecedent;
            using (Pen pen = new Pen(color, 2))
            {
                foreach (Cognex.InSight.Internal.Analysis.SolmetorCellReference reference in graph[category])
                {
                    Rectangle rect = CellToClient(precedent ? reference.ReferencedRange : new SolmetorCellRange(reference.CellLocation));
                    if (!rect.IsEmpty)
                    {
                        rect.Inflate(-1, -1);
                        g.DrawRectangle(pen, rect);
                    }
                }
            }
        }

        /// <summary>
        /// The client rectangle of the part of a range inside the active range; empty when none
        /// of it is.
        /// </summary>
        private Rectangle CellToClient(SolmetorCellRange range)
        {
            SolmetorCellRange visible = SolmetorCellRange.Intersect(range, mActiveRange.Value);
            if (visible.IsEmpty)
            {
                return Rectangle.Empty;
            }
            Rectangle sheet = mGrid.CellToSheet(visible);
            return mGridDimensions.GridToClient(mGrid.SheetToGrid(sheet));
        }
    }
}
