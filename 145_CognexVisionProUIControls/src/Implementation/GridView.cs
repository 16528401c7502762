/*
 * Extends DataGridView so that each row is a GridViewRow carrying a subject and an item, and each
 * IGridViewCell in the row is bound to that subject. Row creation clones the row template, which
 * the constructor sets up with an 18-pixel height. Before any row is added, InsertingRow is raised
 * so a handler can mark it Handled to skip it. SubjectInUse is forwarded to the grid's
 * GridViewEditControlImpl. A separate control, whose handle is forced into existence on the
 * constructing thread, lets calls be marshalled to that thread through Invoke.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Implementation
{
    /// <summary>
    /// DataGrid that provides support for Electric Cells.
    /// </summary>
    [ToolboxItem(false)]
    public class GridView : DataGridView
    {
        #region private fields

        private System.ComponentModel.IContainer components = null;

        #endregion

        public GridView()
        {
            this.ShowEditingIcon = false;
            this.RowHeadersVisible = false;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridViewRow row = new GridViewRow();
            row.Height = 18;
            // The template is set before InitializeComponent; InsertRow and AddAllRows clone it
            // for each new row.
            this.RowTemplate = row;
            InitializeComponent();

            _mControlUsedToInvoke = new Control();
            // Reading Handle creates the window handle now, on this thread, so Invoke and
            // InvokeRequired work even before the grid itself has a handle.
            IntPtr forceHandleCreation = _mControlUsedToInvoke.Handle;

            EditingControlProvider = new GridViewEditControlImpl();
        }

        #region events

        public event EventHandler<InsertingRowEventArgs> InsertingRow;

        #endregion

        #region Properties

        public bool SubjectInUse
        {
            get
            {
                // Reports false when there is no editing control provider, but the setter throws
                // in that case.
                if (EditingControlProvider != null)
                {
                    return EditingControlProvider.SubjectInUse;
                }
                return false;

            }
            set
            {
                if (EditingControlProvider == null)
                {
                    throw new Exception("EditingControlProvider should not be null");
                }
                EditingControlProvider.SubjectInUse = value;
            }
        }

        internal GridViewEditControlImpl EditingControlProvider { get; private set; }

        #endregion
        #region public methods

        public GridViewRow FindRow(object item)
        {
            // Linear scan comparing by reference; returns null when no row holds this exact item.
            foreach (GridViewRow row in Rows)
            {
                if (StaticUtilities.IsSameReference(row.Item, item))
                {
                    return row;
                }
            }

            return null;
        }

        public void InsertRow(MivaNix.IChangedEvent subject, object item, int index)
        {
            // A handler that sets Handled suppresses this insertion entirely.
            InsertingRowEventArgs ea = OnInsertingRow(subject, item, index);
            if (ea.Handled)
            {
                return;
            }
            
            GridViewRow newRow = this.RowTemplate as GridViewRow;
            GridViewRow row;
            if (newRow != null)
            {
                // Cloning the template carries its settings, such as the height, into the new row.
                row = (GridViewRow)newRow.Clone();
            }
            else
            {
                row = new GridViewRow();
            }
            row.Subject = subject;
            row.Item = item;
            // An index outside 0..Rows.Count throws ArgumentOutOfRangeException from the
            // DataGridView row collection.
            Rows.Insert(index, row);
            for (int i = 0; i < row.Cells.Count; i++)
            {
                IGridViewCell cell = Rows[index].Cells[i] as IGridViewCell;
                if (cell != null)
                {
                    // Cells are bound after insertion because they are read back from the grid's
                    // own row at that index.
                    cell.SetSubject(subject, true);
                }
            }
        }

        public void AddAllRows<T>(EditGrid<T>.ItemWrapperDelegate itemWrapper, Rbbt.ICollectionEvents<T> Subject)
        {
            // Existing rows are discarded, so the positions in rowsToAdd match grid row indexes
            // 0..n-1 when cells are bound below.
            Rows.Clear();

            System.Collections.IEnumerator enumerator = ((System.Collections.IEnumerable)Subject).GetEnumerator();
            List<GridViewRow> rowsToAdd = new List<GridViewRow>();
            int index = 0;
            while (enumerator.MoveNext())
            {
                // The wrapped object becomes the row subject, and the raw enumerated element stays
                // the row item. Without a wrapper, the element itself must implement IChangedEvent
                // or the cast throws.
                object item = (itemWrapper != null) ?
                    (object)itemWrapper(enumerator.Current) :
                    enumerator.Current;
                InsertingRowEventArgs ea = OnInsertingRow((MivaNix.IChangedEvent)item, enumerator.Current, index);
                if (ea.Handled)
                {
                    // Skipped items still advance the index, so InsertingRow always receives the
                    // item's position in the source collection.
                    ++index;
                    continue;
                }
                GridViewRow newRow = this.RowTemplate as GridViewRow;
                GridViewRow row;
                if (newRow != null)
                {
                    row = (GridViewRow)newRow.Clone();
                }
                else
                {
                    row = new GridViewRow();
                }
                row.Subject = (MivaNix.IChangedEvent)item;
                row.Item = enumerator.Current;
                rowsToAdd.Add(row);
                ++index;
            }
            if (rowsToAdd.Count > 0)
            {
                // Adding the rows in a single AddRange call avoids inserting them one by one.
                Rows.AddRange(rowsToAdd.ToArray());
                for (int j = 0; j < rowsToAdd.Count; j++)
                {
                    for (int i = 0; i < rowsToAdd[j].Cells.Count; i++)
                    {
                        IGridViewCell cell = Rows[j].Cells[i] as IGridViewCell;
                        if (cell != null)
                        {
                            cell.SetSubject(rowsToAdd[j].Subject, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// toIndex counts positions after the removal. Example: in four rows, moving from 0 to 2
        /// leaves the moved row third.
        /// </summary>
        public void MoveRow(int fromIndex, int toIndex)
        {
            GridViewRow row = (GridViewRow)Rows[fromIndex];
            Rows.RemoveAt(fromIndex);
            Rows.Insert(toIndex, row);
        }

        #endregion

        #region internal methods

        internal void ForceHandleCreatedInvoke(Delegate method, object[] args)
        {
            // When the invoke control is disposed or disposing, the call is dropped without
            // running. Otherwise Invoke blocks until the delegate has run on the control's thread.
            if (!_mControlUsedToInvoke.IsDisposed && !_mControlUsedToInvoke.Disposing)
            {
                _mControlUsedToInvoke.Invoke(method, args);
            }
        }

        internal bool ForceHandleCreatedInvokeRequired()
        {
            return _mControlUsedToInvoke.InvokeRequired;
        }

        #endregion

        protected virtual InsertingRowEventArgs OnInsertingRow(MivaNix.IChangedEvent subject, object item, int index)
        {
            // The args are returned even when nobody is subscribed, so callers can always read
            // Handled.
            InsertingRowEventArgs ea = new InsertingRowEventArgs(subject, item, index);
            if (InsertingRow != null)
            {
                InsertingRow(this, ea);
            }
            return ea;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
                // The invoke control is owned by this grid and is released with it.
                _mControlUsedToInvoke.Dispose();
            }

            base.Dispose(disposing);
        }
        #region be careful not to remove these methods when refreshing the form
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // GridView
            // 
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.EditMode = DataGridViewEditMode.EditOnEnter;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region members
        private Control _mControlUsedToInvoke;
        #endregion
    }
}
