using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>Sets a cell's value; a cell hands it to CogGridView.ForceHandleCreatedInvoke to set it on the grid's thread.</summary>
    public delegate void CogSetValueDelegate(object value);

    /// <summary>
    /// A DataGridView whose cells (ICogGridViewCell) each edit a property of a subject. The cell
    /// being edited is bound, through EditingControlProvider, to a CogToolPropertyProvider that
    /// writes the editing control's value back to the subject and shows the electric and error icons.
    /// </summary>
    [ToolboxItem(false)]
    public class CogGridView : DataGridView
    {
        // Created with the grid, its handle made at once, so that invoking works on the creating
        // thread before the grid itself has a handle.
        private readonly Control _invoker;

        public CogGridView()
        {
            ShowEditingIcon = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _invoker = new Control();
            IntPtr forceHandleCreation = _invoker.Handle;
            EditingControlProvider = new CogGridViewEditingControlProvider();
        }

        /// <summary>What binds the cell being edited to its subject.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CogGridViewEditingControlProvider EditingControlProvider { get; private set; }

        /// <summary>Whether the subject is in use by another thread (edits are queued meanwhile).</summary>
        [Browsable(false), DefaultValue(false)]
        public bool SubjectInUse
        {
            get { return EditingControlProvider.SubjectInUse; }
            set { EditingControlProvider.SubjectInUse = value; }
        }

        /// <summary>Raised before the row of a collection item is added; a handler may build the row itself.</summary>
        public event EventHandler<CogInsertingRowEventArgs> InsertingRow;

        /// <summary>The row that shows item (the same reference), or null.</summary>
        public CogGridViewRow FindRow(object item)
        {
            foreach (DataGridViewRow row in Rows)
            {
                CogGridViewRow cogRow = row as CogGridViewRow;
                if (cogRow != null && ReferenceEquals(cogRow.Item, item))
                    return cogRow;
            }
            return null;
        }

        /// <summary>Adds at index the row of item, its cells bound to subject (unless an InsertingRow handler did it).</summary>
        public void InsertRow(ICogChangedEvent subject, object item, int index)
        {
            if (OnInsertingRow(subject, item, index).Handled)
                return;
            Rows.Insert(index, NewRow(subject, item));
            BindCells(Rows[index], subject);
        }

        /// <summary>Replaces the rows with one for each item of collection, its subject made by itemWrapper (or the item itself).</summary>
        public void AddAllRows(Func<object, object> itemWrapper, System.Collections.IEnumerable collection)
        {
            Rows.Clear();
            int index = 0;
            foreach (object item in collection)
            {
                ICogChangedEvent subject = (ICogChangedEvent)(itemWrapper != null ? itemWrapper(item) : item);
                if (!OnInsertingRow(subject, item, index++).Handled)
                {
                    int at = Rows.Add(NewRow(subject, item));
                    BindCells(Rows[at], subject);
                }
            }
        }

        /// <summary>Moves a row; toIndex counts positions after its removal.</summary>
        public void MoveRow(int fromIndex, int toIndex)
        {
            DataGridViewRow row = Rows[fromIndex];
            Rows.RemoveAt(fromIndex);
            Rows.Insert(toIndex, row);
        }

        protected virtual CogInsertingRowEventArgs OnInsertingRow(ICogChangedEvent subject, object item, int index)
        {
            CogInsertingRowEventArgs ea = new CogInsertingRowEventArgs(subject, item, index);
            if (InsertingRow != null)
                InsertingRow(this, ea);
            return ea;
        }

        private CogGridViewRow NewRow(ICogChangedEvent subject, object item)
        {
            CogGridViewRow template = RowTemplate as CogGridViewRow;
            CogGridViewRow row = template != null ? (CogGridViewRow)template.Clone() : new CogGridViewRow();
            row.Subject = subject;
            row.Item = item;
            return row;
        }

        private static void BindCells(DataGridViewRow row, ICogChangedEvent subject)
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                ICogGridViewCell cogCell = cell as ICogGridViewCell;
                if (cogCell != null)
                    cogCell.SetSubject(subject, true);
            }
        }

        /// <summary>Whether a call must be marshalled to the thread that created the grid.</summary>
        public bool ForceHandleCreatedInvokeRequired()
        {
            return _invoker.InvokeRequired;
        }

        /// <summary>Runs method with args on the thread that created the grid and returns its result.</summary>
        public object ForceHandleCreatedInvoke(Delegate method, object[] args)
        {
            return _invoker.Invoke(method, args);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                EditingControlProvider.Dispose();
                _invoker.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Binds a CogGridView's editing control to the cell being edited: the subject, path and icons
    /// of the cell go to a CogToolPropertyProvider that writes the edited value back.
    /// </summary>
    public class CogGridViewEditingControlProvider : IDisposable
    {
        private readonly CogToolPropertyProvider _provider = new CogToolPropertyProvider();
        private ICogGridViewCell _cell;
        private bool _showElectricIndicators;

        public CogGridViewEditingControlProvider()
        {
            _provider.ElectricProvider.Active = false;
        }

        /// <summary>The cell being edited; setting it binds the grid's editing control to the cell's subject.</summary>
        public ICogGridViewCell Cell
        {
            get { return _cell; }
            set
            {
                _cell = value;
                _provider.UnRegisterControls();
                _provider.Subject = value != null ? value.Subject : null;
                if (value == null)
                    return;
                Control control = value.CogGridViewEditingControl as Control;
                if (control == null || !value.OwnCogGridViewEditingControl(value.RowIndex, value.ColumnIndex))
                    throw new InvalidOperationException("The cell does not hold the grid's editing control.");
                control.Tag = ((DataGridViewCell)value).Tag;
                _provider.RegisterControl(control, value.PropertyWatcher, value.Value);
                _provider.ElectricProvider.SetElectric(control, value.Electric);
                if (value.Electric)
                {
                    _provider.ElectricProvider.SetElectricIconAlignment(control, value.ElectricIconAlignment);
                    _provider.ElectricProvider.SetElectricIconHidden(control, value.ElectricIconHidden);
                    _provider.ElectricProvider.SetElectricIconPadding(control, value.ElectricIconPadding);
                }
                _provider.ErrorProvider.SetIconAlignment(control, value.ErrorIconAlignment);
                _provider.ErrorProvider.SetIconPadding(control, value.ErrorIconPadding);
                _provider.SetSubjectInUseMode(control, value.SubjectInUseMode);
            }
        }

        public bool SubjectInUse
        {
            get { return _provider.SubjectInUse; }
            set
            {
                _provider.SubjectInUse = value;
                _provider.ElectricProvider.Active = _showElectricIndicators && !value;
            }
        }

        public bool ShowElectricIndicators
        {
            get { return _showElectricIndicators; }
            set
            {
                _showElectricIndicators = value;
                _provider.ElectricProvider.Active = value && !_provider.SubjectInUse;
            }
        }

        public void Dispose()
        {
            _provider.Dispose();
        }
    }
}
