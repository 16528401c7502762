/*
 * A WinForms user control for editing a protocol's input buffer: an ordered grid of data items,
 * each tied to a spreadsheet cell through an exposed symbolic tag, plus editors for data type and
 * size, byte and word order check boxes, and a read-only message-size box with error marking. Most
 * button, field and check box handlers set Dirty and forward to an
 * EasyBuilderFormatInputBufferController, which the constructor creates with this control as its
 * argument. Setting FormatInputBuffer gathers the eligible tags, passes them and the data format
 * to the controller, and initializes the controller from the buffer cell's current expression.
 * Init then loads the check boxes from the buffer. BindTo, AssembleList, UpdateExpression and
 * TotalBytes are not called from inside this class; they serve the view and assembler interfaces
 * it implements. UpdateExpression writes a new expression only when the cell locations or the
 * expression differ from those that AssembleList recorded.
 */
using Cognex.Telvaren;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Sensor;
using Cognex.Explorer.Framework.Resources;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight.Explorer.Resources;

using System.Linq;
using System.Text;
using Telerik.WinControls.UI;
using Delegate = System.Delegate;
using System.ComponentModel;
using Telerik.WinControls.Data;
using System.Drawing;

namespace Cognex.InSight.EZBuilderView.Protocols
{
  public class FormatInputBufferControl : EasyBuilderOpenDialogUserControl, IEasyBuilderProtocolControl, IEasyBuilderFormatInputBufferView, IFormatInputBufferView, IFormatIOBufferView, IEasyBuilderProtocolCommitControl, IEasyBuilderProtocolInitControl, IFormatInputBufferAssembler, IHaveLayoutConstraints
  {
    /// <summary>
    /// Columns to repaint after a value refresh. RefreshCurrentValues builds it on first use,
    /// holding only the "Value" column.
    /// </summary>
    GridViewDataColumn[] affectedColumns;
    #region Fields
    /// <summary>
    /// Set by the edit handlers. The Dirty setter raises DirtyChanged only when the flag goes from
    /// false to true.
    /// </summary>
    private bool mDirty;
    /// <summary>
    /// Total input size in bytes, as set through IFormatInputBufferView.TotalBytes.
    /// updateBufferSize converts it into the display unit.
    /// </summary>
    private int mInputBufferTotalBytes;
    private readonly EasyBuilderFormatInputBufferController mFormatInputBufferController;
    /// <summary>
    /// Display strings for the filtered supported types, in the same order as the types given to
    /// the controller.
    /// </summary>
    private string[] mSupportedDataTypeStrings;
    private IFormatIOBuffer mFormatInputBuffer;
    private System.ComponentModel.IContainer components;
    private Cognex.InSight.Controls.UI.CheckBox chkInputHighWordFirst;
    private Cognex.InSight.Controls.UI.CheckBox chkInputHighByteFirst;
    private Cognex.InSight.Controls.UI.TextBox txtInputMessageSize;
    private Cognex.InSight.Controls.UI.Button btnUpInputData;
    private Cognex.Controls.Label lblInputMessageSize;
    private Cognex.InSight.Controls.UI.Button btnDownInputData;
    private Cognex.InSight.Controls.UI.Button btnAddInputData;
    private Cognex.InSight.Controls.UI.Button btnRemoveInputData;
    private System.Windows.Forms.ErrorProvider errorProviderFormatInput;
    private Cognex.InSight.Controls.UI.Button btnReset;
    private Cognex.InSight.Controls.UI.GridView lstInputData;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private FormatIODataItemControl formatIODataItemControl1;
    /// <summary>
    /// These accessors reach into the child item editor, so the type, index and size editors belong
    /// to formatIODataItemControl1 and not to this control.
    /// </summary>
    private Cognex.Controls.Label lblElementSizeInputData { get { return formatIODataItemControl1.ElementSizeLabel; } }
    private DropDownList cboDataTypeInputData { get { return formatIODataItemControl1.DataType; } }
    private NumericEdit numElementIndexInputData { get { return formatIODataItemControl1.ElementIndex; } }
    private NumericEdit numElementSizeInputData { get { return formatIODataItemControl1.ElementSize; } }
    /// <summary>
    /// Backing list for the grid. BindTo replaces it, so the indexes used by SelectedIndex, Move,
    /// RefreshItem and btnReset_Click always refer to the list bound most recently.
    /// </summary>
    private BindingList<FormatIODataItem> items = new BindingList<FormatIODataItem>();
    private bool mEndianEnabled = true;
    private string mBufferLengthExceededErrorString = EZBuilderView.Resources.EZBuilderView.SetupCommMaximumBufferLengthExceeded;
    private string mAddressColumnText = EZBuilderView.Resources.EZBuilderView.StartingAddress;
    /// <summary>
    /// Concatenated cell-location strings recorded by the last AssembleList call. UpdateExpression
    /// uses them as the first half of its identity string.
    /// </summary>
    private string mOrigCellLocations = string.Empty;
    /// <summary>
    /// Tags that may feed buffer elements. AssembleTags rebuilds this list in place with Clear and
    /// then Add.
    /// </summary>
    private readonly List<SolmetorSymbolicTag> mInputTags = new List<SolmetorSymbolicTag>();
    #endregion
    public event EventHandler Committed;
    public event EventHandler TotalBytesChanged;

