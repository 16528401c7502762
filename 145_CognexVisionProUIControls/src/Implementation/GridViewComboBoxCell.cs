using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using MivaNix;
using InvalidOperationException = System.InvalidOperationException;
using Rectangle = System.Drawing.Rectangle;
using Hashtable = System.Collections.Hashtable;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Implementation
{
    #region GridViewComboBoxCell

    /// <summary>
    /// Represents a ComboBox cell in a <c>GridView</c>.
    /// </summary>
    /// <remarks>
    /// <para tool="unmerged">While this class derives from <c>DataGridViewComboBoxCell</c>, the data binding
    /// capabilities that one normally associates with <c>DataGridViewComboBoxCell</c> and its
    /// <c>DataGridViewComboBoxColumn</c> do not apply. Because this cell does
    /// not use the standard .NET data-binding mechanisms, none of the standard .NET data binding properties
    /// will have any effect. Specifically, while this class supports the <c>ValueMember</c> property, neither it
    /// nor <c>DisplayMember</c> will have any effect.</para>
    /// </remarks>
    public class GridViewComboBoxCell
        : DataGridViewComboBoxCell, IGridViewCell
    {
        private static Type mDefaultEditType = typeof(GridViewComboBoxEditingControl);

        /// <summary>
        /// <see cref="GridViewComboBoxCell">GridViewComboBoxCell</see> constructor
        /// </summary>
        public GridViewComboBoxCell()
            : base()
        {
            this.mElectricIconAlignment = GridViewComboBoxCell.MDefaultElectricIconAlignment;
            this.mErrorIconAlignment = ErrorIconAlignment.MiddleRight;
            this.mErrorIconPadding = GridViewComboBoxCell.MDefaultErrorIconPadding;

            this.mValueBinding = new CellDataBinding(this);
            this.mValueBinding.Changed += this.ValueBinding_Changed;
        }

        private bool mElectric;
        internal const ErrorIconAlignment MDefaultElectricIconAlignment = ErrorIconAlignment.MiddleRight;
        private ErrorIconAlignment mElectricIconAlignment;
        private bool mElectricIconHidden;
        private int mElectricIconPadding;
        internal const int MDefaultErrorIconPadding = -36;
        private ErrorIconAlignment mErrorIconAlignment;
        private int mErrorIconPadding;
        private string mPath;
        private MivaNix.IChangedEvent mSubject;
        private SubjectInUseModeConstants mSubjectInUseMode;
        private CellDataBinding mValueBinding;
        private UiPropertyWatcher mOldPropertyWatcher;

        /// <summary>
        /// Accessor for the <see cref="GridViewComboBoxEditingControl"/> on the owning <c>DataGridView</c>.
        /// </summary>
        private GridViewComboBoxEditingControl EditingComboBox
        {
            get
            {
                return this.DataGridView.EditingControl as GridViewComboBoxEditingControl;
            }
        }

        /// <summary>
        /// Creates an exact copy of this cell.
        /// </summary>
        /// <returns>An <c>Object</c> that represents the cloned
        /// <c>GridViewComboBoxCell</c>.</returns>
        /// <remarks>
        /// The <c>Clone</c> method is typically used by a DataGridView control when a new row is created to
        /// serve as a template from which the other row cells are generated.
        /// </remarks>
        public override object Clone()
        {
            GridViewComboBoxCell cell;

            cell = base.Clone() as GridViewComboBoxCell;

            if (cell != null)
            {
                GridViewCellHelpers.CloneHelper(this, cell);
                cell.Tag = this.Tag;
            }

            return cell;
        }

        #region Visual

        /// <summary>
        /// Initializes the specified editing control for editing the cell.
        /// </summary>
        /// <param name="rowIndex">The row containing the cell being edited.</param>
        /// <param name="initialFormattedValue">The initial value of the cell, formatted for display.</param>
        /// <param name="dataGridViewCellStyle">The cell style being used for the cell being edited.</param>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            DataGridView dataGridView;

            dataGridView = this.DataGridView;
            if ((dataGridView == null) || (dataGridView.EditingControl == null))
            {
                throw new InvalidOperationException();
            }

            if (dataGridView.EditingControl.Parent == null)
            {
                dataGridView.EditingControl.CausesValidation = dataGridView.CausesValidation;
                dataGridView.EditingPanel.CausesValidation = dataGridView.CausesValidation;

                dataGridView.EditingControl.Visible = true;
                dataGridView.EditingPanel.Visible = false;

                dataGridView.Controls.Add((Control)dataGridView.EditingPanel);
                dataGridView.EditingPanel.Controls.Add(dataGridView.EditingControl);
            }
            var comboControl = dataGridView.EditingControl as ComboBox;

            if (comboControl != null)
            {
                // Set the DataGridView background color. Used when dragging the EditingPanel.
                if ((this.GetInheritedState(rowIndex) & DataGridViewElementStates.Selected) ==
                    DataGridViewElementStates.Selected)
                {
                    this.DataGridView.EditingPanel.BackColor = dataGridViewCellStyle.SelectionBackColor;
                }

                comboControl.DropDownStyle = ComboBoxStyle.DropDownList;
                comboControl.FormattingEnabled = true;
                comboControl.MaxDropDownItems = this.MaxDropDownItems;
                comboControl.DropDownWidth = this.Size.Width;
                comboControl.DataSource = null;
                comboControl.ValueMember = null;
                comboControl.Items.Clear();
                comboControl.Sorted = this.Sorted;
                comboControl.FlatStyle = this.FlatStyle;

                if (this.AutoComplete)
                {
                    comboControl.AutoCompleteSource = AutoCompleteSource.ListItems;
                    comboControl.AutoCompleteMode = AutoCompleteMode.Append;
                }
                else
                {
                    comboControl.AutoCompleteMode = AutoCompleteMode.None;
                    comboControl.AutoCompleteSource = AutoCompleteSource.None;
                }

                // If the control is "tall" (may indicate a row repeater control), remove the top section
                // where a fake combobox will be painted.
                if (this.Size.Height > 21)
                {
                    Rectangle rect;

                    rect = this.DataGridView.GetCellDisplayRectangle(this.ColumnIndex, rowIndex, true);
                    rect.Y += 21;
                    rect.Height -= 21;

                    this.DataGridView.Invalidate(rect);
                }
            }

            var gridViewEditingControl = this.GridViewEditingControl;

            if (gridViewEditingControl != null)
            {
                GridViewCellHelpers.InitializeEditingControl(gridViewEditingControl, this);
            }
        }

        /// <summary>
        /// Handles the cell's control positioning.
        /// </summary>
        /// <param name="setLocation">true to position the editing control within the cell;
        /// otherwise, false.</param>
        /// <param name="setSize">true to size the editing control within the cell; otherwise, false.</param>
        /// <param name="cellBounds">A rectangle that represents the bounds of the cell.</param>
        /// <param name="cellClip">A rectangle that represents the clipping area for the cell.</param>
        /// <param name="cellStyle">A style that provides theDataGridViewCellStyle cell style for the cell.</param>
        /// <param name="singleVerticalBorderAdded">true to instruct the editing control to take the width of a
        /// single border into account; otherwise, false.</param>
        /// <param name="singleHorizontalBorderAdded">true to instruct the editing control to take the height of
        /// a single border into account; otherwise, false.</param>
        /// <param name="isFirstDisplayedColumn">true to indicate that the column being edited is the first
        /// displayed in the DataGridView; otherwise, false.</param>
        /// <param name="isFirstDisplayedRow">true if the row being edited is the first displayed in the
        /// DataGridView, excluding any rows frozen by the user; otherwise, false.</param>
        public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            Rectangle editingPanelBounds;

            // Position the shell.
            editingPanelBounds = this.PositionEditingPanel(cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);

            // Position the inner control.
            if (this.Electric && this.GridView.EditingControlProvider.ShowElectricIndicators && !this.GridView.EditingControlProvider.SubjectInUse)
            {
                this.DataGridView.EditingControl.Location = new Point(editingPanelBounds.X + 10, editingPanelBounds.Y);
                this.DataGridView.EditingControl.Size = new Size(editingPanelBounds.Width - 10, editingPanelBounds.Height);
            }
            else
            {
                this.DataGridView.EditingControl.Location = new Point(editingPanelBounds.X, editingPanelBounds.Y);
                this.DataGridView.EditingControl.Size = new Size(editingPanelBounds.Width, editingPanelBounds.Height);
            }
        }

        /// <summary>
        /// Gets the String representation of the value for the cell in a certain row.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="rowIndex">The zero-based index of the row containing the cell. Pass -1 when requesting
        /// the formatted value of the cell in the DataGridViewRow that is being edited.</param>
        /// <param name="cellStyle">The style for the cell.</param>
        /// <param name="valueTypeConverter">A type converter for the value type.</param>
        /// <param name="formattedValueTypeConverter">A type converter for the formatted value type.</param>
        /// <param name="context">The context in which formatting is occurring.</param>
        /// <returns>An object that represents the value.</returns>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value != null)
            {
                return value.ToString();
            }

            return null;
        }

        /// <summary>
        /// <para tool="unmerged">Raises the <c>MouseClick</c> event.</para>
        /// </summary>
        /// <param name="e">A <see cref="System.Windows.Forms.DataGridViewCellMouseEventArgs">DataGridViewCellMouseEventArgs</see>
        /// that contains the event data.</param>
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseClick (e);

            if (this.DataGridView != null)
            {
                if (this.EditingComboBox != null && this.EditingComboBox.DroppedDown == false && this.EditingComboBox.Enabled == true)
                {
                    Point currentCell;

                    currentCell = this.DataGridView.CurrentCellAddress;
                    if (currentCell.X == e.ColumnIndex && currentCell.Y == e.RowIndex)
                    {
                        if ((this.EditingComboBox == null || this.EditingComboBox.DroppedDown == false))
                        {
                            if (this.DataGridView.EditMode != DataGridViewEditMode.EditProgrammatically && this.DataGridView.BeginEdit(true))
                            {
                                if (this.EditingComboBox != null &&
                                    this.DisplayStyle != DataGridViewComboBoxDisplayStyle.Nothing)
                                {
                                    DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStylePlaceholder;
                                    DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStyle;
                                    DataGridViewCellStyle cellStyle;
                                    Rectangle borderWidths;
                                    Size cellSize;
                                    Size innerSize;
                                    int comboBoxHeight;
                                    int comboBoxWidth;

                                    dataGridViewAdvancedBorderStylePlaceholder = new DataGridViewAdvancedBorderStyle();
                                    dataGridViewAdvancedBorderStyle = this.AdjustCellBorderStyle(this.DataGridView.AdvancedCellBorderStyle, dataGridViewAdvancedBorderStylePlaceholder, false, false, false, false);

                                    cellStyle = this.GetInheritedStyle(null, this.RowIndex, false);

                                    borderWidths = this.BorderWidths(dataGridViewAdvancedBorderStyle);
                                    borderWidths.X += cellStyle.Padding.Left;
                                    borderWidths.Y += cellStyle.Padding.Top;
                                    borderWidths.Width += cellStyle.Padding.Right;
                                    borderWidths.Height += cellStyle.Padding.Bottom;

                                    cellSize = this.GetSize(this.RowIndex);
                                    innerSize = new Size(cellSize.Width - borderWidths.X - borderWidths.Width, cellSize.Height - borderWidths.Y - borderWidths.Height);

                                    comboBoxHeight = innerSize.Height - 2;
                                    comboBoxWidth = Math.Min(SystemInformation.HorizontalScrollBarThumbWidth, innerSize.Width - 6 - 1);

                                    if (comboBoxHeight > 0 && comboBoxWidth > 0 && e.Y >= borderWidths.Y + 1 && e.Y <= borderWidths.Y + 1 + comboBoxHeight)
                                    {
                                        if (this.EditingComboBox.RightToLeft == RightToLeft.Yes)
                                        {
                                            if (e.X >= borderWidths.X + 1 && e.X <= borderWidths.X + comboBoxWidth + 1)
                                            {
                                                this.EditingComboBox.DroppedDown = true;
                                            }
                                        }
                                        else
                                        {
                                            if (e.X >= cellSize.Width - borderWidths.Width - comboBoxWidth - 1 && e.X <= cellSize.Width - borderWidths.Width - 1)
                                            {
                                                this.EditingComboBox.DroppedDown = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the value of the cell in a certain row.
        /// </summary>
        /// <param name="rowIndex">The zero-based index of the row containing the cell. Pass -1 when requesting
        /// the formatted value of the cell in the DataGridViewRow that is being edited.</param>
        /// <param name="value">The value.</param>
        /// <returns>Returns true if the value is successfully set in the cell.</returns>
        protected override bool SetValue(int rowIndex, object value)
        {
            bool ret = false;
            Hashtable items = this.Tag as Hashtable;

            if (items != null && value != null && value.GetType().IsSubclassOf(typeof (Enum)) && items.Contains(value))
            {
                ret = base.SetValue(rowIndex, items[value] as string);
            }
            else
            {
                ret = base.SetValue(rowIndex, value);
            }
            return ret;
        }

        /// <summary>
        /// Indicates if the <see cref="GridViewComboBoxCell"/> "owns" (i.e. manages) the
        /// <see cref="GridViewComboBoxEditingControl"/>.
        /// </summary>
        /// <param name="rowIndex">The <c>GridViewRow</c> index to test the <see cref="GridViewComboBoxEditingControl"/>
        /// for ownership.</param>
        /// <returns><c>true</c> if the <see cref="GridViewComboBoxCell"/> "owns" (i.e. manages) the
        /// <see cref="GridViewComboBoxEditingControl"/>; otherwise <c>false</c>.</returns>
        private bool OwnsEditingComboBox(int rowIndex)
        {
            GridViewComboBoxEditingControl editingControl;

            if (rowIndex == -1 || this.DataGridView == null)
            {
                return false;
            }

            editingControl = this.DataGridView.EditingControl as GridViewComboBoxEditingControl;

            if (editingControl == null)
            {
                return false;
            }

            return (rowIndex == editingControl.EditingControlRowIndex);
        }

        /// <summary>
        /// Determines whether a <c>DataGridViewPaintPart</c> has been set as part of the paint operation.
        /// </summary>
        /// <param name="paintParts">Value indicating the set of parts to paint.</param>
        /// <param name="paintPart">Value indicating the desired part.</param>
        /// <returns><c>true</c> if the part is set as part of the paint operation; otherwise <c>false</c>.</returns>
        private static bool PartPainted(DataGridViewPaintParts paintParts, DataGridViewPaintParts paintPart)
        {
            return ((paintParts & paintPart) != 0);
        }

        #endregion Visual

        #region IGridViewCell

        /// <summary>
        /// The <c>GridView</c> that this cell belongs to.
        /// </summary>
        public GridView GridView
        {
            get
            {
                return this.DataGridView as GridView;
            }
        }

        /// <summary>
        /// The editing control for the cell.
        /// </summary>
        public IGridViewEditingControl GridViewEditingControl
        {
            get
            {
                return this.DataGridView.EditingControl as IGridViewEditingControl;
            }
        }

        /// <summary>
        /// The type the of the editing control used by the cell.
        /// </summary>
        public override Type EditType
        {
            get
            {
                return GridViewComboBoxCell.mDefaultEditType;
            }
        }

        /// <summary>
        /// Indicates if the <c>GridViewCell</c> "owns" (i.e. manages) the <c>GridViewEditingControl</c>.
        /// </summary>
        /// <param name="rowIndex">The <c>GridViewRow</c> index to test the GridViewEditingControl
        /// for ownership.</param>
        /// <param name="columnIndex">The <c>GridViewColumn</c> index to test the GridViewEditingControl
        /// for ownership.</param>
        /// <returns><c>true</c> if the <c>GridViewCell</c> "owns" (i.e. manages) the
        /// GridViewEditingControl; otherwise <c>false</c>.</returns>
        public bool OwnGridViewEditingControl(int rowIndex, int columnIndex)
        {
            IGridViewEditingControl editingControl;

            if (rowIndex == -1 || this.DataGridView == null)
            {
                return false;
            }

            editingControl = this.DataGridView.EditingControl as IGridViewEditingControl;

            if (!(editingControl != null && editingControl.EditingControlRowIndex == rowIndex && editingControl.EditingControlColumnIndex == columnIndex))
            {
                return false;
            }

            return true;
        }

        #endregion IGridViewCell

        #region IGridViewColumnCell

        /// <summary>
        /// Indicates whether the cell's editing control should provide the condensed
        /// electricity indicators.
        /// </summary>
        public bool Electric
        {
            get
            {
                return this.mElectric;
            }
            set
            {
                if (this.mElectric != value)
                {
                    this.mElectric = value;
                    GridViewCellHelpers.RefreshEditingControl(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the electric indicator icon icon is left, right, or center aligned.
        /// </summary>
        public ErrorIconAlignment ElectricIconAlignment
        {
            get
            {
                return this.mElectricIconAlignment;
            }
            set
            {
                if (this.mElectricIconAlignment != value)
                {
                    this.mElectricIconAlignment = value;
                    GridViewCellHelpers.RefreshEditingControl(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to show the electric indicator icon.
        /// </summary>
        public bool ElectricIconHidden
        {
            get
            {
                return this.mElectricIconHidden;
            }
            set
            {
                if (this.mElectricIconHidden != value)
                {
                    this.mElectricIconHidden = value;
                    GridViewCellHelpers.RefreshEditingControl(this);
                }
            }
        }

        /// <summary>
        /// Returns the pixep padding on the left and right of the side-indicator icon.
        /// </summary>
        public int ElectricIconPadding
        {
            get
            {
                return this.mElectricIconPadding;
            }
            set
            {
                if (this.mElectricIconPadding != value)
                {
                    this.mElectricIconPadding = value;
                    GridViewCellHelpers.RefreshEditingControl(this);
                }
            }
        }

        /// <summary>
        /// Indicates whether the icon provided by the <c>ErrorProvider</c> is left, right,
        /// or center aligned.
        /// </summary>
        public ErrorIconAlignment ErrorIconAlignment
        {
            get
            {
                return this.mErrorIconAlignment;
            }
            set
            {
                if (this.mErrorIconAlignment != value)
                {
                    this.mErrorIconAlignment = value;
                    GridViewCellHelpers.RefreshEditingControl(this);
                }
            }
        }

        /// <summary>
        /// Indicates the amount of space to include around the icon displayed by the
        /// <c>ErrorProvider</c>. Because this property indicates the size of the right
        /// margin between the edge of the control and the icon provided by the ErrorProvider,
        /// negative values will cause the right portion of the icon to move outside the bounds
        /// of the control. Similarly, Positive values will cause the combobox portion of
        /// the control to be moved closer to the middle of the control.
        /// </summary>
        public int ErrorIconPadding
        {
            get
            {
                return this.mErrorIconPadding;
            }
            set
            {
                if (this.mErrorIconPadding != value)
                {
                    this.mErrorIconPadding = value;
                    GridViewCellHelpers.RefreshEditingControl(this);
                }
            }
        }

        /// <summary>
        /// Sets the user defined path identifying the property on the Subject to bind the cell to.
        /// This property has no effect if Subject is not also set.
        /// </summary>
        public string Path
        {
            get
            {
                return this.mPath;
            }
            set
            {
                this.SetPath(value, false);
            }
        }

        /// <summary>
        /// Returns the <c>UiPropertyWatcher</c> that is "watching" the property on
        /// the <c>Subject</c>.
        /// </summary>
        public UiPropertyWatcher PropertyWatcher
        {
            get
            {
                return this.mValueBinding?.Source;
            }
        }

        /// <summary>
        /// Sets the source Subject for data binding the cell.
        /// </summary>
        public IChangedEvent Subject
        {
            get
            {
                return this.mSubject;
            }
            set
            {
                this.SetSubject(value, false);
            }
        }

        /// <summary>
        /// Indicates whether the subject participates in controlling whether the electricity indicators are
        /// displayed and how electric actions are handled.
        /// </summary>
        public SubjectInUseModeConstants SubjectInUseMode
        {
            get
            {
                return this.mSubjectInUseMode;
            }
            set
            {
                if (this.mSubjectInUseMode != value)
                {
                    this.mSubjectInUseMode = value;
                    GridViewCellHelpers.RefreshEditingControl(this);
                }
            }
        }

        /// <summary>
        /// Get or sert the value.
        /// </summary>
        public object ValueDestination
        {
            get
            {
                return this.Value;
            }
            set
            {
                this.SafeSetValue(value);
            }
        }

        /// <summary>
        /// Set the <see cref="ValueDestination">ValueDestination</see> property using
        /// <c>ForceHandleCreatedInvoke</c> if necessary.
        /// </summary>
        /// <param name="toValue">Value for the cell.</param>
        private void SafeSetValue(object toValue)
        {
            // Execute on the UI thread
            if (this.GridView != null)
            {
                if (this.GridView.ForceHandleCreatedInvokeRequired())
                {
                    object[] args = new object[] { toValue };

                    this.GridView.ForceHandleCreatedInvoke(new
                        SetValueDelegate(this.SafeSetValue), args);
                }
                else
                {
                    this.Value = toValue;
                }
            }
        }

        /// <summary>
        /// Event handler for the underlying <see cref="CellDataBinding"/> changed event.
        /// </summary>
        /// <param name="sender">Change "sender", in this case the <see cref="CellDataBinding"/>.</param>
        /// <param name="e">Data about the changed event.</param>
        private void ValueBinding_Changed(object sender, ChangedEventArgs e)
        {
            // Execute on the UI thread
            if (this.GridView != null && this.GridView.ForceHandleCreatedInvokeRequired())
            {
                object[] args = new object[] { sender, e };
                this.GridView.ForceHandleCreatedInvoke(new EventHandler<ChangedEventArgs>(this.ValueBinding_Changed), args);
            }
            else
            {
                CellDataBinding binding;

                binding = sender as CellDataBinding;

                if ((e.StateFlags & 8) > 0)
                {
                    if (binding.UpdateException != null)
                    {
                        this.ValueDestination = null;
                    }
                }

                if ((e.StateFlags & 1) != 0)
                {
                    if (this.mOldPropertyWatcher != null)
                    {
                        this.mOldPropertyWatcher.PropertyValueRejected -= this.PropertyWatcher_PropertyValueRejected;
                    }
                    this.mOldPropertyWatcher = this.PropertyWatcher;
                    if (this.mOldPropertyWatcher != null)
                    {
                        this.mOldPropertyWatcher.PropertyValueRejected += this.PropertyWatcher_PropertyValueRejected;
                    }
                }
            }
        }

        void PropertyWatcher_PropertyValueRejected(object sender, PropertyValueRejectedEventArgs e)
        {
            this.mValueBinding.RefreshBinding();

            if (e.Exception != null)
            {
                if (e.Exception is TargetInvocationException)
                {
                    if (e.Exception.InnerException != null)
                    {
                        this.ErrorText = e.Exception.InnerException.Message;
                    }
                }
                else
                {
                    this.ErrorText = e.Exception.Message;
                }
            }
        }

        /// <summary>
        /// Returns the value of the cell.
        /// </summary>
        /// <returns>The value of the cell.</returns>
        public virtual object GetUnformattedValue()
        {
            return this.Value;
        }

        /// <summary>
        /// A hook method that will execute before the subject has changed.
        /// </summary>
        /// <param name="guaranteedSafe">Indicates whether the method is being called from a safe location. Should
        /// be <c>false</c> when called from the UI thread.</param>
        protected virtual void OnSubjectChanging(bool guaranteedSafe)
        {
        }

        /// <summary>
        /// A hook method that will execute after the subject has changed.
        /// </summary>
        /// <param name="guaranteedSafe">Indicates whether the method is being called from a safe location. Should
        /// be <c>false</c> when called from the UI thread.</param>
        protected virtual void OnSubjectChanged(bool guaranteedSafe)
        {
        }

        /// <summary>
        /// Sets the internal subject. For use by GridViewColumn.
        /// </summary>
        /// <param name="value">Specifies the Subject to set.</param>
        /// <param name="guaranteedSafe"><c>true</c>If the row being editted is safe to update; otherwise, <c>false</c>.</param>
        public void SetSubject(IChangedEvent value, bool guaranteedSafe)
        {
            if (!StaticUtilities.IsSameReference(this.mSubject, value))
            {
                this.OnSubjectChanging(guaranteedSafe);

                this.mSubject = value;

                GridViewCellHelpers.SetSubjectInternal(this, this.mSubject, this.mPath, this.mValueBinding, guaranteedSafe);

                this.OnSubjectChanged(guaranteedSafe);
            }
        }

        /// <summary>
        /// Sets the internal path. For use by GridViewColumn.
        /// </summary>
        /// <param name="value">Specifies the path to set.</param>
        /// <param name="guranteedSafe"><c>true</c> If the row being editted is safe to update; otherwise <c>false</c>.</param>
        public void SetPath(string value, bool guranteedSafe)
        {
            if (this.mPath != value)
            {
                this.mPath = value;

                GridViewCellHelpers.SetPathInternal(this, this.mSubject, this.mPath, this.mValueBinding, guranteedSafe);
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="GridViewComboBoxCell"/>
        /// and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources;
        /// false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.mValueBinding != null)
                {
                    this.mValueBinding.Changed -= this.ValueBinding_Changed;
                }

                if (this.mOldPropertyWatcher != null)
                {
                    this.mOldPropertyWatcher.PropertyValueRejected -= this.PropertyWatcher_PropertyValueRejected;
                }
            }

            base.Dispose(disposing);
        }

        #endregion IGridViewColumnCell

        #region Explicit IGridViewCell

        /// <summary>
        /// The column index for this cell.
        /// </summary>
        int IGridViewCell.ColumnIndex
        {
            get
            {
                return this.ColumnIndex;
            }
        }

        /// <summary>
        /// The row index for this cell.
        /// </summary>
        int IGridViewCell.RowIndex
        {
            get
            {
                return this.RowIndex;
            }
        }

        /// <summary>
        /// The text associated with this cell .
        /// </summary>
        string IGridViewCell.ToolTipText
        {
            get
            {
                return this.ToolTipText;
            }
            set
            {
                this.ToolTipText = value;
            }
        }

        /// <summary>
        /// The desired internal value this cell is mapped to (before any formatting is applied to this value).
        /// </summary>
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

        #endregion // Explicit
    }

    #endregion GridViewComboBoxCell
}
