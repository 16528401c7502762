/*
 * Handles the user events of the device set-up pane and exposes the pane to its buffer
 * controllers. The events cover output buffer edits, data type and size changes, the TCP port, the
 * read-serial input choice, tab switches and I/O module changes. Each user change sets Dirty,
 * which raises DirtyChanged only on its false-to-true transition. Flags such as mInitialized,
 * mInitializingTcpSettings and mInitializingReadSerialComboBox stop changes made by code during
 * setup from marking the pane dirty or reaching the controllers. Two nested proxy classes
 * implement the output and input buffer view interfaces, and most of their members forward
 * straight to the control's OutputBuffer* and InputBuffer* members.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Sensor;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls.UI;
using Button = System.Windows.Forms.Button;
using CheckBox = Cognex.InSight.Controls.UI.CheckBox;
using Control = System.Windows.Forms.Control;
using Label = System.Windows.Forms.Label;
using TabControl = Cognex.InSight.Controls.UI.TabControl;
using UserControl = System.Windows.Forms.UserControl;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
  public partial class SetUpDeviceControl : UserControl, ISerialSettingsView, IFormatStringView, IFormatInputBufferAssembler, IHaveLayoutConstraints
  {
    /// <summary>
    /// Saves the seven output-buffer enabled states and disables every one before showing the
    /// select dialog. The code reads DialogResult and SelectedFormatStrings right after OpenDialog
    /// returns. On the OK path, mSelectFormatViewDialogOpen stays true and neither it nor the
    /// enabled states are restored in this method.
    /// </summary>
    private void btnFormatOutputDataAdd_Click(object sender, EventArgs e)
    {
      var addEnabled = OutputBufferAddEnabled;
      var removeEnabled = OutputBufferRemoveEnabled;
      var moveUpEnabled = OutputBufferMoveUpEnabled;
      var moveDownEnabled = OutputBufferMoveDownEnabled;
      var cellTextEnabled = OutputBufferCellTextEnabled;
      var dataTypeEnabled = OutputBufferDataTypeEnabled;
      var elementSizeEnabled = OutputBufferElementSizeEnabled;
      mSelectFormatViewDialogOpen = true;  
      OutputBufferAddEnabled = false;
      OutputBufferRemoveEnabled = false;
      OutputBufferMoveUpEnabled = false;
      OutputBufferMoveDownEnabled = false;
      OutputBufferCellTextEnabled = false;
      OutputBufferDataTypeEnabled = false;
      OutputBufferElementSizeEnabled = false;

      var selectBufferDialog = new SelectFormatBufferDialog();
      // The dialog title is the resource format string filled with the sensor's host name.
      selectBufferDialog.DisplayTitle = String.Format(Resources.EZBuilderView.SelectOutputDataDialogTitle, mEasyBuilderSystem.InSight.Sensor.HostName);
      // The dialog's choices come from FormatElement.Converter over the sensor results and
      // mToolOutputs, cast to IEnumerable<SolmetorSymbolicTag>.
      selectBufferDialog.Setup(FormatElement.Converter(mEasyBuilderSystem.InSight.Results, (IEnumerable<SolmetorSymbolicTag>)mToolOutputs));
      mEasyBuilderSystem.Display.OpenDialog(selectBufferDialog, true, true);
      // Cancel, or OK with nothing selected, leaves the buffer and the dirty flag unchanged. The
      // controls disabled above get back their earlier state in that case.
      if (selectBufferDialog.DialogResult == DialogResult.OK && selectBufferDialog.SelectedFormatStrings.Count > 0)
      {
        Dirty = true;
        mFormatOutputBufferController.OnAdd(selectBufferDialog.SelectedFormatStrings);
      }
      else
      {
        mSelectFormatViewDialogOpen = false;
        OutputBufferAddEnabled = addEnabled;
        OutputBufferRemoveEnabled = removeEnabled;
        OutputBufferMoveUpEnabled = moveUpEnabled;
        OutputBufferMoveDownEnabled = moveDownEnabled;
        OutputBufferCellTextEnabled = cellTextEnabled;
        OutputBufferDataTypeEnabled = dataTypeEnabled;
        OutputBufferElementSizeEnabled = elementSizeEnabled;
      }
    }

    /// <summary>
    /// Remove, move up and move down have no mInitialized guard. They always mark the pane dirty
    /// before the controller acts, even if the controller then changes nothing.
    /// </summary>
    private void btnFormatOutputRemove_Click(object sender, EventArgs e)
    {
      Dirty = true;
      mFormatOutputBufferController.OnRemove();
    }

    private void btnFormatOutputMoveUp_Click(object sender, EventArgs e)
    {
      Dirty = true;
      mFormatOutputBufferController.OnMoveUp();
    }

    private void btnFormatOutputMoveDown_Click(object sender, EventArgs e)
    {
      Dirty = true;
      mFormatOutputBufferController.OnMoveDown();
    }

    /// <summary>
    /// The mInitialized guard keeps a selection set by code while the pane loads from marking it
    /// dirty or pushing a type back to the controller.
    /// </summary>
    private void cboDataType_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
    {
      if (mInitialized)
      { 
        Dirty = true;
        mFormatOutputBufferController.OnDataTypeChanged(ConvertIndexToDataType(cboDataType.SelectedIndex));
      }
    }

    /// <summary>
    /// Maps the general data type combo index to a buffer type: 0 Byte, 1 Short, 2 Integer, 3 Long,
    /// 4 Float, 5 Double, 6 String, 7 Ascii, 8 Binary. Any other index, including -1 when nothing
    /// is selected, falls back to String. Example: index 3 gives Long.
    /// </summary>
    private FormatInputOutputBufferDataType ConvertIndexToDataType(int index)
    {
      var dataType = FormatInputOutputBufferDataType.String;

      switch (index)
      {
        case 0:
          dataType = FormatInputOutputBufferDataType.Byte;
          break;
        case 1:
          dataType = FormatInputOutputBufferDataType.Short;
          break;
        case 2:
          dataType = FormatInputOutputBufferDataType.Integer;
          break;
        case 3:
          dataType = FormatInputOutputBufferDataType.Long;
          break;
        case 4:
          dataType = FormatInputOutputBufferDataType.Float;
          break;
        case 5:
          dataType = FormatInputOutputBufferDataType.Double;
          break;
        case 6:
          dataType = FormatInputOutputBufferDataType.String;
          break;
        case 7:
          dataType = FormatInputOutputBufferDataType.Ascii;
          break;
        case 8:
          dataType = FormatInputOutputBufferDataType.Binary;
          break;
      }
      return dataType;
    }

    /// <summary>
    /// Inverse of ConvertIndexToDataType, so the two round-trip for all nine types. Example: Float
    /// gives 4, and 4 gives Float back. Any enum value not listed yields 6, the String entry.
    /// </summary>
    private int ConvertDataTypeToIndex(FormatInputOutputBufferDataType dataType)
    {
      int index = 6;

      switch (dataType)
      {
        case FormatInputOutputBufferDataType.Byte:
          index = 0;
          break;
        case FormatInputOutputBufferDataType.Short:
          index = 1;
          break;
        case FormatInputOutputBufferDataType.Integer:
          index = 2;
          break;
        case FormatInputOutputBufferDataType.Long:
          index = 3;
          break;
        case FormatInputOutputBufferDataType.Float:
          index = 4;
          break;
        case FormatInputOutputBufferDataType.Double:
          index = 5;
          break;
        case FormatInputOutputBufferDataType.String:
          index = 6;
          break;
        case FormatInputOutputBufferDataType.Ascii:
          index = 7;
          break;
        case FormatInputOutputBufferDataType.Binary:
          index = 8;
          break;
      }
      return index;
    }

    /// <summary>
    /// The Modbus TCP combo has only six entries, so its indexes differ from the general list: 0
    /// Byte, 1 Long, 2 Double, 3 String, 4 Ascii, 5 Binary. Example: index 1 gives Long here but
    /// Short in ConvertIndexToDataType. Out-of-range indexes, including -1, give String.
    /// </summary>
    private FormatInputOutputBufferDataType ConvertModbusIndexToDataType(int index)
    {
      var dataType = FormatInputOutputBufferDataType.String;

      switch (index)
      {
        case 0:
          dataType = FormatInputOutputBufferDataType.Byte;
          break;
        case 1:
          dataType = FormatInputOutputBufferDataType.Long;
          break;
        case 2:
          dataType = FormatInputOutputBufferDataType.Double;
          break;
        case 3:
          dataType = FormatInputOutputBufferDataType.String;
          break;
        case 4:
          dataType = FormatInputOutputBufferDataType.Ascii;
          break;
        case 5:
          dataType = FormatInputOutputBufferDataType.Binary;
          break;
      }
      return dataType;
    }

    /// <summary>
    /// Inverse of ConvertModbusIndexToDataType. Short, Integer and Float have no Modbus entry and
    /// fall to the default index 2, which reads back as Double, not String. Example: Integer gives
    /// 2, and 2 gives Double.
    /// </summary>
    private int ConvertDataTypeToModbusIndex(FormatInputOutputBufferDataType dataType)
    {
      int index = 2;

      switch (dataType)
      {
        case FormatInputOutputBufferDataType.Byte:
          index = 0;
          break;
        case FormatInputOutputBufferDataType.Long:
          index = 1;
          break;
        case FormatInputOutputBufferDataType.Double:
          index = 2;
          break;
        case FormatInputOutputBufferDataType.String:
          index = 3;
          break;
        case FormatInputOutputBufferDataType.Ascii:
          index = 4;
          break;
        case FormatInputOutputBufferDataType.Binary:
          index = 5;
          break;
      }
      return index;
    }

    /// <summary>
    /// Same guard as the general combo, but the index goes through the Modbus mapping and the
    /// registers are recomputed after the type change.
    /// </summary>
    private void cboDataTypeModbusTcp_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
    {
      if (mInitialized)
      {
        Dirty = true;
        mFormatOutputBufferController.OnDataTypeChanged(ConvertModbusIndexToDataType(cboDataTypeModbusTcp.SelectedIndex));
        RecomputeRegisters();
      }
    }

    /// <summary>
    /// Pushes every size change to the controller as an int, truncating any fractional part of the
    /// up-down value.
    /// </summary>
    private void updSizeInBytes_ValueChanged(object sender, EventArgs e)
    {
      if (mInitialized)
      {
        Dirty = true;
        mFormatOutputBufferController.OnSizeChanged((int)updSizeInBytes.Value);
      }
    }

    /// <summary>
    /// Leave sends the current size again and marks the pane dirty even if the value is unchanged,
    /// unlike updPort_Leave, which compares first.
    /// </summary>
    private void updSizeInBytes_Leave(object sender, EventArgs e)
    {
      if (mInitialized)
      {
        Dirty = true;
        mFormatOutputBufferController.OnSizeChanged((int)updSizeInBytes.Value);
      }
    }

    /// <summary>
    /// Keeps the Modbus byte size even by rounding odd values up. Example: 5 becomes 6, and 6 stays
    /// 6. While the rounded value is written back, the handler is detached so the assignment does
    /// not re-enter this method. It is reattached afterwards. The controller and RecomputeRegisters
    /// always see the even value.
    /// </summary>
    private void updModbusSizeInBytes_ValueChanged(object sender, EventArgs e)
    {
      if (mInitialized)
      {
        Dirty = true;
        var value = (int)updModbusSizeInBytes.Value;
        if ((value & 1) == 1)
        {
          value++;
          updModbusSizeInBytes.ValueChanged -= updModbusSizeInBytes_ValueChanged;
          updModbusSizeInBytes.Value = value;
          updModbusSizeInBytes.ValueChanged += updModbusSizeInBytes_ValueChanged;
        }

        mFormatOutputBufferController.OnSizeChanged(value);
        RecomputeRegisters();
      }
    }

    /// <summary>
    /// Applies the same even rounding on leave, so a value typed without firing ValueChanged is
    /// still corrected before it reaches the controller.
    /// </summary>
    private void updModbusSizeInBytes_Leave(object sender, EventArgs e)
    {
      if (mInitialized)
      {
        Dirty = true;
        var value = (int)updModbusSizeInBytes.Value;
        if ((value & 1) == 1)
        {
          value++;
          updModbusSizeInBytes.ValueChanged -= updModbusSizeInBytes_ValueChanged;
          updModbusSizeInBytes.Value = value;
          updModbusSizeInBytes.ValueChanged += updModbusSizeInBytes_ValueChanged;
        }

        mFormatOutputBufferController.OnSizeChanged(value);
        RecomputeRegisters();
      }
    }

    /// <summary>
    /// Writes each port change straight into the Communication settings, except while
    /// mInitializingTcpSettings is set during loading.
    /// </summary>
    private void updPort_ValueChanged(object sender, EventArgs e)
    {
      if (!mInitializingTcpSettings)
      {
        Dirty = true;
        mEasyBuilderSystem.Communication.TcpPortNumber = (int)updPort.Value;
      }
    }

    /// <summary>
    /// Marks the pane dirty on leave only if the shown port differs from the stored one, so leaving
    /// the field unchanged does not dirty the pane.
    /// </summary>
    private void updPort_Leave(object sender, EventArgs e)
    {
      if (!mInitializingTcpSettings && mEasyBuilderSystem.Communication.TcpPortNumber != (int)updPort.Value)
      {
        Dirty = true;
        mEasyBuilderSystem.Communication.TcpPortNumber = (int)updPort.Value;
      }
    }

    /// <summary>
    /// Index -1, meaning no selection, is ignored. Any real selection first undoes the earlier
    /// read-serial setup by restoring the original tool input and clearing the snippet cells. Index
    /// 1 stops after that clearing step and sets up no new input. Any other index uses the cell
    /// location of the row's bound FormatElement.
    /// </summary>
    private void cboReadSerialInputName_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!mInitializingReadSerialComboBox)
      {
        var selected = cboReadSerialInputName.SelectedIndex;
        if (selected != -1)
        {
          Dirty = true;

          mEasyBuilderSystem.Communication.RestoreReadSerialOriginalToolInput();
          mEasyBuilderSystem.Communication.ClearReadSerialSnippetCells();

          if (selected != 1)
          {
            var selectedRow = cboReadSerialInputName.SelectedItem as GridViewDataRowInfo;
            var formatElement = selectedRow?.DataBoundItem as FormatElement;
            // A row with no bound FormatElement yields SolmetorCellLocation.Invalid and is skipped by
            // the IsValid check.
            var location = formatElement?.CellLocation ?? SolmetorCellLocation.Invalid;
            if (location.IsValid)
            {
              mEasyBuilderSystem.Communication.SetupToUseReadSerialInput(location);
            }
          }
        }
      }
    }

    /// <summary>
    /// Nothing runs in design mode or while mIgnoreSelectedTabChanged is set.
    /// HandleFormatInputOutputBufferTabChange runs on every tab change before the new page is
    /// initialized. Only the output, input, robots and format string pages get an initializer.
    /// Other pages get nothing more.
    /// </summary>
    private void uiTabCommunication_SelectedPageChanged(object sender, EventArgs e)
    {
      if (!DesignMode && !mIgnoreSelectedTabChanged)
      {
        HandleFormatInputOutputBufferTabChange();

        if (uiTabCommunication.SelectedPage != null)
        {
          var tab = uiTabCommunication.SelectedPage;
          if (tab.Equals(uiTbpOutputData))
          {
            InitializeFormatOutputBuffer();
          }
          else if (tab.Equals(uiTbpInputData))
          {
            InitializeFormatInputBuffer(true);
          }
          else if (tab.Equals(uiTbpRobots))
          {
            InitializeRobotFormatString();
          }
          else if (tab.Equals(uiTbpFormatString))
          {
            InitializeSerialFormatString();
          }
        }
      }
    }

    /// <summary>
    /// The order matters: mStatusController gets the new settings first, because the module
    /// control's address visibility, module string, address and update rate are then read from it.
    /// The serial controller and the module control receive the same settings object.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SolmetorSettings Subject
    {
      get { return mSubject; }
      set
      {
        mSubject = value;
        mStatusController.Subject = mSubject;
        mSerialController.Settings = mSubject;
        ioModuleCtrl.Settings = mSubject;
        ioModuleCtrl.AddressVisible = mStatusController.HasAddress;
        ioModuleCtrl.AttachedModule = mStatusController.GetIoModuleDisplayString();
        ioModuleCtrl.Address = mStatusController.Address;
        ioModuleCtrl.UpdateRate = mStatusController.UpdateRate;
      }
    }

    /// <summary>
    /// A null e.Subject is ignored. The serial UI state is first saved into the serial controller's
    /// current Subject. Assigning Subject only re-points mSerialController.Settings, so
    /// mSerialController.Subject still holds the old serial settings when they are copied into the
    /// new module settings. The serial controller is then pointed at the merged port 1 settings.
    /// </summary>
    private void ioModuleCtrl_ConfigureModuleClicked(object sender, SolmetorIoConfigureModuleEventArgs e)
    {
      if (e.Subject != null)
      {
        //Persist the UI state into current settings
        mSerialController.UpdateSerialSettingsFromControls();
        //Use the new module settings and copy in the serial settings
        Subject = e.Subject;
        Subject.SetSerialPort1Settings(mSerialController.Subject);
        //make the set up control the owner of the correct (merged together) serial port settings
        mSerialController.Subject = Subject.SerialPort1Settings;
      }
    }

    #region Extracted
    /// <summary>
    /// If Communication is null, only the output buffer controller learns the byte order. A sender
    /// that is not a CheckBox is ignored.
    /// </summary>
    private void chkHighByteLowByte_CheckedChanged(object sender, System.EventArgs e)
    {
      var chk = sender as CheckBox;
      if (chk != null)
      {
        if (mEasyBuilderSystem.Communication != null)
        {
          mEasyBuilderSystem.Communication.HighByteFirst = chk.Checked;
        }
        mFormatOutputBufferController.OnHighByteChanged(chk.Checked);
      }
    }
    /// <summary>
    /// Same pattern as the byte order handler, but for word order within double-word outputs.
    /// </summary>
    private void chkHighWordLowWord_CheckedChanged(object sender, System.EventArgs e)
    {
      var chk = sender as CheckBox;
      if (chk != null)
      {
        if (mEasyBuilderSystem.Communication != null)
          mEasyBuilderSystem.Communication.HighWordFirst = chk.Checked;
        mFormatOutputBufferController.OnHighWordChanged(chk.Checked);
      }
    }

    //
    //  These methods allow the dirty indicator to show when values in GUI are changed.
    //
    internal bool Dirty
    {
      get { return mDirty; }
      // DirtyChanged fires only when the flag turns true. Setting the same value, or clearing it
      // to false, raises nothing.
      set
      {
        if (mDirty != value)
        {
          mDirty = value;
          if (mDirty && (DirtyChanged != null))
            DirtyChanged(this, EventArgs.Empty);
        }
      }
    }

    #endregion

    /// <summary>
    /// Returns a new constraints object on each call, asking the layout for autosized buttons.
    /// </summary>
    LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
    {
      return new LayoutConstraints
      {
        ButtonsShouldAutosize = true
      };
    }


    /// <summary>
    /// Implements IFormatOutputBufferView, and each member forwards to the matching member of the
    /// owning control. The proxy keeps no state besides that control reference, so a value read
    /// through it is always the control's current value.
    /// </summary>
    private class OutputBufferViewProxy : IFormatOutputBufferView
    {
      private readonly SetUpDeviceControl mControl;

      public OutputBufferViewProxy(SetUpDeviceControl control)
      {
        mControl = control;
      }

      public void SetItems(List<FormatBufferElement> elements)
      {
        mControl.OutputBufferSetItems(elements);
      }

      public void UpdateItem(int index, FormatBufferElement element)
      {
        mControl.OutputBufferUpdateItem(index, element);
      }

      public string CellText
      {
        get { return mControl.OutputBufferCellText; }
        set { mControl.OutputBufferCellText = value; }
      }

      public bool CellTextEnabled
      {
        get { return mControl.OutputBufferCellTextEnabled; }
        set { mControl.OutputBufferCellTextEnabled = value; }
      }

      public string BufferDisplay
      {
        get { return mControl.OutputBufferDisplay; }
        set { mControl.OutputBufferDisplay = value; }
      }

      public void HighlightText(int start, int length)
      {
        mControl.OutputBufferHighlightText(start, length);
      }

      public int TotalSize
      {
        get { return mControl.OutputBufferTotalSize; }
        set { mControl.OutputBufferTotalSize = value; }
      }

      public bool HighByteFirst   //applies to word based outputs
      {
        get { return mControl.HighByteFirst; }
        set { mControl.HighByteFirst = value; }
      }

      public bool HighWordFirst   //applies to dword based outputs
      {
        get { return mControl.HighWordFirst; }
        set { mControl.HighWordFirst = value; }
      }

      /// <summary>
      /// Both proxies map InitializeView to the same InitModbusIfNecessary call on the control.
      /// </summary>
      public void InitializeView()
      {
        mControl.InitModbusIfNecessary();
      }

      public void EnsureSelectedItemVisible(int index)
      {
        mControl.OutputBufferEnsureSelectedItemVisible(index);
      }

      public void WriteFormatOutputBuffer(List<FormatBufferElement> elements, bool withErrInUse)
      {
        mControl.OutputBufferWriteFormatOutputBuffer(elements, withErrInUse);
      }

      public FormatInputOutputBufferDataType[] SupportedDataTypes
      {
        get { return mControl.OutputBufferSupportedDataTypes; }
        set { mControl.OutputBufferSupportedDataTypes = value; }
      }

      /// <summary>
      /// Read-only because the selection comes from the control's grid and is not set through this
      /// view.
      /// </summary>
      public int SelectedIndex
      {
        get { return mControl.OutputBufferSelectedIndex; }
      }

      public bool AddEnabled
      {
        get { return mControl.OutputBufferAddEnabled; }
        set { mControl.OutputBufferAddEnabled = value; }
      }

      public bool MoveUpEnabled
      {
        get { return mControl.OutputBufferMoveUpEnabled; }
        set { mControl.OutputBufferMoveUpEnabled = value; }
      }

      public bool MoveDownEnabled
      {
        get { return mControl.OutputBufferMoveDownEnabled; }
        set { mControl.OutputBufferMoveDownEnabled = value; }
      }

      public bool RemoveEnabled
      {
        get { return mControl.OutputBufferRemoveEnabled; }
        set { mControl.OutputBufferRemoveEnabled = value; }
      }

      public bool ResetEnabled
      {
        get { return mControl.OutputBufferResetEnabled; }
        set { mControl.OutputBufferResetEnabled = value; }
      }

      public FormatInputOutputBufferDataType DataType
      {
        get { return mControl.OutputBufferDataType; }
        set { mControl.OutputBufferDataType = value; }
      }

      public bool DataTypeEnabled
      {
        get { return mControl.OutputBufferDataTypeEnabled; }
        set { mControl.OutputBufferDataTypeEnabled = value; }
      }

      public int ElementSize
      {
        get { return mControl.OutputBufferElementSize; }
        set { mControl.OutputBufferElementSize = value; }
      }

      public bool ElementSizeEnabled
      {
        get { return mControl.OutputBufferElementSizeEnabled; }
        set { mControl.OutputBufferElementSizeEnabled = value; }
      }

      public int MaximumElementSize
      {
        get { return mControl.OutputBufferMaximumElementSize; }
        set { mControl.OutputBufferMaximumElementSize = value; }
      }
    }

    /// <summary>
    /// Raised by the Dirty setter only on the transition to dirty.
    /// </summary>
    public event EventHandler DirtyChanged;

    #region Input Buffer proxy
    /// <summary>
    /// Implements IFormatInputBufferView by forwarding to the control's InputBuffer* members, with
    /// two exceptions. ElementIndex and ElementIndexEnabled are auto-properties stored in the proxy
    /// itself and never reach the control.
    /// </summary>
    private class InputBufferViewProxy : IFormatInputBufferView
    {
      private readonly SetUpDeviceControl mControl;
      public InputBufferViewProxy(SetUpDeviceControl control)
      {
        mControl = control;
      }

      #region IFormatInputBufferView Members

      /// <summary>
      /// Read-only. It returns whatever assembler the control exposes through InputBufferAssembler.
      /// </summary>
      public IFormatInputBufferAssembler Assembler
      {
        get { return mControl.InputBufferAssembler; }
      }

      public void BindTo(IList<FormatIODataItem> elements)
      {
        mControl.InputBufferBindTo(elements);
      }

      public void RefreshItem(FormatIODataItem item)
      {
        mControl.InputBufferRefreshItem(item);
      }

      public void RefreshItems()
      {
        mControl.InputBufferRefreshItems();
      }

      public void SelectItem(FormatIODataItem item)
      {
        mControl.InputBufferSelectItem(item);
      }

      public int TotalBytes
      {
        get { return mControl.InputBufferTotalBytes; }
        set { mControl.InputBufferTotalBytes = value; }
      }

      public void InitializeView()
      {
        mControl.InitModbusIfNecessary();
      }

      public int MaxInputs
      {
        get { return mControl.InputBufferMaxInputs; }
      }

      public void UpdateExpression(List<FormatIODataItem> items, SolmetorCellLocation cellLocation)
      {
        mControl.InputBufferUpdateExpression(items, cellLocation);
      }

      public string GetExpression(List<FormatIODataItem> items)
      {
        return mControl.InputBufferGetExpression(items);
      }

      public bool ElementsAreValid
      {
        get { return mControl.InputBufferElementsAreValid; }
        set { mControl.InputBufferElementsAreValid = value; }
      }

      /// <summary>
      /// Returns the control's bool result unchanged.
      /// </summary>
      public bool EnsureVisible(FormatIODataItem item)
      {
        return mControl.InputBufferEnsureVisible(item);
      }

      /// <summary>
      /// Forwards both positions as given, with no range check in the proxy.
      /// </summary>
      public void Move(int current, int desired)
      {
        mControl.InputBufferMove(current, desired);
      }

      public int SelectedIndex
      {
        get { return mControl.InputBufferSelectedIndex; }
      }


      public bool AddEnabled
      {
        get { return mControl.InputBufferAddEnabled; }
        set { mControl.InputBufferAddEnabled = value; }
      }

      public bool MoveUpEnabled
      {
        get { return mControl.InputBufferMoveUpEnabled; }
        set { mControl.InputBufferMoveUpEnabled = value; }
      }

      public bool MoveDownEnabled
      {
        get { return mControl.InputBufferMoveDownEnabled; }
        set { mControl.InputBufferMoveDownEnabled = value; }
      }

      public bool RemoveEnabled
      {
        get { return mControl.InputBufferRemoveEnabled; }
        set { mControl.InputBufferRemoveEnabled = value; }
      }

      public bool ResetEnabled
      {
        get { return mControl.InputBufferResetEnabled; }
        set { mControl.InputBufferResetEnabled = value; }
      }

      public FormatInputOutputBufferDataType DataType
      {
        get { return mControl.InputBufferDataType; }
        set { mControl.InputBufferDataType = value; }
      }

      public bool DataTypeEnabled
      {
        get { return mControl.InputBufferDataTypeEnabled; }
        set { mControl.InputBufferDataTypeEnabled = value; }
      }

      public int ElementSize
      {
        get { return mControl.InputBufferElementSize; }
        set { mControl.InputBufferElementSize = value; }
      }

      public bool ElementSizeEnabled
      {
        get { return mControl.InputBufferElementSizeEnabled; }
        set { mControl.InputBufferElementSizeEnabled = value; }
      }

      public int MaximumElementSize
      {
        get { return mControl.InputBufferMaximumElementSize; }
        set { mControl.InputBufferMaximumElementSize = value; }
      }

      /// <summary>
      /// Stored only in this proxy instance. A value set here is seen only by readers of the same
      /// proxy and has no effect on the control's UI.
      /// </summary>
      public int ElementIndex { get; set; }

      public bool ElementIndexEnabled { get; set; }

      #endregion
    }
    #endregion
  }
}