    public FormatInputOutputBufferDataType[] SupportedDataTypes
    {
      get{return mFormatInputBufferController.SupportedDataTypes;}
      // Boolean is kept only when the sensor version compares at or above the version built here,
      // and every other type passes. The combo items, the controller's array and the string array
      // all come from the same filtered lists, so combo index i lines up with
      // SupportedDataTypes[i], which ConvertIndexToDataType relies on.
      set
      {
        var supportedListItems = new List<FormatInputOutputBufferDataType>();
        var supportedListStrings = new List<string>();
        for (int i = 0; i < value.Length; i++)
        {
          var val = value[i];
          if (val != FormatInputOutputBufferDataType.Boolean || EZSystem.InSight.Sensor.Version.CompareTo(new SolmetorHostVersion(4, 3, 0, 1, 0)) >= 0)
          {
            supportedListItems.Add(val);
            var dataTypeString = SolmetorMapSpecElement.GetDataTypeString(value[i]);
            supportedListStrings.Add(dataTypeString);
          }
        }
        // Cleared first so that repeated assignment, such as on each EZSystemChanged, does not
        // duplicate entries.
        cboDataTypeInputData.Items.SafeClear();
        cboDataTypeInputData.Items.AddRange(supportedListStrings.ToArray());
        mFormatInputBufferController.SupportedDataTypes = supportedListItems.ToArray();
        mSupportedDataTypeStrings = supportedListStrings.ToArray();
      }
    }

