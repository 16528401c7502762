using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Implementation {
  /// <summary>
  ///  Inherits from DataGridViewComboBoxCell to provide a special purpose
  ///  combo box grid cell.
  /// </summary>
  [ToolboxItem(false)]
  public class CogGridViewComboBoxCell : DataGridViewComboBoxCell, ICogGridViewCell {
    #region Private Fields & Access
    /// <summary>
    /// Every cell of this type edits through this control type, so the grid creates or reuses a
    /// CogGridViewComboBoxEditingControl for it.
    /// </summary>
    private static Type mDefaultEditType = typeof(CogGridViewComboBoxEditingControl);

    private bool mElectric;
    private ErrorIconAlignment mElectricIconAlignment;
    private bool mElectricIconHidden;
    private int mElectricIconPadding;
    internal const ErrorIconAlignment mDefaultElectricIconAlignment = ErrorIconAlignment.MiddleRight;
    private ErrorIconAlignment mErrorIconAlignment;
    internal const int mDefaultErrorIconPadding = -36;
    private int mErrorIconPadding;
    private string mPath;
    private ICogChangedEvent mSubject;
    private CogSubjectInUseModeConstants mSubjectInUseMode;
    private CogDataBinding mValueBinding;
    private CogPropertyWatcher mOldPropertyWatcher;

    // Do not remove and do not inline. This is necessary to preserve our ability to change how the grid cell uses
    // the editing control (for example, is it shared?).
    private CogGridViewComboBoxEditingControl EditingComboBox {
      get {
        return this.DataGridView.EditingControl as CogGridViewComboBoxEditingControl;
      }
    }

    /// <summary>
    /// True only when the grid's current editor is this combo box type and is editing the given
    /// row. A row index of -1 (a shared row) or a cell not yet in a grid never owns it.
    /// </summary>
    private bool OwnsEditingComboBox(int rowIndex) {
      if ((rowIndex == -1) || (this.DataGridView == null))
        return false;
      CogGridViewComboBoxEditingControl ecbc = this.DataGridView.EditingControl as CogGridViewComboBoxEditingControl;
      return ((ecbc != null) && (rowIndex == ecbc.EditingControlRowIndex));
    }
    #endregion

    #region Constructor                                         
    /// <summary>
    /// The constructor.
    /// </summary>
    public CogGridViewComboBoxCell() {
      // The error icon starts at middle right with a padding of -36 pixels. The electric-icon
      // fields keep their type defaults.
      mErrorIconAlignment = mDefaultElectricIconAlignment;
      mErrorIconPadding = mDefaultErrorIconPadding;

      // The binding starts on NullProperty, which always returns null. This lets Changed be wired
      // now, while BindTo attaches the real source later once both a subject and a path are known.
      mValueBinding = new CogDataBinding(this, "ValueDestination", this, "NullProperty");
      mValueBinding.Changed += ValueBinding_Changed;
    }
    #endregion

    #region public properties

    /// <summary>
    /// Useful Property to bind on before
    /// the cell is automatically bound to 
    /// a subject.
    /// 
    /// Please do not delete, worst case
    /// set to internal if it is in conflict
    /// with ValueBinding.
    /// </summary>
    public object NullProperty {
      // Always null; it exists only as a binding source until a subject is bound.
      get { return null; }
    }
    /// <summary>
    /// Returns the associated parent CogGridView.
    /// </summary>
    public CogGridView CogGridView {
      get { return this.DataGridView as CogGridView; }
    }

    /// <summary>
    /// Returns the editing control or null if not editing.
    /// </summary>
    public ICogGridViewEditingControl CogGridViewEditingControl {
      // Needs the cell to be in a grid. Yields null when nothing is being edited or the editor is
      // not a Cog editing control.
      get { return this.DataGridView.EditingControl as ICogGridViewEditingControl; }
    }

    /// <summary>
    /// Indicates whether the editing control provided with the cell 
    /// is specialized to deal with CogGridView's editing system.
    /// </summary>
    public bool OwnCogGridViewEditingControl(int rowIndex, int columnIndex) {
      // Both row and column must match, since one editing control serves every cell in the grid. A
      // row index of -1 is a shared row, which is never the one being edited.
      if ((rowIndex == -1) || (this.DataGridView == null))
        return false;
      ICogGridViewEditingControl ccgc = this.DataGridView.EditingControl as ICogGridViewEditingControl;
      return ((ccgc != null) && (ccgc.EditingControlRowIndex == rowIndex) && (ccgc.EditingControlColumnIndex == columnIndex));
    }

    /// <summary>
    /// If set scans through the grid to determine if any unhandled exceptions 
    /// occurred.
    /// </summary>
    public bool Electric {
      get {
        return mElectric;
      }
      set {
        if (mElectric != value) {
          mElectric = value;
          // This only reaches the editor when this cell is the one being edited. Otherwise the new
          // value is just stored.
          CogGridViewCellHelpers.RefreshEditingControl(this);
        }
      }
    }

    /// <summary>
    /// Gets or sets a value specifying where in the cell the error indicator
    /// should be displayed.
    /// </summary>
    public ErrorIconAlignment ElectricIconAlignment {
      get {
        return mElectricIconAlignment;
      }
      set {
        if (mElectricIconAlignment != value) {
          mElectricIconAlignment = value;
          CogGridViewCellHelpers.RefreshEditingControl(this);
        }
      }
    }

    /// <summary>
    /// Gets or sets a flag that prevents the electric icon from showing. If the electric icon
    /// is already showing, it will turn off. If the icon is not showing, setting this property
    /// to false will have no effect.
    /// </summary>
    public bool ElectricIconHidden {
      get { return mElectricIconHidden; }
      set {
        if (mElectricIconHidden != value) {
          mElectricIconHidden = value;
          CogGridViewCellHelpers.RefreshEditingControl(this);
        }
      }
    }

    /// <summary>
    /// Gets or sets an offset in pixels used to position the electric icon within the cell.
    /// The icon by default is placed within 3 pixels of the electric icon. This property
    /// allows you to customize that distance.
    /// </summary>
    public int ElectricIconPadding {
      get {
        return mElectricIconPadding;
      }
      set {
        if (mElectricIconPadding != value) {
          mElectricIconPadding = value;
          CogGridViewCellHelpers.RefreshEditingControl(this);
        }
      }
    }


    /// <summary>
    /// Gets or sets a value specifying where in the cell the error indicator
    /// should be displayed.
    /// </summary>
    public ErrorIconAlignment ErrorIconAlignment {
      get {
        return mErrorIconAlignment;
      }
      set {
        if (mErrorIconAlignment != value) {
          mErrorIconAlignment = value;
          CogGridViewCellHelpers.RefreshEditingControl(this);
        }
      }
    }

    /// <summary>
    /// Gets or sets an offset in pixels used to position the error icon within the cell.
    /// The icon by default is placed within 3 pixels of the rigth or left edge of the cell,
    /// depending on <see cref="ErrorIconAlignment"/>. This property
    /// allows you to customize that distance.
    /// </summary>
    public int ErrorIconPadding {
      get {
        return mErrorIconPadding;
      }
      set {
        if (mErrorIconPadding != value) {
          mErrorIconPadding = value;
          CogGridViewCellHelpers.RefreshEditingControl(this);
        }
      }
    }

    /// <summary>
    /// Gets or sets the path from the subject changedevent to
    /// the value that you are interested in.
    /// 
    /// This value must be valid if either a PC-only or syntactically
    /// safe subject is bound.
    /// </summary>
    public string Path {
      get { return mPath; }
      set { SetPath(value, false); }
    }

    /// <summary>
    /// a dynamic internal hook into the
    /// custom PropertyWatcher
    /// </summary>
    public CogPropertyWatcher PropertyWatcher {
      get {
        if (this.mValueBinding != null) {
          // Reads the binding's non-public Source_ field by reflection. If the field is absent or
          // holds something other than a CogPropertyWatcher, the result is null rather than an
          // exception.
          FieldInfo fi = this.mValueBinding.GetType().GetField("Source_", BindingFlags.Instance | BindingFlags.NonPublic);
          if (fi != null) {
            return fi.GetValue(this.mValueBinding) as CogPropertyWatcher;
          }
        }
        return null;
      }
    }


    /// <summary>
    /// Gets or sets the subject which is in turn bound to the cells value.
    /// </summary>
    public ICogChangedEvent Subject {
      get { return mSubject; }
      set { SetSubject(value, false); }
    }

    /// <summary>
    /// Indicates the way the subject modifies access to its public properties
    /// when an acquisition is in progress.
    /// <para></para>
    /// Default is CogSubjectInUseModeConstants.SetAndGetInUse which indicates
    /// the subject allows set/gettable properties for its entire lifetime.
    /// </summary>
    public CogSubjectInUseModeConstants SubjectInUseMode {
      get { return mSubjectInUseMode; }
      set {
        if (mSubjectInUseMode != value) {
          mSubjectInUseMode = value;
          CogGridViewCellHelpers.RefreshEditingControl(this);
        }
      }
    }

    /// <summary>
    /// Only used by the binding code to write in the 
    /// destination value to this cell provider.
    /// 
    /// Allows you to keep the preformatted string
    /// around as well as an edited value, which is
    /// bound to the value parameter.
    /// </summary>
    public object ValueDestination {
      get { return this.Value; }
      set { SafeSetValue(value); }
    }
    #endregion

    #region Private helpers                                     
    /// <summary>
    /// Used to safely set the value of the control in a multithreaded
    /// manner.
    /// </summary>
    private void SafeSetValue(object toValue) {
      //
      // we need to make sure the binding's are called in the gui
      // thread, if there is one.
      //
      if (this.CogGridView != null) {
        // Bindings can fire off the GUI thread. In that case the call is re-posted to the grid's
        // thread with the same argument, and this pass returns. When the cell is in no grid, the
        // value is dropped.
        if (this.CogGridView.ForceHandleCreatedInvokeRequired()) {
          this.CogGridView.ForceHandleCreatedInvoke(new CogSetValueDelegate(SafeSetValue), new object[] { toValue });
          return;
        }
        this.Value = toValue;
      }
    }

    /// <summary>
    /// Callback when the value changes.
    /// </summary>
    private void ValueBinding_Changed(object sender, CogChangedEventArgs e) {
      //
      // we need to make sure the binding's are called in the gui
      // thread, if there is one.
      //
      if ((this.CogGridView != null) && (this.CogGridView.ForceHandleCreatedInvokeRequired())) {
        // Same marshaling as SafeSetValue, but here the handler still runs when there is no grid.
        this.CogGridView.ForceHandleCreatedInvoke(new CogChangedEventHandler(ValueBinding_Changed), new object[] { sender, e });
        return;
      }

      CogDataBinding db = sender as CogDataBinding;
      // A failed read from the subject clears the shown value rather than leaving a stale one. db
      // is dereferenced only when the read-exception flag is set.
      if (((e.StateFlags & CogDataBindingStateConstants.SourceReadException) > 0) && (db.UpdateException != null)) {
        this.ValueDestination = null;
      }

      // When the binding's source changes, the rejection handler moves from the old watcher to the
      // new one. This way only one watcher reports into this cell, and Dispose detaches that same
      // one.
      if ((e.StateFlags & CogDataBindingStateConstants.SourceConnectionChanged) != 0) {
        if (mOldPropertyWatcher != null)
          mOldPropertyWatcher.PropertyValueRejected -= PropertyWatcher_PropertyValueRejected;
        mOldPropertyWatcher = PropertyWatcher;
        if (mOldPropertyWatcher != null)
          mOldPropertyWatcher.PropertyValueRejected += PropertyWatcher_PropertyValueRejected;
      }
    }

    private void PropertyWatcher_PropertyValueRejected(object sender, Internal.PropertyValueRejectedEventArgs e) {
      // Re-reads the subject so the cell shows the value the subject kept.
      mValueBinding.RefreshBinding();
      // This is to provide feedback to the user. We can't change the cell value because the
      // subject will just set us back to our original value after a run. We cannot wait for
      // the data context to tell us because it will eventually decide the value is the same
      // as the value it wanted us to set and never say it was rejected.
      if (e.Exception != null) {
        // if this was a InvalidSubject exception from CogToolBlock, the 
        // validation failed message is in the inner exception.
        if(e.Exception is System.Reflection.TargetInvocationException) {
          if(e.Exception.InnerException != null) {
            ErrorText = e.Exception.InnerException.Message;
          }
        }
        else {
          ErrorText = e.Exception.Message;
        }
        
      }
    }
    #endregion

    #region Public MustOverride methods                         
    /// <summary>
    /// Returns the unformatted cell value.
    /// </summary>
    public virtual object GetUnformattedValue() {
      return this.Value;
    }

    /// <summary>
    /// Called to ask implementation for confirmation that the subject is changing
    /// to the specified value.
    /// </summary>
    protected virtual void OnSubjectChanging(bool guaranteedSafe) { }

    /// <summary>
    /// Called by the subject setter when the subject has changed and appears
    /// to be safe to the path.
    /// </summary>
    protected virtual void OnSubjectChanged(bool guaranteedSafe) { }
    #endregion

    #region Public methods                                      
    /// <summary>
    /// Sets the subject of this cell.
    /// </summary>
    public void SetSubject(ICogChangedEvent value, bool guaranteedSafe) {
      // Assigning the same subject again does nothing, so the hooks and the rebind run only on a
      // real change. If the helper throws, mSubject is already replaced and OnSubjectChanged is
      // skipped.
      if (mSubject != value) {
        OnSubjectChanging(guaranteedSafe);
        mSubject = value;
        CogGridViewCellHelpers.SetSubjectInternal(this, this.mSubject, this.mPath, this.mValueBinding, guaranteedSafe);
        OnSubjectChanged(guaranteedSafe);
      }
    }

    /// <summary>
    /// Sets the path of this cell.
    /// </summary>
    public void SetPath(string value, bool guranteedSafe) {
      // The path is stored before the rebind. If SetPathInternal throws, the new path stays while
      // the binding still points at the old one.
      if (this.mPath != value) {
        this.mPath = value;
        CogGridViewCellHelpers.SetPathInternal(this, this.mSubject, this.mPath, this.mValueBinding, guranteedSafe);
      }
    }
    #endregion

    #region Protected overridables...called by the .NET Fw      
    /// <summary>
    /// Cleans up the CogGridViewComboBoxCell specific
    /// objects's resources.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // Unhooks both handlers so the binding and the watcher stop calling into this cell.
      if (disposing) {
        if (this.mValueBinding != null) {
          this.mValueBinding.Changed -= ValueBinding_Changed;
        }
        if (this.mOldPropertyWatcher != null) {
          this.mOldPropertyWatcher.PropertyValueRejected -= PropertyWatcher_PropertyValueRejected;
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Sets the specified value as the current value in the specified row.
    /// </summary>
    protected override bool SetValue(int rowIndex, object value) {
      bool bOk = false;

      // When Tag holds a Hashtable, an enum value found in it is stored as its mapped entry. For
      // example, a map {Mode.Fast: "Fast mode"} stores "Fast mode". A mapped entry that is not a
      // string is stored as null. Non-enum values and enums missing from the map are stored
      // unchanged.
      Hashtable maps = this.Tag as Hashtable;
      if ((maps != null) && (value != null) && value.GetType().IsSubclassOf(typeof(Enum)) && maps.Contains(value)) {
        bOk = base.SetValue(rowIndex, maps[value] as string);
      }
      else {
        bOk = base.SetValue(rowIndex, value);
      }

      return bOk;
    }
    #endregion
    #region ICogGridViewCell interface                          
    int ICogGridViewCell.ColumnIndex {
      get { return this.ColumnIndex; }
    }

    int ICogGridViewCell.RowIndex {
      get { return this.RowIndex; }
    }

    string ICogGridViewCell.ToolTipText {
      get { return this.ToolTipText; }
      set { this.ToolTipText = value; }
    }

    object ICogGridViewCell.Value {
      get { return this.Value; }
      set { this.Value = value; }
    }
    #endregion

    #region DataGridView & IDataGridViewEditingControl internal calls. 
    /// <summary>
    /// Editor type for ComboBox.
    /// </summary>
    public override Type EditType {
      get { return mDefaultEditType; }
    }

    /// <summary>
    /// Creates a copy of this cell.
    /// </summary>
    public override object Clone() {
      // The binding-related settings are copied through CloneHelper. Tag is assigned by reference,
      // so clones share one enum map. Subject is not copied, so a clone starts unbound.
      CogGridViewComboBoxCell clone = base.Clone() as CogGridViewComboBoxCell;
      if (clone != null) {
        CogGridViewCellHelpers.CloneHelper(this, clone);
        clone.Tag = this.Tag;
      }

      return clone;
    }

    /// <summary>
    /// Invoked when a mouse-click occurs.  If the current cell is not being edited,
    /// this will begin editing it in order to allow the user to changing the combo box value.
    /// </summary>
    protected override void OnMouseClick(DataGridViewCellMouseEventArgs e) {
      // Lets a single click on the drop-down button open the list. Clicks elsewhere in the current
      // cell only begin editing.
      base.OnMouseClick(e);
      if ((this.DataGridView != null) && (this.EditingComboBox != null) && 
        !this.EditingComboBox.DroppedDown && this.EditingComboBox.Enabled) {
        Point currentCell = this.DataGridView.CurrentCellAddress;
        // Only a click on the cell that is already current is acted on here.
        if ((currentCell.X == e.ColumnIndex) && (currentCell.Y == e.RowIndex)) {
          if ((this.EditingComboBox == null) || (!this.EditingComboBox.DroppedDown)) {
            if ((this.DataGridView.EditMode != DataGridViewEditMode.EditProgrammatically) && (this.DataGridView.BeginEdit(true))) {
              if ((this.EditingComboBox != null) && (this.DisplayStyle != DataGridViewComboBoxDisplayStyle.Nothing)) {
                // We have to make sure the click is in the drop down button. This replicates logic found in
                // DataGridViewComboBoxEditingControl.EditingControlWantsInputKey() when the user presses alt-down.
                DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStylePlaceholder = new DataGridViewAdvancedBorderStyle();
                DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStyle = this.AdjustCellBorderStyle(this.DataGridView.AdvancedCellBorderStyle, dataGridViewAdvancedBorderStylePlaceholder, false, false, false, false);
                DataGridViewCellStyle cellStyle = this.GetInheritedStyle(null, this.RowIndex, false /* includeColors */ );
                Rectangle borders = this.BorderWidths(dataGridViewAdvancedBorderStyle);
                borders.X += cellStyle.Padding.Left;
                borders.Y += cellStyle.Padding.Top;
                borders.Width += cellStyle.Padding.Right;
                borders.Height += cellStyle.Padding.Bottom;
                Size size = this.GetSize(RowIndex);
                Size adjustedDropDownButton = new Size(size.Width - borders.X - borders.Width, size.Height - borders.Y - borders.Height);
                int widthOfScrollBar = Math.Min(SystemInformation.HorizontalScrollBarThumbWidth, adjustedDropDownButton.Width - (6 + 1));
                int heightOfScrollBar = adjustedDropDownButton.Height - 2;
                if ((heightOfScrollBar > 0) && (widthOfScrollBar > 0) && (e.Y >= borders.Y + 1) && (e.Y <= borders.Y + 1 + heightOfScrollBar) &&
                    (((this.EditingComboBox.RightToLeft == RightToLeft.Yes) && (e.X >= borders.X + 1) && (e.X <= borders.X + 1 + widthOfScrollBar)) ||
                     ((this.EditingComboBox.RightToLeft != RightToLeft.Yes) && (e.X >= (size.Width - borders.Width - widthOfScrollBar - 1)) && (e.X <= size.Width - borders.Width - 1)))) {
                  this.EditingComboBox.DroppedDown = true;
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Responsible for creating the initial combo box and performing any custom combo box
    /// initialization.
    /// </summary>
    public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {
      DataGridView dataGridView = this.DataGridView;
      if ((dataGridView == null) || (dataGridView.EditingControl == null))
        throw new InvalidOperationException(); // should never happen

      // The base method is not called, so the first use parents the editor inside the hidden
      // editing panel and copies the grid's validation setting to both.
      if (dataGridView.EditingControl.Parent == null) {
        dataGridView.EditingControl.CausesValidation = dataGridView.CausesValidation;
        dataGridView.EditingPanel.CausesValidation = dataGridView.CausesValidation;
        dataGridView.EditingControl.Visible = true;
        dataGridView.EditingPanel.Visible = false;
        dataGridView.Controls.Add(dataGridView.EditingPanel);
        dataGridView.EditingPanel.Controls.Add(dataGridView.EditingControl);
      }

      ComboBox comboBox = this.DataGridView.EditingControl as ComboBox;
      
      if (comboBox != null) {
        if ((this.GetInheritedState(rowIndex) & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected) {
          this.DataGridView.EditingPanel.BackColor = dataGridViewCellStyle.SelectionBackColor;
        }
        // DropDownList limits input to listed entries. The data source, value member and items are
        // reset because this one control may still hold another cell's list.
        comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBox.FormattingEnabled = true;
        comboBox.MaxDropDownItems = this.MaxDropDownItems;
        // The list opens as wide as the cell.
        comboBox.DropDownWidth = this.Size.Width;
        comboBox.DataSource = null;
        comboBox.ValueMember = null;
        comboBox.Items.Clear();
        comboBox.Sorted = this.Sorted;
        comboBox.FlatStyle = this.FlatStyle;
        if (this.AutoComplete) {
          comboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
          comboBox.AutoCompleteMode = AutoCompleteMode.Append;
        }
        else {
          comboBox.AutoCompleteMode = AutoCompleteMode.None;
          comboBox.AutoCompleteSource = AutoCompleteSource.None;
        }
        // For cells taller than 21 pixels, the area below the first 21 pixels is invalidated so
        // that it repaints.
        if (this.Size.Height > 21) {
          Rectangle r = this.DataGridView.GetCellDisplayRectangle(this.ColumnIndex, rowIndex, true);
          r.Y += 21;
          r.Height -= 21;
          this.DataGridView.Invalidate(r);
        }
      }

      // The error text is cleared and the cell is handed to the editing control provider only
      // after the combo box is configured.
      ICogGridViewEditingControl cogEditingControl = this.CogGridViewEditingControl;
      if (cogEditingControl != null) {
        CogGridViewCellHelpers.InitializeEditingControl(cogEditingControl, this);
      }
    }

    /// <summary>
    /// Formats the cell's value into a raw text string for display.
    /// <para></para>
    /// No bindings are made at this level, just quesitioning of the 
    /// Tag field to determine if special formatting needs to take place.
    /// <para></para>
    /// This sets up the editing template.
    /// 
    /// </summary>
    protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context) {
      // Formatting is just ToString, and null stays null. The enum-to-string mapping is applied in
      // SetValue instead.
      if (value != null) {
        return value.ToString();
      }
      return null;
    }

    /// <summary>
    /// Used to position the temporary editing control on top of the cell in the
    /// grid. 
    /// </summary>
    public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow) {
      // The rectangle comes only from PositionEditingPanel and is adjusted below.
      Rectangle r = PositionEditingPanel(cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
      // Note we do not call the base!

      if (this.Electric && this.CogGridView.EditingControlProvider.ShowElectricIndicators && !this.CogGridView.EditingControlProvider.SubjectInUse) {
        this.DataGridView.EditingControl.Location = new Point(r.X + 10, r.Y);
        this.DataGridView.EditingControl.Size = new Size(r.Width - 10, r.Height);
      }
      else {
        this.DataGridView.EditingControl.Location = new Point(r.X, r.Y);
        this.DataGridView.EditingControl.Size = new Size(r.Width, r.Height);
      }
    }
    #endregion

    #region Private helpers                                     
    /// <summary>
    /// True when any flag of paintPart is set in paintParts.
    /// </summary>
    private static bool PartPainted(DataGridViewPaintParts paintParts, DataGridViewPaintParts paintPart) {
      return (paintParts & paintPart) != 0;
    }
    #endregion
  }
}
