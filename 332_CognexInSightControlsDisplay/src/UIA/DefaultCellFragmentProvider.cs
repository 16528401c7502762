/*
 * Represents one spreadsheet cell of the display as a UI Automation list item that also answers
 * the grid-item, selection-item and invoke patterns. Its siblings are the neighbouring cells of
 * the same row, limited to the display's visible columns and obtained from the row provider. Every
 * selection request is reduced by SetSelection to one rectangular range, which then becomes the
 * display's selected range and sets its current cell. The static properties describe an empty
 * cell; GridControlFragmentProvider derives from this class and replaces several of them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Interop;
using System.Windows.Threading;

using Cognex.Telvaren.Controls;
using Cognex.InSight.Controls.UI;
using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.UIA
{
    internal class DefaultCellFragmentProvider :
        BaseFragmentProvider,
        IGridItemProvider,
        ISelectionItemProvider,
        IInvokeProvider
    {
        #region Locals
        /// <summary>
        /// Kept protected because the subclass passes the container and location on to the value
        /// providers it builds.
        /// </summary>
        protected SolmetorInSightDisplayContainer mContainer;
        protected SolmetorInSightDisplayRowProvider mParentProvider;
        protected SolmetorCellLocation mLocation;
        #endregion

        #region Properties
        public SolmetorCellLocation Location
        {
            get { return mLocation; }
        }
        public SolmetorInSightDisplay Display
        {
            get { return mContainer.Display; }
        }
        #endregion

        #region ctor
        public DefaultCellFragmentProvider(SolmetorInSightDisplayContainer containter, SolmetorInSightDisplayProvider root, SolmetorInSightDisplayRowProvider parent, SolmetorCellLocation location)
            : base(parent, root)
        {
            mContainer = containter;
            mLocation = location;
            mParentProvider = parent;

            this.SetStaticProperty(AutomationElementIdentifiers.ControlTypeProperty.Id, ControlType.ListItem.Id);
            // The name is the location followed by ": Empty"; GridControlFragmentProvider
            // overwrites it and the other text properties.
            this.SetStaticProperty(AutomationElementIdentifiers.NameProperty.Id, string.Format("{0}: Empty", mLocation));
            this.SetStaticProperty(AutomationElementIdentifiers.LocalizedControlTypeProperty.Id, "Empty Cell");
            this.SetStaticProperty(30107, "Empty Cell");
            this.SetStaticProperty(AutomationElementIdentifiers.AutomationIdProperty.Id, "Empty Cell");
            this.SetStaticProperty(AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id, true);
            this.SetStaticProperty(AutomationElementIdentifiers.IsControlElementProperty.Id, true);
            this.SetStaticProperty(AutomationElementIdentifiers.IsContentElementProperty.Id, true);
            this.SetStaticProperty(AutomationElementIdentifiers.HelpTextProperty.Id, "An empty cell");
        }

        public static System.Drawing.Point GetCenter(Rectangle rectangle)
        {
            // Integer halves truncate: a rectangle at Left 10, Top 20 with Width 31 and Height 10
            // gives the point (25, 25).
            return new System.Drawing.Point { X = rectangle.Left + rectangle.Width / 2, Y = rectangle.Top + rectangle.Height / 2 };
        }
        #endregion

        #region IRawElementProviderSimple
        public override ProviderOptions ProviderOptions
        {
            get { return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading; }
        }
        public override object GetPatternProvider(int patternId)
        {
            // The cell itself serves the selection-item, grid-item and invoke patterns; any other
            // id goes to the base provider.
            if (patternId == SelectionItemPatternIdentifiers.Pattern.Id)
            {
                return this;
            }

            if (patternId == GridItemPatternIdentifiers.Pattern.Id)
            {
                return this;
            }

            if (patternId == InvokePatternIdentifiers.Pattern.Id)
            {
                return this;
            }

            return base.GetPatternProvider(patternId);
        }
        public override int[] GetRuntimeId()
        {
            // Only the location hash follows AppendRuntimeId, so every fragment built for the same
            // location reports the same runtime id.
            int[] value = { AutomationInteropProvider.AppendRuntimeId, mLocation.GetHashCode() };
            return value;
        }
        #endregion

        #region IRawElementProviderFragment
        public override Rect BoundingRectangle
        {
            get
            {
                // CellToClient gives coordinates relative to the display control, and
                // RectangleToScreen turns them into the screen coordinates UI Automation expects.
                Rectangle bounds = this.Display.Controller.CellToClient(mLocation);
                bounds = this.Display.RectangleToScreen(bounds);
                return new Rect(bounds.Left, bounds.Top, bounds.Width, bounds.Height);
            }
        }
        protected override IRawElementProviderFragment GetNextSibling()
        {
            SolmetorCellRange visible = this.Display.VisibleRange;
            int row = mLocation.Row;
            int column = mLocation.Column;

            column++;
            // Navigation stays inside this row. If the visible range's last column is 5, the cell
            // at column 5 has no next sibling.
            if (column > visible.LastColumn)
            {
                return null;
            }

            return mParentProvider.CreateCellFragment(new SolmetorCellLocation(mLocation.Sheet, row, column));
        }
        protected override IRawElementProviderFragment GetPreviousSibling()
        {
            SolmetorCellRange visible = this.Display.VisibleRange;
            int row = mLocation.Row;
            int column = mLocation.Column;

            column--;
            // The left edge is the visible range's first Column, so cells scrolled out to the left
            // are never reached.
            if (column < visible.Column)
            {
                return null;
            }

            return mParentProvider.CreateCellFragment(new SolmetorCellLocation(mLocation.Sheet, row, column));
        }
        public override void SetFocus()
        {
            // Focusing makes this the display's current cell by row and column only; the sheet of
            // the location is not passed.
            this.Display.SetCurrentCell(mLocation.Row, mLocation.Column);
        }
        #endregion

        #region IGridItemProvider
        public int Column
        {
            get { return mLocation.Column; }
        }
        public int ColumnSpan
        {
            // Every cell spans exactly one row and one column.
            get { return 1; }
        }
        public IRawElementProviderSimple ContainingGrid
        {
            get { return mRoot; }
        }
        public int Row
        {
            get { return mLocation.Row; }
        }
        public int RowSpan
        {
            get { return 1; }
        }
        #endregion

        #region ISelectionItemProvider
        /// <summary>
        /// Merges this cell into the current selection and passes the bounding corners to
        /// SetSelection, which keeps only the first and last entries as corners of one rectangular
        /// range.
        /// </summary>
        public void AddToSelection()
        {
            // Copying into a set drops duplicates, so adding a cell that is already selected
            // cannot change the corners.
            HashSet<SolmetorCellLocation> selection = new HashSet<SolmetorCellLocation>(this.Display.SelectedRange);
            selection.Add(mLocation);

            // The smallest and largest row and column become the range corners; cells between them
            // are selected whether or not they were in the set.
            SolmetorCellLocation[] locations =
            {
                new SolmetorCellLocation(mLocation.Sheet, selection.Min(l => l.Row), selection.Min(l => l.Column)),
                new SolmetorCellLocation(mLocation.Sheet, selection.Max(l => l.Row), selection.Max(l => l.Column))
            };

            // For a selection covering rows 1–2 and columns 1–2, adding the cell at row 4, column
            // 0 gives the corners (1, 0) and (4, 2).
            this.SetSelection(locations);
        }
        public bool IsSelected
        {
            // True when the display's selected range contains this location.
            get { return this.Display.SelectedRange.Contains(mLocation); }
        }
        public void RemoveFromSelection()
        {
            // Removing may leave an empty array; the selection is then left as it is.
            HashSet<SolmetorCellLocation> selection = new HashSet<SolmetorCellLocation>(this.Display.SelectedRange);
            selection.Remove(mLocation);

            // The remaining cells are ordered by hash code, and SetSelection then uses only the
            // first and last of them as range corners.
            SolmetorCellLocation[] locations =
                selection.OrderBy(l => l.GetHashCode()).ToArray();

            if (locations.Length == 0)
            {
                return;
            }

            this.SetSelection(locations);
        }
        public void Select()
        {
            // Replaces the whole selection with a one-cell range at this location.
            this.SetSelection(new SolmetorCellLocation[] { mLocation });
        }
        protected void SetSelection(SolmetorCellLocation[] locations)
        {
            SolmetorCellRange selection = SolmetorCellRange.Empty;
            int len = locations.Length;
            // A single location gives a one-cell range. Otherwise the first and last entries are
            // taken as opposite corners, and any entries in between are ignored.
            if (len == 1)
            {
                selection = new SolmetorCellRange(locations[0]);
            }
            else
            {
                selection = new SolmetorCellRange(locations[0], locations[len - 1]);
            }

            // The range's last location is scrolled into view before the selection is applied.
            this.Display.EnsureCellIsVisible(selection.LastLocation);
            // An empty range leaves the current cell and the selected range untouched; otherwise
            // the range's Location becomes the current cell.
            if (!selection.IsEmpty)
            {
                this.Display.CurrentCell = selection.Location;
                this.Display.SelectedRange = selection;
            }
        }
        public IRawElementProviderSimple SelectionContainer
        {
            get { return mRoot; }
        }
        #endregion

        #region IInvokeProvider
        /// <summary>
        /// Does nothing for a plain cell; GridControlFragmentProvider overrides it to act on its
        /// control.
        /// </summary>
        public virtual void Invoke()
        {
        }
        #endregion
    }
}