    /// <summary>
    /// The system goes to the controller before anything else. Supported types are reset only for a
    /// non-null system, because the setter reads the sensor version through it.
    /// </summary>
    protected override void EZSystemChanged(EasyBuilderSystem previous)
    {
      mFormatInputBufferController.EZSystem = mEasyBuilderSystem;
      if (mEasyBuilderSystem != null)
        SupportedDataTypes = FormatInputBufferController.DefaultSupportedDataTypes;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public IFormatIOBuffer FormatInputBuffer
    {
      get { return mFormatInputBuffer; }
      // The order matters. AssembleTags reads DataFormat from the new buffer, so the buffer is
      // stored first and tags are built before being given to the controller. UpdateDataFormat
      // comes last so the labels and size text use the new format. A null buffer is only stored,
      // and nothing else is refreshed.
      set
      {
        mFormatInputBuffer = value;
        if (mFormatInputBuffer != null)
        {
          AssembleTags();
          mFormatInputBufferController.ToolInputs = mInputTags;
          mFormatInputBufferController.DataFormat = mFormatInputBuffer.DataFormat;
          var cellLocation = mFormatInputBuffer.FormatInputBufferCellLocation;
          // With an invalid location, or a location that has no cell, the controller is not
          // initialized from an expression.
          if(cellLocation.IsValid)
          {
            var cell = mEasyBuilderSystem.InSight.Results.Cells[cellLocation];
            if(cell != null)
              mFormatInputBufferController.Initialize(cellLocation, cell.GetExpression(), false, mEasyBuilderSystem.InSight.Sensor.HostName);
          }
          UpdateDataFormat();
        }
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public bool ShowAddresses 
    { 
      get{return mFormatInputBufferController.ShowAddresses;}
      set{mFormatInputBufferController.ShowAddresses = value;}
    }
    
    public string AddressColumnText 
    {
      get { return mAddressColumnText; }
      // The header changes right away. InitializeGrid set the default header text.
      set { mAddressColumnText= value; lstInputData.Columns["StartingAddress"].HeaderText = value; }
    }

    public string AddressFormat { get { return mFormatInputBufferController.AddressFormat; } set { mFormatInputBufferController.AddressFormat = value; } }

    public int FirstInputRegister
    {
      get { return mFormatInputBufferController.FirstRegister; }
      set { mFormatInputBufferController.FirstRegister = value; }
    }

    public bool Dirty
    {
      get { return mDirty; }

      set
      {
        if (mDirty != value)
        {
          mDirty = value;
          if (mDirty)
            DirtyChanged?.Invoke(this, EventArgs.Empty);
        }
      }
    }

    public event EventHandler DirtyChanged;

    #region Private Methods

    /// <summary>
    /// Shows the wait cursor while the controller processes an OK close, then raises Committed. The
    /// add and reset handlers call this first so that pending edits are applied before the list
    /// changes.
    /// </summary>
    private void Commit()
    {
      Cursor = Cursors.WaitCursor;
      var oldValue = numElementSizeInputData.Value;
      mFormatInputBufferController.OnClosing(DialogResult.OK);
      Cursor = Cursors.Default;
      Committed?.Invoke(this, EventArgs.Empty);
    }
    #endregion

    #region IEasyBuilderProtocolCommitControl

    /// <summary>
    /// The commit type is not used, so every kind of commit takes the same path.
    /// </summary>
    void IEasyBuilderProtocolCommitControl.Commit(EasyBuilderProtocolCommitType type)
    {
      Commit();
    }

    #endregion

    /// <summary>
    /// Each handler is detached while its check box is loaded, so loading the stored order neither
    /// sets Dirty nor writes the value back to the buffer. The controller's OnInit runs even when
    /// no buffer is set.
    /// </summary>
    public void Init()
    {
      if (mFormatInputBuffer != null)
      {
        chkInputHighByteFirst.CheckedChanged -= chkHighByteLowByte_CheckedChanged;
        chkInputHighByteFirst.Checked = mFormatInputBuffer.HighByteFirst;
        chkInputHighByteFirst.CheckedChanged += chkHighByteLowByte_CheckedChanged;

        chkInputHighWordFirst.CheckedChanged -= chkHighWordLowWord_CheckedChanged;
        chkInputHighWordFirst.Checked = mFormatInputBuffer.HighWordFirst;
        chkInputHighWordFirst.CheckedChanged += chkHighWordLowWord_CheckedChanged;
      }
      mFormatInputBufferController.OnInit();
    }

    //IFormatIOBufferView

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    bool IFormatIOBufferView.AddEnabled { get { return btnAddInputData.Enabled; } set { btnAddInputData.Enabled = value; if (value && !Focused) Focus(); } }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    bool IFormatIOBufferView.MoveUpEnabled { get { return btnUpInputData.Enabled; } set { btnUpInputData.Enabled = value; } }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    bool IFormatIOBufferView.MoveDownEnabled { get { return btnDownInputData.Enabled; } set { btnDownInputData.Enabled = value; } }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    bool IFormatIOBufferView.RemoveEnabled { get { return btnRemoveInputData.Enabled; } set { btnRemoveInputData.Enabled = value; } }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    bool IFormatIOBufferView.ResetEnabled { get { return btnReset.Enabled; } set { btnReset.Enabled = value; } }
    /// <summary>
    /// The getter maps the combo index through ConvertIndexToDataType. The setter detaches the
    /// handler so a controller-driven change neither re-enters OnDataTypeChanged nor sets Dirty.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    FormatInputOutputBufferDataType IFormatIOBufferView.DataType
    { 
      get{return ConvertIndexToDataType(cboDataTypeInputData.SelectedIndex);} 
      set
      {
        cboDataTypeInputData.SelectedIndexChanged -= cboDataTypeInputData_SelectedIndexChanged;
        cboDataTypeInputData.SelectedIndex = ConvertDataTypeToIndex(value);
        cboDataTypeInputData.SelectedIndexChanged += cboDataTypeInputData_SelectedIndexChanged;
      }     
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    bool IFormatIOBufferView.DataTypeEnabled { get { return cboDataTypeInputData.Enabled; } set { cboDataTypeInputData.Enabled = value; } }
    /// <summary>
    /// The value is clamped into the editor's range before being set without notification. For
    /// example, 300 with Maximum 256 shows 256.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    int IFormatIOBufferView.ElementSize {get{ return (int)numElementSizeInputData.Value;} set{ numElementSizeInputData.ValueChanged -= numElementSizeInputData_ValueChanged; numElementSizeInputData.Value = SolmetorMath.Clamp(value, numElementSizeInputData.Minimum, numElementSizeInputData.Maximum); numElementSizeInputData.ValueChanged += numElementSizeInputData_ValueChanged;}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    bool IFormatIOBufferView.ElementSizeEnabled { get { return numElementSizeInputData.Enabled; } set { numElementSizeInputData.Enabled = value; } }
    /// <summary>
    /// The handler is detached while Maximum changes, so any value change that results is not
    /// reported to the controller as a user edit.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    int IFormatIOBufferView.MaximumElementSize { get { return (int)numElementSizeInputData.Maximum; } set { numElementSizeInputData.ValueChanged -= numElementSizeInputData_ValueChanged; numElementSizeInputData.Maximum = value; numElementSizeInputData.ValueChanged += numElementSizeInputData_ValueChanged; }}
    
    // IFormatInputBufferView

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    int IFormatInputBufferView.TotalBytes 
    { 
      get{ return mInputBufferTotalBytes; }
      set 
      { 
        // Only a real change refreshes the size text and error and then raises TotalBytesChanged.
        if (mInputBufferTotalBytes != value)
        {
          mInputBufferTotalBytes = value;
          updateBufferSize();
          TotalBytesChanged?.Invoke(this, EventArgs.Empty);
        }
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    int IFormatInputBufferView.ElementIndex 
    { 
      get{ return (int)numElementIndexInputData.Value;} 
      set
      { 
        // Same pattern as ElementSize: clamp, then set with the handler detached.
        numElementIndexInputData.ValueChanged -= numElementIndexInputData_ValueChanged;
        numElementIndexInputData.Value = SolmetorMath.Clamp(value, numElementIndexInputData.Minimum, numElementIndexInputData.Maximum);
        numElementIndexInputData.ValueChanged += numElementIndexInputData_ValueChanged;
      }
    }
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    bool IFormatInputBufferView.ElementIndexEnabled
    { 
      get { return numElementIndexInputData.Enabled; } 
      set { numElementIndexInputData.Enabled = value; } 
    }

    /// <summary>
    /// Requires a buffer. Word format shows the byte total rounded up to words (5 bytes gives
    /// (5+1)/2 = 3). Byte and every other format, Bit included, shows raw bytes. The error marker
    /// is then chosen in priority order: invalid elements, over the maximum, over the warning
    /// threshold, or cleared.
    /// </summary>
    private void updateBufferSize()
    {
      switch(mFormatInputBuffer.DataFormat)
      {
        case ProtocolDataFormat.Word:
          txtInputMessageSize.Text = Convert.ToString((mInputBufferTotalBytes + 1) / 2);
          break;
        case ProtocolDataFormat.Byte:
        default:
          txtInputMessageSize.Text = mInputBufferTotalBytes.ToString();
          break;
      }
      // ElementsAreValid is an auto-property that starts as false, so this error shows until some
      // caller sets it to true. The early return skips the size checks.
      if (!ElementsAreValid)
      {
        errorProviderFormatInput.SetError(txtInputMessageSize, FrameworkStrings.ElementsExceedExpressionLimit);
        return;
      }
      // The limit is reported in the format's unit. For example, a maximum of 100 bytes reads as
      // 800 bits in Bit format, 50 words in Word format and 100 bytes otherwise.
      var maxInputBytes = mFormatInputBuffer.MaxInputBytes;
      if (mInputBufferTotalBytes > maxInputBytes)
      {
        string byteCount;
        string suffix;
        switch (mFormatInputBuffer.DataFormat)
        {
          case ProtocolDataFormat.Bit:
            byteCount = Convert.ToString(maxInputBytes * 8);
            suffix = EZBuilderView.Resources.EZBuilderView.MsgSizeBits;
            break;
          case ProtocolDataFormat.Word:
            byteCount = Convert.ToString((maxInputBytes + 1) / 2);
            suffix = EZBuilderView.Resources.EZBuilderView.MsgSizeWords;
            break;
          case ProtocolDataFormat.Byte:
          default:
            byteCount = maxInputBytes.ToString();
            suffix = EZBuilderView.Resources.EZBuilderView.MsgSizeBytes;
            break;
        }
        var errorString = string.Format(EZBuilderView.Resources.EZBuilderView.TheMessageIsTooLarge, byteCount, suffix);
        errorProviderFormatInput.SetError(txtInputMessageSize, errorString);
      }
      else if (mInputBufferTotalBytes > mFormatInputBuffer.WarningInputBytes)
        errorProviderFormatInput.SetError(txtInputMessageSize, mFormatInputBuffer.WarningInputMessage);
      else
        errorProviderFormatInput.SetError(txtInputMessageSize, string.Empty);
    }
    /// <summary>
    /// The byte-order check boxes are shown only when a buffer exists and supports byte swapping.
    /// The address column follows the controller's ShowAddresses flag.
    /// </summary>
    public void InitializeView()
    {
      var showInputOptions = mFormatInputBuffer != null && mFormatInputBuffer.SupportsByteSwapping;
      chkInputHighByteFirst.Visible = showInputOptions;
      chkInputHighWordFirst.Visible = showInputOptions;

      if(mFormatInputBufferController.ShowAddresses)
      {
        lstInputData.Columns["StartingAddress"].IsVisible = true;
      }
      else
      {
        lstInputData.Columns["StartingAddress"].IsVisible = false;
      }
    }
    
    /// <summary>
    /// Returns 0 when no buffer is set.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public int MaxInputs 
    { 
      get
      {
        var value = 0;
        if (mFormatInputBuffer != null)
          value = mFormatInputBuffer.MaxInputEntries;
        return value;
      }
    }

    /// <summary>
    /// Builds one grid item per map spec element. Element i uses the buffer's property location i,
    /// and its name and current value come from the first tag at that location. Without a matching
    /// tag, results or cell, the name or value stays empty. With no buffer the result is empty and
    /// mOrigCellLocations is cleared.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public List<FormatIODataItem> AssembleList(List<SolmetorMapSpecElement> mapSpecElements)
    {
      var elements = new List<FormatIODataItem>();
      var origLocationsSB = new StringBuilder();
      if(mFormatInputBuffer != null)
      {
        int runningAddress = 0;
        for(int i = 0; i < mapSpecElements.Count; ++i)
        {
          var element = mapSpecElements[i];
          var cellLocation = mFormatInputBuffer.GetPropertyLocation(i);
          var tagName = string.Empty;
          var cellLocationToSave = cellLocation;
          var cellValueString = string.Empty;
          foreach(var tag in mInputTags)
          {
            if(tag.Location.Equals(cellLocation))
            {
              tagName = tag.Name;
              // Breaking here keeps the tag name found so far and leaves the value empty.
              if(mEasyBuilderSystem.InSight.Results == null)
                break;
              var cell = mEasyBuilderSystem.InSight.Results.Cells[cellLocation];
              if(cell == null)
                break;
              cellValueString = FormatInputBufferController.ReadValueFromCell(cell);
              break;
            }
          }
          var item = new FormatIODataItem();
          item.Index = element.Offset;
          item.Name = tagName;
          item.DataType = element.DataTypeString;
          var itemSize = element.Size;
          // In Word format the size is shown in words, rounded up (3 bytes gives 2).
          // AssembleExpression doubles it again.
          if (mFormatInputBuffer.DataFormat == ProtocolDataFormat.Word)
            itemSize = (itemSize + 1) / 2;
          item.Size = itemSize;
          item.Value = cellValueString;
          // The address is FirstInputRegister plus the word counts of all earlier elements. With a
          // first register of 100 and byte sizes 3 and 4, the addresses are 100 and 102.
          item.StartingAddress = (FirstInputRegister + runningAddress).ToString();
          // Tag carries the cell location, which AssembleExpression and AssembleCellLocations read
          // back later.
          item.Tag = cellLocationToSave;
          origLocationsSB.Append(cellLocationToSave.ToString());
          elements.Add(item);
          // Advances by the byte size rounded up to words in every format, so addresses always
          // count in word units.
          runningAddress += (element.Size + 1) / 2;
        }
      }
      mOrigCellLocations = origLocationsSB.ToString();
      return elements;
    }

    /// <summary>
    /// Builds an identity string from the cell locations and the lowercased expression, with
    /// moveCells false so the buffer inputs are not rewritten during the check. The result is
    /// compared with the string recorded by AssembleList plus the cell's current expression, also
    /// lowercased. A null cell, an empty expression or any difference leads to reassembly with
    /// moveCells true and a write through SetExpression.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public void UpdateExpression(List<FormatIODataItem> items, SolmetorCellLocation cellLocation)
    {
      var foundIdentical = false;
      var cell = mEasyBuilderSystem.InSight.Results.Cells[cellLocation];
      if( cell != null && !string.IsNullOrEmpty(cell.Expression))
      {
        var newAssembledExpr = AssembleExpression(items, false);
        var newIdentityStr = AssembleCellLocations(items) + newAssembledExpr.ToLower();
        var origIdentityStr = mOrigCellLocations + cell.Expression.ToLower();
        if(newIdentityStr.Equals(origIdentityStr))
          foundIdentical = true;
      }
      if (!foundIdentical)
      {
        var expr = AssembleExpression(items, true);
        mEasyBuilderSystem.InSight.SetExpression(cellLocation, expr, true);
      }
    }

    /// <summary>
    /// Assembles without moving cells and without writing to any cell.
    /// </summary>
    public string GetExpression(List<FormatIODataItem> items)
    {
      return AssembleExpression(items, false);
    }

    public bool ElementsAreValid { get; set; }

    /// <summary>
    /// The control is its own assembler.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public IFormatInputBufferAssembler Assembler { get { return this; } }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public void BindTo(IList<FormatIODataItem> elements)
    {
      // The new BindingList wraps the given list rather than copying it, so grid edits change the
      // caller's list. DeferRefresh makes the grid rebind once.
      using (lstInputData.DeferRefresh())
      {
        items = new BindingList<FormatIODataItem>(elements);
        lstInputData.DataSource = items;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public void RefreshItem(FormatIODataItem item)
    {
      var index = items.IndexOf(item);
      items.ResetItem(index);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public void RefreshItems()
    {
      // A full reset can scroll the grid, so the vertical position is saved first and restored
      // within bounds afterward.
      var vscrollpos = lstInputData.TableElement.VScrollBar.Value;
      items.ResetBindings();
      lstInputData.SetVerticalScrollPositionWithinBounds(vscrollpos);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public void SelectItem(FormatIODataItem item)
    {
      // Rows are matched by reference to the bound item. An item without a row changes nothing.
      var row = lstInputData.Rows.FirstOrDefault(r => r.DataBoundItem == item);
      if (row != null)
        row.IsCurrent = true;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public bool EnsureVisible(FormatIODataItem item)
    {
      // Returns false when no row is bound to the item.
      var row = lstInputData.Rows.FirstOrDefault(r => r.DataBoundItem == item);
      if (row != null)
      {
        row.EnsureVisible();
        return true;
      }
      return false;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public void Move(int current, int desired)
    {
      // The item is removed before it is inserted, so desired is an index in the shortened list.
      // With 5 items, Move(1, 3) leaves the item at index 3.
      using (lstInputData.DeferRefresh())
      {
        var item = items[current];
        items.RemoveAt(current);
        items.Insert(desired, item);
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
    public int SelectedIndex
    {
      get
      {
        // Returns -1 when there is no current row, or when its bound item is not in items.
        var current = lstInputData.CurrentRow;
        if (current == null)
          return -1;
        else
          return this.items.IndexOf(current.DataBoundItem as FormatIODataItem);
      }
    }

    #region IEasyBuilderFormatInputBufferView

    /// <summary>
    /// Changes only Enabled. InitializeView controls visibility.
    /// </summary>
    bool IEasyBuilderFormatInputBufferView.EndianEnabled
    {
      get { return mEndianEnabled; }
      set 
      { 
        mEndianEnabled = value;
        chkInputHighByteFirst.Enabled = mEndianEnabled;
        chkInputHighWordFirst.Enabled = mEndianEnabled;
      }
    }

    #endregion

    #region IEasyBuilderFormatInputBufferController

    /// <summary>
    /// The maximum entry size is 256 when no buffer is set, otherwise the buffer's
    /// MaxBytesPerEntry. UpdateLabels then refreshes the labels and the size text.
    /// </summary>
    public void UpdateDataFormat()
    {
      mFormatInputBufferController.MaximumElementSize = mFormatInputBuffer == null ? 256 : mFormatInputBuffer.MaxBytesPerEntry;
      mFormatInputBufferController.DataFormat = mFormatInputBuffer.DataFormat;
      UpdateLabels();
    }

    /// <summary>
    /// Chooses bit, word or byte labels, with any other format treated as bytes. It then calls
    /// updateBufferSize so the number matches the unit in the label.
    /// </summary>
    private void UpdateLabels()
    {
      switch (mFormatInputBuffer.DataFormat)
      {
        case ProtocolDataFormat.Bit:
          lblElementSizeInputData.Text = EZBuilderView.Resources.EZBuilderView.ElementSizeBits;
          lblInputMessageSize.Text = EZBuilderView.Resources.EZBuilderView.MessageSizeBits;
          break;
        case ProtocolDataFormat.Word:
          lblElementSizeInputData.Text = EZBuilderView.Resources.EZBuilderView.ElementSizeWords;
          lblInputMessageSize.Text = EZBuilderView.Resources.EZBuilderView.MessageSizeWords;
          break;
        case ProtocolDataFormat.Byte:
        default:
          lblElementSizeInputData.Text = EZBuilderView.Resources.EZBuilderView.ElementSizeBytes;
          lblInputMessageSize.Text = EZBuilderView.Resources.EZBuilderView.MessageSizeBytes;
          break;
      }
      updateBufferSize();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// When moveCells is true and a buffer exists, the valid cell locations from the item tags are
    /// passed to SetAllInputs in grid order, and items with a null or invalid tag are skipped. In
    /// Word format the size function turns word sizes back into bytes (3 words gives 6). Results
    /// are refreshed after every assembly while a system is set.
    /// </summary>
    private string AssembleExpression(List<FormatIODataItem> items, bool moveCells)
    {
      var cellLocationToMove = SolmetorCellLocation.Invalid;
      if(moveCells && mFormatInputBuffer != null)
      {
        var cellLocations = new List<SolmetorCellLocation>();
        foreach (var item in items)
        {
          if (item.Tag != null)
          {
            var cellLocation = ((SolmetorCellLocation)item.Tag);
            if (cellLocation.IsValid)
              cellLocations.Add(cellLocation);
          }
        }
        mFormatInputBuffer.SetAllInputs(cellLocations);
      }
      Func<FormatIODataItem, int> valueFunc = null;
      if (mFormatInputBufferController.DataFormat == ProtocolDataFormat.Word)
        valueFunc = (item) => item.Size * 2;
      var expr = FormatInputBufferController.AssembleExpression(items, mEasyBuilderSystem.InSight, null, valueFunc);
      if (mEasyBuilderSystem != null)
        mEasyBuilderSystem.UpdateResults();
      return expr;
    }

    /// <summary>
    /// Uses the same per-item ToString concatenation as AssembleList, so UpdateExpression can
    /// compare the two strings. Items with a null Tag add nothing.
    /// </summary>
    private string AssembleCellLocations(List<FormatIODataItem> items)
    {
      var sb = new StringBuilder();
      for (int i = 0; i < items.Count; ++i)
      {
        FormatIODataItem item = items[i];
        if (item.Tag != null)
        {
          var cellLocation = ((SolmetorCellLocation)item.Tag);
          sb.Append(cellLocation.ToString());
        }
      }
      return sb.ToString();
    }

    /// <summary>
    /// Rebuilds mInputTags from every exposed tag. Tags inside the acquisition cell range are
    /// skipped, and the range is empty when there is no acquisition. String edit cells are kept
    /// except in Bit format. Int, float, check box and list box cells are kept, as is any tag at
    /// one of the buffer's input locations. All other tags are dropped.
    /// </summary>
    private void AssembleTags()
    {
      mInputTags.Clear();
      var outRange = SolmetorCellRange.Empty;
      if (mEasyBuilderSystem.Acquisition != null)
        outRange = mEasyBuilderSystem.Acquisition.CellRange;
      var tags = mEasyBuilderSystem.GetAllExposedSymbolicTags();
      foreach (var tag in tags)
      {
        var cell = mEasyBuilderSystem.GetCell(tag.Location);
        if (outRange.Contains(tag.Location))
          continue;
        if (cell is SolmetorCellEditString)
        {
          if (mFormatInputBuffer.DataFormat != ProtocolDataFormat.Bit)
            mInputTags.Add(tag);
        }
        else if (cell is SolmetorCellEditInt || cell is SolmetorCellEditFloat || cell is SolmetorCellCheckBox || cell is SolmetorCellListBox || mFormatInputBuffer != null && mFormatInputBuffer.IsInputLocation(tag.Location))
          mInputTags.Add(tag);
      }
    }

    /// <summary>
    /// Any index outside 1 to Length-1, such as -1, falls back to the first type. This needs at
    /// least one supported type.
    /// </summary>
    private FormatInputOutputBufferDataType ConvertIndexToDataType(int index)
    {
      var dataType = SupportedDataTypes[0];
      if(index > 0 && index < SupportedDataTypes.Length)
        dataType = SupportedDataTypes[index];
      return dataType;
    }

    /// <summary>
    /// Returns the last matching index, or -1 if the type is not supported.
    /// </summary>
    private int ConvertDataTypeToIndex(FormatInputOutputBufferDataType dataType)
    {
      var index = -1;
      for (int i = 0; i < SupportedDataTypes.Length; ++i)
      {
        if (dataType == SupportedDataTypes[i])
          index = i;
      }
      return index;
    }

    /// <summary>
    /// Pending edits are committed and the tags rebuilt before the dialog opens, so the dialog
    /// works from the current cells. IsDialogOpen is not reset here. EndEdit is skipped if the grid
    /// was disposed while the dialog was open.
    /// </summary>
    private void btnAddInputData_Click(object sender, EventArgs e)
    {
      try
      {
        lstInputData.BeginEdit();
        Dirty = true;
        Commit();
        AssembleTags();
        IsDialogOpen = true;
        using (SelectFormatBufferDialog dlg = new SelectFormatBufferDialog())
          mFormatInputBufferController.OnAdd(dlg);
      }
      finally
      {
        if (!lstInputData.IsDisposed)
          lstInputData.EndEdit();
      }
    }

    private void btnRemoveInputData_Click(object sender, EventArgs e)
    {
      RemoveFromFormatInput();
    }

    /// <summary>
    /// Shared by the Remove button and the Delete key in ProcessCmdKey.
    /// </summary>
    private void RemoveFromFormatInput()
    {
      Dirty = true;
      mFormatInputBufferController.OnRemove();
    }

    private void btnDownInputData_Click(object sender, EventArgs e)
    {
      Dirty = true;
      mFormatInputBufferController.OnMoveDown();
    }

    private void btnUpInputData_Click(object sender, EventArgs e)
    {
      Dirty = true;
      mFormatInputBufferController.OnMoveUp();
    }

    /// <summary>
    /// The combo index becomes a data type before the controller receives it, and the second
    /// argument is always null.
    /// </summary>
    private void cboDataTypeInputData_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
    {
      Dirty = true;
      mFormatInputBufferController.OnDataTypeChanged(ConvertIndexToDataType(cboDataTypeInputData.SelectedIndex), null);
    }

    private void numElementIndexInputData_ValueChanged(object sender, EventArgs e)
    {
      Dirty = true;
      mFormatInputBufferController.OnIndexChanged((int)numElementIndexInputData.Value);
    }

    /// <summary>
    /// The constructor also hooks this to the editor's Leave event, so leaving the field sends the
    /// current size again even when it did not change.
    /// </summary>
    private void numElementSizeInputData_ValueChanged(object sender, EventArgs e)
    {
      Dirty = true;
      mFormatInputBufferController.OnSizeChanged((int)numElementSizeInputData.Value);
    }

    private void lstInputData_SelectedIndexChanged(object sender, EventArgs e)
    {
      mFormatInputBufferController.OnSelectionChanged();
    }

    /// <summary>
    /// The checked state is written straight to the buffer, and nothing happens without a buffer.
    /// </summary>
    private void chkHighByteLowByte_CheckedChanged(object sender, EventArgs e)
    {
      if (mFormatInputBuffer != null)
      {
        var checkbox = sender as Cognex.InSight.Controls.UI.CheckBox;
        if (checkbox != null)
        {
          Dirty = true;
          mFormatInputBuffer.HighByteFirst = checkbox.Checked;
        }
      }
    }

    private void chkHighWordLowWord_CheckedChanged(object sender, EventArgs e)
    {
      if (mFormatInputBuffer != null)
      {
        var checkbox = sender as Cognex.InSight.Controls.UI.CheckBox;
        if (checkbox != null)
        {
          Dirty = true;
          mFormatInputBuffer.HighWordFirst = checkbox.Checked;
        }
      }
    }

    /// <summary>
    /// Does nothing on an empty list. Otherwise it commits, passes each row i with the buffer's
    /// saved control location i to OnReset, and then selects the first row.
    /// </summary>
    private void btnReset_Click(object sender, EventArgs e)
    {
      if (items.Count > 0)
      {
        Commit();
        Cursor = Cursors.WaitCursor;
        for (int i = 0; i < items.Count; ++i)
        {
          var savedCellLocation = mFormatInputBuffer.GetSavedControlLocation(i);
          mFormatInputBufferController.OnReset(savedCellLocation, items[i]);
        }
        mFormatInputBufferController.SelectedItemIndex = 0;
        Cursor = Cursors.Default;
      }
    }

    protected override void OnInSightStateChanged(EventArgs e)
    {
      mFormatInputBufferController.OnInSightStateChanged();
    }

    /// <summary>
    /// EndUpdate runs in finally, so the grid leaves update mode even if the controller throws.
    /// Only the Value column is repainted afterward.
    /// </summary>
    protected override void RefreshCurrentValues()
    {
      try
      {
        lstInputData.BeginUpdate();
        mFormatInputBufferController.RefreshCurrentValues();
      }
      finally
      {
        lstInputData.EndUpdate(true);
      }

      if (affectedColumns == null)
      {
        this.affectedColumns = new GridViewDataColumn[]
          { lstInputData.Columns[@"Value"] };
      }
      lstInputData.MasterTemplate.Refresh((GridViewColumn[])this.affectedColumns);

     }

    /// <summary>
    /// Widens the right-hand panel to the longer check box caption plus 12 pixels. It never shrinks
    /// the panel.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      int width1 = TextRenderer.MeasureText(chkInputHighByteFirst.Text, chkInputHighByteFirst.Font).Width;
      int width2 = TextRenderer.MeasureText(chkInputHighWordFirst.Text, chkInputHighWordFirst.Font).Width;
      tableLayoutPanel2.Width = Math.Max(Math.Max(width1, width2) + 12, tableLayoutPanel2.Width);
    }

    /// <summary>
    /// Delete removes the selection unless an element field is being edited, then still goes to the
    /// base handling.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      if(keyData == Keys.Delete && !formatIODataItemControl1.ContainsFocus)
      {
        RemoveFromFormatInput();
      }

      return base.ProcessCmdKey(ref msg, keyData);
    }

  #endregion

    /// <summary>
    /// Asks the host layout to size the buttons to their text.
    /// </summary>
    LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
    {
      return new LayoutConstraints() {ButtonsShouldAutosize = true};
    }
    /// <summary>
    /// The designer controls must exist before handlers are attached and the grid is configured.
    /// The combo and size handlers are attached here because the view setters detach and reattach
    /// them. The Reset button is widened to its text plus 6 pixels, and the item editor hides its
    /// element index field.
    /// </summary>
    public FormatInputBufferControl()
    {
      InitializeComponent();
      cboDataTypeInputData.SelectedIndexChanged += cboDataTypeInputData_SelectedIndexChanged;    
      numElementSizeInputData.ValueChanged += numElementSizeInputData_ValueChanged;
      numElementSizeInputData.Leave += numElementSizeInputData_ValueChanged;
      InitializeGrid();
      mFormatInputBufferController = new EasyBuilderFormatInputBufferController(this);

      var size = TextRenderer.MeasureText(btnReset.Text, btnReset.Font);
      int width = size.Width + 6;
      if (width > btnReset.Width)
        btnReset.Width = width;

      formatIODataItemControl1.ShowElementIndex = false;
    }

    /// <summary>
    /// Binding items generates the columns that the following lines look up by name. Only Name,
    /// DataType, Size and Value stay visible. StartingAddress moves to the first position, and
    /// InitializeView can show it. Selection changes go to the controller.
    /// </summary>
    private void InitializeGrid()
    {
      lstInputData.SetPropertiesToList(false);
      lstInputData.EnableSorting = false;
      lstInputData.ShowColumnHeaders = true;
      lstInputData.UseSmallStyleGridView();
      lstInputData.DataSource = items;
      lstInputData.Columns["Name"].HeaderText = EZBuilderView.Resources.EZBuilderView.NameCaption;
      lstInputData.Columns["DataType"].HeaderText = EZBuilderView.Resources.EZBuilderView.GridColumnDataType;
      lstInputData.Columns["Size"].HeaderText = EZBuilderView.Resources.EZBuilderView.SizeColumn;
      lstInputData.Columns["Value"].HeaderText = EZBuilderView.Resources.EZBuilderView.ValueColumn;
      lstInputData.Columns["StartingAddress"].HeaderText = EZBuilderView.Resources.EZBuilderView.StartingAddress;
      lstInputData.Columns["Index"].HeaderText = EZBuilderView.Resources.EZBuilderView.IndexColumn;
      lstInputData.Columns.HideAllExcept(new string[] { "Name", "DataType", "Size", "Value" });
      lstInputData.Columns.Move(lstInputData.Columns["StartingAddress"].Index, 0);
      lstInputData.SelectionChanged += lstInputData_SelectedIndexChanged;
    }

    /// <summary>
    /// Disposes the designer container, which includes the error provider, then the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: an outer table holds the grid, a right-hand panel with the item editor,
    /// check boxes and size box, and a bottom row of buttons. The check box and button click
    /// handlers are attached here.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatInputBufferControl));
      this.chkInputHighWordFirst = new Cognex.InSight.Controls.UI.CheckBox();
      this.chkInputHighByteFirst = new Cognex.InSight.Controls.UI.CheckBox();
      this.txtInputMessageSize = new Cognex.InSight.Controls.UI.TextBox();
      this.btnUpInputData = new Cognex.InSight.Controls.UI.Button();
      this.lblInputMessageSize = new Cognex.Controls.Label();
      this.btnDownInputData = new Cognex.InSight.Controls.UI.Button();
      this.btnAddInputData = new Cognex.InSight.Controls.UI.Button();
      this.btnRemoveInputData = new Cognex.InSight.Controls.UI.Button();
      this.errorProviderFormatInput = new System.Windows.Forms.ErrorProvider(this.components);
      this.btnReset = new Cognex.InSight.Controls.UI.Button();
      this.lstInputData = new Cognex.InSight.Controls.UI.GridView();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.formatIODataItemControl1 = new FormatIODataItemControl();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      ((System.ComponentModel.ISupportInitialize)(this.chkInputHighWordFirst)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkInputHighByteFirst)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtInputMessageSize)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnUpInputData)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnDownInputData)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnAddInputData)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnRemoveInputData)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProviderFormatInput)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnReset)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lstInputData)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lstInputData.MasterTemplate)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.tableLayoutPanel3.SuspendLayout();
      this.SuspendLayout();
      // 
      // chkInputHighWordFirst
      // 
      resources.ApplyResources(this.chkInputHighWordFirst, "chkInputHighWordFirst");
      this.tableLayoutPanel2.SetColumnSpan(this.chkInputHighWordFirst, 3);
      this.chkInputHighWordFirst.Name = "chkInputHighWordFirst";
      this.chkInputHighWordFirst.CheckedChanged += new System.EventHandler(this.chkHighWordLowWord_CheckedChanged);
      // 
      // chkInputHighByteFirst
      // 
      resources.ApplyResources(this.chkInputHighByteFirst, "chkInputHighByteFirst");
      this.tableLayoutPanel2.SetColumnSpan(this.chkInputHighByteFirst, 3);
      this.chkInputHighByteFirst.Name = "chkInputHighByteFirst";
      this.chkInputHighByteFirst.CheckedChanged += new System.EventHandler(this.chkHighByteLowByte_CheckedChanged);
      // 
      // txtInputMessageSize
      // 
      resources.ApplyResources(this.txtInputMessageSize, "txtInputMessageSize");
      this.txtInputMessageSize.Name = "txtInputMessageSize";
      this.txtInputMessageSize.ReadOnly = true;
      this.txtInputMessageSize.RootElement.MaxSize = new System.Drawing.Size(40, 20);
      this.txtInputMessageSize.RootElement.MinSize = new System.Drawing.Size(32, 20);
      this.txtInputMessageSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // btnUpInputData
      // 
      this.btnUpInputData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnUpInputData, "btnUpInputData");
      this.btnUpInputData.Name = "btnUpInputData";
      this.btnUpInputData.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnUpInputData.Click += new System.EventHandler(this.btnUpInputData_Click);
      // 
      // lblInputMessageSize
      // 
      resources.ApplyResources(this.lblInputMessageSize, "lblInputMessageSize");
      this.lblInputMessageSize.BackColor = System.Drawing.Color.Transparent;
      this.lblInputMessageSize.Name = "lblInputMessageSize";
      // 
      // btnDownInputData
      // 
      this.btnDownInputData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnDownInputData, "btnDownInputData");
      this.btnDownInputData.Name = "btnDownInputData";
      this.btnDownInputData.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnDownInputData.Click += new System.EventHandler(this.btnDownInputData_Click);
      // 
      // btnAddInputData
      // 
      this.btnAddInputData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnAddInputData, "btnAddInputData");
      this.btnAddInputData.Name = "btnAddInputData";
      this.btnAddInputData.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnAddInputData.Click += new System.EventHandler(this.btnAddInputData_Click);
      // 
      // btnRemoveInputData
      // 
      this.btnRemoveInputData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnRemoveInputData, "btnRemoveInputData");
      this.btnRemoveInputData.Name = "btnRemoveInputData";
      this.btnRemoveInputData.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnRemoveInputData.Click += new System.EventHandler(this.btnRemoveInputData_Click);
      // 
      // errorProviderFormatInput
      // 
      this.errorProviderFormatInput.ContainerControl = this;
      // 
      // btnReset
      // 
      this.btnReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnReset, "btnReset");
      this.btnReset.Name = "btnReset";
      this.btnReset.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
      // 
      // lstInputData
      // 
      resources.ApplyResources(this.lstInputData, "lstInputData");
      this.lstInputData.MasterTemplate.AllowCellContextMenu = false;
      this.lstInputData.MasterTemplate.AllowColumnHeaderContextMenu = false;
      this.lstInputData.Name = "lstInputData";
      this.lstInputData.ShowNoDataText = false;
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.lstInputData, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // tableLayoutPanel2
      // 
      resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
      this.tableLayoutPanel2.Controls.Add(this.txtInputMessageSize, 1, 4);
      this.tableLayoutPanel2.Controls.Add(this.chkInputHighWordFirst, 0, 2);
      this.tableLayoutPanel2.Controls.Add(this.lblInputMessageSize, 0, 4);
      this.tableLayoutPanel2.Controls.Add(this.chkInputHighByteFirst, 0, 1);
      this.tableLayoutPanel2.Controls.Add(this.formatIODataItemControl1, 0, 0);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel2, 2);
      // 
      // formatIODataItemControl1
      // 
      resources.ApplyResources(this.formatIODataItemControl1, "formatIODataItemControl1");
      this.tableLayoutPanel2.SetColumnSpan(this.formatIODataItemControl1, 3);
      this.formatIODataItemControl1.Name = "formatIODataItemControl1";
      // 
      // tableLayoutPanel3
      // 
      resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
      this.tableLayoutPanel3.Controls.Add(this.btnAddInputData, 0, 0);
      this.tableLayoutPanel3.Controls.Add(this.btnReset, 4, 0);
      this.tableLayoutPanel3.Controls.Add(this.btnRemoveInputData, 1, 0);
      this.tableLayoutPanel3.Controls.Add(this.btnDownInputData, 3, 0);
      this.tableLayoutPanel3.Controls.Add(this.btnUpInputData, 2, 0);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      // 
      // FormatInputBufferControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Name = "FormatInputBufferControl";
      ((System.ComponentModel.ISupportInitialize)(this.chkInputHighWordFirst)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkInputHighByteFirst)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtInputMessageSize)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnUpInputData)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnDownInputData)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnAddInputData)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnRemoveInputData)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProviderFormatInput)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnReset)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lstInputData.MasterTemplate)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lstInputData)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel3.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
