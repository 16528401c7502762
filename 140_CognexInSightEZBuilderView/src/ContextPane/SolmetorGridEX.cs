/*
 * Subclasses the Janus GridEX so that chosen mouse input can be suppressed before the grid sees
 * it, and adds an event raised before each paint. WndProc sits at the center: for mouse messages
 * it reads the cursor position, hit-tests the grid, and drops the message when the cursor is over
 * a column header and ColumnHeadersMode says so, or over a cell button listed in
 * cellButtonsToIgnore. The ignore list is filled and emptied through the public Add, Remove and
 * Clear methods and read on every filtered mouse message. In design mode all messages pass through
 * unfiltered.
 */
using System;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// Chooses how column headers react to the mouse: Default filters nothing, IgnoreClick drops
    /// button down and up messages, and IgnoreAllMouseEvents drops every filtered mouse message.
    /// </summary>
    enum SolmetorGridEXColumnHeaderMode
    {
        Default,
        IgnoreClick,
        IgnoreAllMouseEvents
    }

    class SolmetorGridEX : GridEX
    {

        /// <summary>
        /// Read by WndProc on each filtered mouse message, so changing it takes effect with the
        /// next message.
        /// </summary>
        private SolmetorGridEXColumnHeaderMode columnHeadersMode = SolmetorGridEXColumnHeaderMode.Default;

        [Category("Behavior")]
        [Description("Indicates how the columns will respond to mouse events.")]
        [DefaultValue(SolmetorGridEXColumnHeaderMode.Default)]
        public SolmetorGridEXColumnHeaderMode ColumnHeadersMode
        {
            get { return this.columnHeadersMode; }
            set { this.columnHeadersMode = value; }
        }

        #region SolmetorGridEXColumnButtonItem

        /// <summary>
        /// One ignored cell button, keyed by the row's RowIndex, not its display position, together
        /// with its column.
        /// </summary>
        class SolmetorGridEXColumnButtonItem
        {
            public int RowIndex { get; set; }
            public GridEXColumn Column { get; set; }
        }

        #endregion

        #region ignore buttons

        /// <summary>
        /// Holds at most one entry per row index and column pair, because AddCellButtonToIgnoreList
        /// checks for an existing match before adding.
        /// </summary>
        private List<SolmetorGridEXColumnButtonItem> cellButtonsToIgnore = new List<SolmetorGridEXColumnButtonItem>();

        /// <summary>
        /// Linear search that stops at the first entry whose row index and column both match and
        /// returns its list index, or -1 when there is none.
        /// </summary>
        private int IndexOfCellButton(int rowIndex, GridEXColumn column)
        {
            int indexMatch = -1;
            for (int i = 0; indexMatch == -1 && i < cellButtonsToIgnore.Count; ++i)
            {
                SolmetorGridEXColumnButtonItem item = cellButtonsToIgnore[i];
                if (item.RowIndex.Equals(rowIndex) && item.Column.Equals(column))
                    indexMatch = i;
            }
            return indexMatch;
        }

        /// <summary>
        /// A pair already in the list is not added again, so calling this twice with the same
        /// arguments leaves one entry.
        /// </summary>
        public void AddCellButtonToIgnoreList(int rowIndex, GridEXColumn column)
        {
            if (column == null)
                throw new NullReferenceException("Column cannot be null");
            if (IndexOfCellButton(rowIndex, column) < 0)
            {
                cellButtonsToIgnore.Add(new SolmetorGridEXColumnButtonItem() { Column = column, RowIndex = rowIndex });
            }
        }

        /// <summary>
        /// Returns true only when a matching entry was found and removed, and false when the pair
        /// was not in the list.
        /// </summary>
        public bool RemoveCellButtonFromIgnoreList(int rowIndex, GridEXColumn column)
        {
            bool rv = false;

            int indexOfMatch = IndexOfCellButton(rowIndex, column);
            if (indexOfMatch > -1)
            {
                rv = true;
                cellButtonsToIgnore.RemoveAt(indexOfMatch);
            }

            return rv;
        }

        public bool IsCellButtonIgnored(int rowIndex, GridEXColumn column)
        {
            return IndexOfCellButton(rowIndex, column) > -1;
        }

        public void ClearIgnoreList()
        {
            cellButtonsToIgnore.Clear();
        }

        #endregion

        #region paint event

        [Description("Occurs before the grid does a full paint.")]
        public event EventHandler BeforePaint;

        #endregion

        #region paint override

        /// <summary>
        /// Subscribers run synchronously on every paint, before the base grid draws anything.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (BeforePaint != null)
            {
                BeforePaint(this, EventArgs.Empty);
            }

            base.OnPaint(e);
        }

        #endregion

        #region window procedure override

        private const uint MOUSEACTIVATE = 0x0021;
        private const uint MOUSEHOVER = 0x02A1;
        private const uint MOUSELEAVE = 0x02A3;
        private const uint MOUSEMOVE = 0x0200;
        private const uint LBUTTONDOWN = 0x0201;
        private const uint LBUTTONUP = 0x0202;
        private const uint LBUTTONDBLCLK = 0x0203;
        private const uint RBUTTONDOWN = 0x0204;
        private const uint RBUTTONUP = 0x0205;
        private const uint RBUTTONDBLCLK = 0x0206;
        private const uint MBUTTONDOWN = 0x0207;
        private const uint MBUTTONUP = 0x0208;
        private const uint MBUTTONDBLCLK = 0x0209;
        private const uint MOUSEWHEEL = 0x020A;
        private const uint XBUTTONDOWN = 0x020B;
        private const uint XBUTTONUP = 0x020C;
        private const uint XBUTTONDBLCLK = 0x020D;
        private const uint MOUSEHWHEEL = 0x020E;

        protected override void WndProc(ref Message m)
        {
            bool shouldProcess = true;

            // The designer gets unfiltered messages, so the ignore rules only apply at run time.
            if (DesignMode)
            {
                base.WndProc(ref m);
                return;
            }

            // Message.Msg is an int; the unchecked cast to uint lets it be compared against the
            // uint message constants.
            unchecked
            {
                switch ((uint)m.Msg)
                {
                    // only a subset of messages runs through this
                    // for simplicity, I'll just pre-process point related messages
                    case (MOUSEACTIVATE):
                    case (MOUSEMOVE):
                    case (MOUSEHOVER):
                    case (LBUTTONDOWN):
                    case (LBUTTONUP):
                    case (LBUTTONDBLCLK):
                    case (RBUTTONDOWN):
                    case (RBUTTONUP):
                    case (RBUTTONDBLCLK):
                    case (MBUTTONDOWN):
                    case (MBUTTONUP):
                    case (MBUTTONDBLCLK):
                    case (MOUSEWHEEL):
                    case  (XBUTTONDOWN):
                    case  (XBUTTONUP):
                    case  (XBUTTONDBLCLK):
                        {
                            // Uses the cursor position at the moment the message is handled,
                            // converted to client coordinates, rather than a position carried in
                            // the message.
                            Point mousePos = Control.MousePosition;
                            Point ptClient = PointToClient(mousePos);
                            GridArea ga = HitTest(ptClient.X, ptClient.Y);

                            // if we've hit a column header
                            if (ga == GridArea.ColumnHeader)
                            {
                                GridEXColumn col = ColumnFromPoint(ptClient.X, ptClient.Y);
                                if (col != null)
                                {

                                    // Applies only when the hit-test lands on a header that has a
                                    // column; other header areas are not filtered.
                                    switch (ColumnHeadersMode)
                                    {
                                        case SolmetorGridEXColumnHeaderMode.IgnoreAllMouseEvents:
                                            shouldProcess = false;
                                            break;
                                        case SolmetorGridEXColumnHeaderMode.IgnoreClick:
                                            // Only button down and up messages are dropped. For
                                            // example, LBUTTONDOWN over a header is blocked, while
                                            // LBUTTONDBLCLK, MOUSEMOVE and MOUSEWHEEL still reach
                                            // the grid.
                                            shouldProcess = (
                                                m.Msg != LBUTTONDOWN &&
                                                m.Msg != LBUTTONUP &&
                                                m.Msg != MBUTTONDOWN &&
                                                m.Msg != MBUTTONUP &&
                                                m.Msg != RBUTTONDOWN &&
                                                m.Msg != RBUTTONUP &&
                                                m.Msg != XBUTTONDOWN &&
                                                m.Msg != XBUTTONUP);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }

                            // The hit-test yields one area, so at most one of the header and cell
                            // button branches can act on a given message.
                            if (ga == GridArea.CellButton)
                            {
                                int rowPosition = RowPositionFromPoint(ptClient.X, ptClient.Y);
                                // A row position of -1 means no row lies under the point, and
                                // nothing is filtered.
                                if (rowPosition > -1)
                                {
                                    GridEXRow row = GetRow(rowPosition);
                                    if (row != null)
                                    {
                                        // Ignore entries are matched by RowIndex, while the cell
                                        // bounds below are looked up by display position, so the
                                        // entry follows its row even when the row is shown at
                                        // another position.
                                        int rowIndex = row.RowIndex;
                                        // The loop stops as soon as one matching entry contains
                                        // the point.
                                        for (int i = 0; shouldProcess && i < cellButtonsToIgnore.Count; ++i)
                                        {
                                            SolmetorGridEXColumnButtonItem btn = cellButtonsToIgnore[i];
                                            if (btn.RowIndex == rowIndex)
                                            {
                                                // Several columns can share a row index, so the
                                                // point must also fall inside the listed column's
                                                // cell before the message is dropped.
                                                Rectangle rc = GetCellBounds(rowPosition, btn.Column);
                                                if (rc.Contains(ptClient))
                                                {
                                                    shouldProcess = false;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            break;
                        }
                    default:
                        break;
                }
            }

            // need to call base explicitly 
            // due to internal GridEX Windows.Forms.Timer causing
            // an fatal exit.
            if (shouldProcess)
            {
                // A message that is not passed to base is discarded entirely, so the grid never
                // reacts to it.
                base.WndProc(ref m);
            }

        }

        #endregion

    }

}
