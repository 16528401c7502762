/*
 * A text cell for the GridView whose value is bound through a per-cell CellDataBinding, driven by
 * a subject and a path, and which can show indicator and error icons. Binding changes arrive in
 * ValueBinding_Changed. That handler can clear the value through ValueDestination and hooks the
 * current property watcher's PropertyValueRejected event, so rejected values show as the cell's
 * ErrorText. Setting Subject or Path re-binds through GridViewCellHelpers, using the other one's
 * current value. Icon and mode settings refresh the editing control only when they change. When
 * the GridView reports ForceHandleCreatedInvokeRequired, value writes and binding events are
 * re-posted through ForceHandleCreatedInvoke before they touch the cell.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Cognex.VisionProUI.Implementation.Internal;
using System.Globalization;
using System.Text;
using MivaNix;
using Rectangle = System.Drawing.Rectangle;
using System.ComponentModel;
using System.Reflection;

namespace Cognex.VisionProUI.Controls.Implementation
{
    public class GridViewTextBoxCell : DataGridViewTextBoxCell, IGridViewCell
    {
        #region Static

        /// <summary>
        /// Starting alignment for both the indicator icon and the error icon.
        /// </summary>
        internal const ErrorIconAlignment MDefaultElectricIconAlignment = ErrorIconAlignment.MiddleRight;
        /// <summary>
        /// Starting ErrorIconPadding; the indicator padding starts at zero instead.
        /// </summary>
        internal const int MDefaultErrorIconPadding = -36;

        #endregion

        #region Private Member Variables

        /// <summary>
        /// Shared by all cells; EditType returns it, so the grid creates a
        /// GridViewTextBoxEditingControl for editing.
        /// </summary>
        private static Type mDefaultEditType = typeof(GridViewTextBoxEditingControl);
        bool _mElectric = false;
        ErrorIconAlignment _mElectricIconAlignment = MDefaultElectricIconAlignment;
        bool _mElectricIconHidden = false;
        int _mElectricIconPadding;
        ErrorIconAlignment _mErrorIconAlignment = MDefaultElectricIconAlignment;
        int _mErrorIconPadding = MDefaultErrorIconPadding;
        private string _mPath;
        private IChangedEvent _mSubject;
        private SubjectInUseModeConstants _mSubjectInUseMode;
        /// <summary>
        /// Created in the constructor for this cell and kept for the cell's life; Dispose unhooks
        /// its Changed event.
        /// </summary>
        private CellDataBinding _mValueBinding;
        /// <summary>
        /// The watcher whose PropertyValueRejected event this cell is subscribed to, kept so it can
        /// be unhooked when the binding's source changes or the cell is disposed.
        /// </summary>
        private UiPropertyWatcher _mOldPropertyWatcher;

        #endregion

        #region Construction

        public GridViewTextBoxCell() : base()
        {
            _mValueBinding = new CellDataBinding(this);
            _mValueBinding.Changed += ValueBinding_Changed;
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Null when the grid's current editing control is some other type; DataGridView must be
        /// set.
        /// </summary>
        private GridViewTextBoxEditingControl EditingTextBox
        {
            get { return DataGridView.EditingControl as GridViewTextBoxEditingControl; }
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Base Clone builds the copy, then GridViewCellHelpers.CloneHelper receives the source and
        /// the copy. The helper call is skipped if the copy is not a GridViewTextBoxCell.
        /// </summary>
        public override object Clone()
        {
            GridViewTextBoxCell rtn = base.Clone() as GridViewTextBoxCell;
            if (rtn != null)
                GridViewCellHelpers.CloneHelper(this, rtn);
            return rtn;
        }

        /// <summary>
        /// The base sets up the editor first. Then, if the editor implements
        /// IGridViewEditingControl, GridViewCellHelpers.InitializeEditingControl configures it from
        /// this cell.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            IGridViewEditingControl ctrl = GridViewEditingControl;
            if ((ctrl != null))
                GridViewCellHelpers.InitializeEditingControl(ctrl, this);
            var ds = EditingTextBox;
        }

        /// <summary>
        /// The base parse always runs first, but an empty string is returned as it is instead of
        /// the parsed result, so clearing the text stores an empty string. formattedValue must be a
        /// string or null for the cast; null skips the empty check and returns the base result.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, System.Windows.Forms.DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            var rtn = base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            if (((string)formattedValue) == "")
                return formattedValue;
            return rtn;
        }

        /// <summary>
        /// Places the editing panel and trims the bounds with GetAdjustedEditingControlBounds. It
        /// then leaves a 10-pixel strip on the left when the cell is Electric, the provider shows
        /// electric indicators and the subject is not in use. For example, adjusted bounds at X 50
        /// with width 100 put the editor at X 60 with width 90. When Electric is true the grid must
        /// be a GridView, because its EditingControlProvider is read.
        /// </summary>
        public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            var bounds = PositionEditingPanel(cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
            bounds = GetAdjustedEditingControlBounds(bounds, cellStyle);
            if (Electric && GridView.EditingControlProvider.ShowElectricIndicators && !GridView.EditingControlProvider.SubjectInUse)
            {
                DataGridView.EditingControl.Location = new Point(bounds.X + 10, bounds.Y);
                DataGridView.EditingControl.Size = new Size(bounds.Width - 10, bounds.Height);
            }
            else
            {
                DataGridView.EditingControl.Location = new Point(bounds.X, bounds.Y);
                DataGridView.EditingControl.Size = new Size(bounds.Width, bounds.Height);
            }

        }
        /// <summary>
        /// Gives the row and then the column, e.g. "GridViewTextBoxCell { Index=3,2 }" for row 3,
        /// column 2.
        /// </summary>
        public override string ToString()
        {
            var rtn = new StringBuilder(100);
            rtn.Append("GridViewTextBoxCell { Index=");
            rtn.Append(this.RowIndex.ToString(CultureInfo.CurrentCulture));
            rtn.Append(",");
            rtn.Append(this.ColumnIndex.ToString(CultureInfo.CurrentCulture));
            rtn.Append(" }");
            return rtn.ToString();
        }

        /// <summary>
        /// Returns (-1, -1) when the cell is not in a grid. When the width is unconstrained, 10
        /// pixels are added to the base width, so 80 becomes 90.
        /// </summary>
        protected override Size GetPreferredSize(System.Drawing.Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
        {
            if (DataGridView == null)
                return new Size(-1, -1);
            Size rtn = base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);
            if (constraintSize.Width == 0)
                rtn.Width = rtn.Width + 10;

            return rtn;
        }
        #endregion

        #region Private Overrides From Base Class

        /// <summary>
        /// Moves the editor right by 1 and narrows it by 2, never below 0. It also shifts the
        /// editor down for middle or bottom alignment when the cell is taller than the font height
        /// plus 3. For example, Y 0, height 30 and font height 15 give a preferred height of 18.
        /// Middle alignment then adds 12 - 12 / 3 = 8, bottom alignment adds 12, and top alignment
        /// leaves Y at 0.
        /// </summary>
        private Rectangle GetAdjustedEditingControlBounds(Rectangle editingControlBounds, DataGridViewCellStyle cellStyle)
        {
            editingControlBounds.X = editingControlBounds.X + 1;
            editingControlBounds.Width = Math.Max(0, editingControlBounds.Width - 2); // -2 to leave room for a border
            int preferredHeight = cellStyle.Font.Height + 3;
            if (preferredHeight < editingControlBounds.Height)
            {
                switch (cellStyle.Alignment)
                {
                    case DataGridViewContentAlignment.MiddleLeft:
                    case DataGridViewContentAlignment.MiddleCenter:
                    case DataGridViewContentAlignment.MiddleRight:
                        editingControlBounds.Y += (editingControlBounds.Height - preferredHeight - ((editingControlBounds.Height - preferredHeight) / 3));
                        break;
                    case DataGridViewContentAlignment.BottomLeft:
                    case DataGridViewContentAlignment.BottomCenter:
                    case DataGridViewContentAlignment.BottomRight:
                        editingControlBounds.Y += editingControlBounds.Height - preferredHeight;
                        break;
                }
            }
            return editingControlBounds;
        }

        /// <summary>
        /// Compares only the row index with the editor's, unlike OwnGridViewEditingControl, which
        /// also checks the column; row -1 or no grid gives false.
        /// </summary>
        private bool OwnsEditingTextBox(int rowIndex)
        {
            if (rowIndex == -1 || DataGridView == null)
                return false;

            GridViewTextBoxEditingControl ctrl = DataGridView.EditingControl as GridViewTextBoxEditingControl;
            return ctrl != null && rowIndex == ctrl.EditingControlRowIndex;
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Null when the owning grid is not a GridView.
        /// </summary>
        public GridView GridView
        {
            get { return DataGridView as GridView; }
        }

        /// <summary>
        /// Null when there is no editor or the editor does not implement IGridViewEditingControl;
        /// DataGridView must be set.
        /// </summary>
        public IGridViewEditingControl GridViewEditingControl
        {
            get
            {
                return DataGridView.EditingControl as IGridViewEditingControl;
            }
        }

        #endregion

        #region IGridViewCell Members

        public override Type EditType
        {
            get { return mDefaultEditType; }
        }

        /// <summary>
        /// True only when the current editor sits on both this row and this column.
        /// </summary>
        public bool OwnGridViewEditingControl(int rowIndex, int columnIndex)
        {
            if (rowIndex == -1 || DataGridView == null)
                return false;

            IGridViewEditingControl ctrl = DataGridView.EditingControl as IGridViewEditingControl;
            return ctrl != null && ctrl.EditingControlRowIndex == rowIndex && ctrl.EditingControlColumnIndex == columnIndex;
        }

        /// <summary>
        /// This setter and the other icon and mode setters store the value and call
        /// GridViewCellHelpers.RefreshEditingControl only when it differs, so assigning the same
        /// value again causes no refresh.
        /// </summary>
        public bool Electric
        {
            get { return _mElectric; }
            set
            {
                if (_mElectric != value)
                {
                    _mElectric = value;
                    GridViewCellHelpers.RefreshEditingControl(this);
                }
            }
        }

        public ErrorIconAlignment ElectricIconAlignment
        {
            get { return _mElectricIconAlignment; }
            set
            {
                if (_mElectricIconAlignment != value)
                {
                    _mElectricIconAlignment = value;
                    GridViewCellHelpers.RefreshEditingControl(this);
                }
            }
        }

        public bool ElectricIconHidden
        {
            get { return _mElectricIconHidden; }
            set
            {
                if (_mElectricIconHidden != value)
                {
                    _mElectricIconHidden = value;
                    GridViewCellHelpers.RefreshEditingControl(this);
                }
            }
        }

        public int ElectricIconPadding
        {
            get { return _mElectricIconPadding; }
            set
            {
                if (_mElectricIconPadding != value)
                {
                    _mElectricIconPadding = value;
                    GridViewCellHelpers.RefreshEditingControl(this);
                }
            }
        }

        public ErrorIconAlignment ErrorIconAlignment
        {
            get { return _mErrorIconAlignment; }
            set
            {
                if (_mErrorIconAlignment != value)
                {
                    _mErrorIconAlignment = value;
                    GridViewCellHelpers.RefreshEditingControl(this);
                }
            }
        }

        public int ErrorIconPadding
        {
            get { return _mErrorIconPadding; }
            set
            {
                if (_mErrorIconPadding != value)
                {
                    _mErrorIconPadding = value;
                    GridViewCellHelpers.RefreshEditingControl(this);
                }
            }
        }

        int IGridViewCell.ColumnIndex => this.ColumnIndex;

        int IGridViewCell.RowIndex => this.RowIndex;

        string IGridViewCell.ToolTipText
        {
            get { return this.ToolTipText; }
            set { this.ToolTipText = value; }
        }

        /// <summary>
        /// Writes go through SetPath with guaranteedSafe false.
        /// </summary>
        public string Path
        {
            get { return _mPath; }
            set { SetPath(value, false); }
        }

        /// <summary>
        /// The binding's current source; ValueBinding_Changed moves the rejection handler onto it
        /// when StateFlags bit 1 is set.
        /// </summary>
        public UiPropertyWatcher PropertyWatcher
        {
            get { return _mValueBinding.Source; }
        }

        public IChangedEvent Subject
        {
            get { return _mSubject; }
            set { SetSubject(value, false); }
        }

        public SubjectInUseModeConstants SubjectInUseMode
        {
            get { return _mSubjectInUseMode; }
            set
            {
                if (_mSubjectInUseMode != value)
                {
                    _mSubjectInUseMode = value;
                    GridViewCellHelpers.RefreshEditingControl(this);
                }
            }
        }

        /// <summary>
        /// Reads the raw Value; writes go through SafeSetValue.
        /// </summary>
        public object ValueDestination
        {
            get { return Value; }
            set { SafeSetValue(value); }
        }

        object IGridViewCell.Value
        {
            get
            {
                return this.Value;
            }
            set
            {
                this.Value = value;
            }
        }

        /// <summary>
        /// If the GridView calls for ForceHandleCreatedInvoke, the method re-posts itself with the
        /// same value and returns; otherwise it sets Value directly. When the cell is not in a
        /// GridView, no value is written.
        /// </summary>
        private void SafeSetValue(object toValue)
        {
            if (this.GridView != null)
            {
                if (this.GridView.ForceHandleCreatedInvokeRequired())
                {
                    this.GridView.ForceHandleCreatedInvoke(new SetValueDelegate(SafeSetValue), new object[] { toValue });
                    return;
                }
                Value = toValue;
            }
        }

        /// <summary>
        /// Marshalled like SafeSetValue, except that without a GridView it carries on directly.
        /// When StateFlags bit 8 is set and there is an UpdateException, the value is cleared
        /// through ValueDestination. Bit 1 moves the rejection handler from the previous watcher to
        /// the current PropertyWatcher, unhooking first so the old watcher no longer calls this
        /// cell. Both steps run when both bits are set, e.g. StateFlags 9.
        /// </summary>
        private void ValueBinding_Changed(object sender, ChangedEventArgs e)
        {
            if (this.GridView != null)
            {
                if (this.GridView.ForceHandleCreatedInvokeRequired())
                {
                    GridView.ForceHandleCreatedInvoke(new EventHandler<ChangedEventArgs>(ValueBinding_Changed), new object[] { sender, e });
                    return;
                }
            }

            CellDataBinding binding = sender as CellDataBinding;
            if ((e.StateFlags & 8L) > 0)
            {
                if (binding.UpdateException != null)
                    ValueDestination = null;
            }
            if ((e.StateFlags & 1L) != 0)
            {
                if (_mOldPropertyWatcher != null)
                    _mOldPropertyWatcher.PropertyValueRejected -= PropertyWatcher_PropertyValueRejected;
                _mOldPropertyWatcher = PropertyWatcher;
                if (_mOldPropertyWatcher != null)
                    _mOldPropertyWatcher.PropertyValueRejected += PropertyWatcher_PropertyValueRejected;
            }

        }

        /// <summary>
        /// Refreshes the binding, then sets ErrorText from the exception's message. For a
        /// TargetInvocationException the inner exception's message is used instead. With no
        /// exception, or a TargetInvocationException that has no inner exception, ErrorText stays
        /// as it was.
        /// </summary>
        private void PropertyWatcher_PropertyValueRejected(object sender, PropertyValueRejectedEventArgs e)
        {
            _mValueBinding.RefreshBinding();

            if (e.Exception != null)
            {
                if (e.Exception is TargetInvocationException)
                {

                    if (e.Exception.InnerException != null)
                        ErrorText = e.Exception.InnerException.Message;

                }
                else
                    ErrorText = e.Exception.Message;
            }
        }

        /// <summary>
        /// Returns Value with no formatting applied.
        /// </summary>
        public virtual object GetUnformattedValue()
        {
            return this.Value;
        }

        /// <summary>
        /// Empty hooks that SetSubject calls just before and just after the subject is swapped.
        /// </summary>
        protected virtual void OnSubjectChanging(bool guaranteedSafe)
        {
        }

        protected virtual void OnSubjectChanged(bool guaranteedSafe)
        {
        }

        /// <summary>
        /// Acts only when StaticUtilities.IsSameReference says the new subject differs. Between the
        /// two hooks it passes the current path and the binding to
        /// GridViewCellHelpers.SetSubjectInternal.
        /// </summary>
        public void SetSubject(IChangedEvent value, bool guaranteedSafe)
        {
            if (!StaticUtilities.IsSameReference(_mSubject, value))
            {
                OnSubjectChanging(guaranteedSafe);

                _mSubject = value;
                GridViewCellHelpers.SetSubjectInternal(this,
                    _mSubject,
                    _mPath,
                    _mValueBinding,
                    guaranteedSafe);

                OnSubjectChanged(guaranteedSafe);
            }
        }

        /// <summary>
        /// Acts only when the string differs, then re-binds through
        /// GridViewCellHelpers.SetPathInternal with the current subject.
        /// </summary>
        public void SetPath(string value, bool guranteedSafe)
        {
            if (_mPath != value)
            {
                _mPath = value;
                GridViewCellHelpers.SetPathInternal(this,
                    _mSubject,
                    _mPath,
                    _mValueBinding,
                    guranteedSafe);
            }
        }

        #endregion

        /// <summary>
        /// When disposing, unhooks the binding and watcher handlers so neither keeps calling this
        /// cell, then disposes the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_mValueBinding != null)
                    _mValueBinding.Changed -= ValueBinding_Changed;

                if (_mOldPropertyWatcher != null)
                    _mOldPropertyWatcher.PropertyValueRejected -= PropertyWatcher_PropertyValueRejected;
            }

            base.Dispose(disposing);
        }
    }
}
