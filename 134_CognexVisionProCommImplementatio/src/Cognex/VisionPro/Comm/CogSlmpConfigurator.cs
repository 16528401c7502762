/*
 * Edits an SLMP network configuration read from a communication card's FFP access object and
 * writes it back on Apply. Assigning Subject runs InitialSetup, which creates the protocol object,
 * reads the device configuration into slmpOrigConfig plus a working copy slmpNewConfig, and fills
 * the controls and mapping grid from the copy. Each change event is marshalled to the UI thread,
 * writes into slmpNewConfig, then enables Apply and Cancel only when CompareConfigSettings finds
 * the two differ. Apply rebuilds a configuration from the controls, sends it and makes it the new
 * original; Cancel copies the original back and redisplays it.
 */
using Cognex.VisionPro.Comm.Implementation;
using Cognex.VisionPro.Comm.Implementation.Internal;
using Cognex.VisionPro.Core.Implementation;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System;
using System.Collections;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;

namespace Cognex.VisionPro.Comm
{
  /// <summary> 
  /// Class <c>CogSlmpConfigurator</c> 
  /// is a UI for configuring %SLMP protocol.Valid when install the product Vision Pro.
  /// </summary>
  public class CogSlmpConfigurator : UserControl
  {
    //The maps are used to hold the index pairs
    //between CSC's enums and combobox indices:
    private Hashtable mapMsgToComboBox = new Hashtable();
    /// <summary>
    /// Combo index to message format. The indices must follow the order of the cBxControllerType
    /// items added in InitializeComponent, or the shown text and the stored enum disagree.
    /// </summary>
    private Hashtable mapMsgFromCombobox = new Hashtable();
    /// <summary>
    /// Combo index 0..8 to destination module constant, in the order of the nine
    /// cBxDestinationModule items. An index with no entry yields null, and casting that null to the
    /// enum throws.
    /// </summary>
    private Hashtable mapRemoteStationIdFromCombobox = new Hashtable();
    /// <summary>
    /// Destination module constant to combo index, used only when displaying a configuration; it
    /// must hold the same pairs as the table above, reversed.
    /// </summary>
    private Hashtable mapRemoteStationIdToCombobox = new Hashtable();

    /// <summary>
    /// Stays true until the first InitialSetup has displayed a configuration. This keeps the
    /// TextChanged raised by that first fill of txtBxIpAdd from parsing or storing the address;
    /// after that, every text change is parsed.
    /// </summary>
    bool ipAddFromInit = true;
    private CogCommCard mSubject;
    /// <summary>
    /// Taken from Subject in InitialSetup; when Subject is null the previous value is kept.
    /// </summary>
    private CogFfpAccess mFFPAccess;      //If not null make it work with CogFfpAccess
    /// <summary>
    /// Baseline last read from or written to the device; the working copy is compared with it to
    /// decide whether Apply and Cancel are enabled.
    /// </summary>
    private CogNdmSlmpConfig slmpOrigConfig;  //Original Slmp Configuration.
    /// <summary>
    /// Working copy edited by the controls and the grid; Cancel replaces it with a copy of
    /// slmpOrigConfig and Apply with one built from the controls.
    /// </summary>
    private CogNdmSlmpConfig slmpNewConfig;   //New Slmp Configuration.
    /// <summary>
    /// The protocol object is created from the FfpAccess of the current card, and is created again
    /// whenever a Subject with a card is assigned.
    /// </summary>
    private CogNdmSlmp mSlmpProtocol;  //Local object of CogNdmSlmp.
    /// <summary>
    /// Watches four properties of every element of the displayed configuration's
    /// NdmSignalBlockMapping; recreated, with the old one disposed, each time DisplaySettingsToGUI
    /// runs.
    /// </summary>
    private CogMultiPropertyWatcher mWatcher;
    private IContainer components;
    private System.Windows.Forms.GroupBox grpSettings;
    private System.Windows.Forms.Label lblHostPort;
    private System.Windows.Forms.Label lblIPAddress;
    private System.Windows.Forms.Label lblControllerType;
    private System.Windows.Forms.GroupBox grpRemoteStation;
    private System.Windows.Forms.Button btnApply;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.TextBox txtBxIpAdd;
    private System.Windows.Forms.ComboBox cBxControllerType;
    private System.Windows.Forms.Label lblPollInterval;
    private System.Windows.Forms.Label lblTimeOut;
    private System.Windows.Forms.Label lblDestinationModule;
    private System.Windows.Forms.Label lblNetworkNumber;
    private System.Windows.Forms.ComboBox cBxDestinationModule;
    private System.Windows.Forms.NumericUpDown nUpDwnNetworkID;
    private System.Windows.Forms.NumericUpDown nUpDwnPollInterval;
    private System.Windows.Forms.NumericUpDown nUpDwnTimeout;
    private System.Windows.Forms.NumericUpDown nUpDwnHostPort;
    private Cognex.VisionPro.Implementation.CogEditGrid mygrid;
    private System.Windows.Forms.GroupBox gpDeviceAddressing;
    private System.Windows.Forms.NumericUpDown nUpDRemoteStationID;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.NumericUpDown nUpDownDestinationStation;
    private System.Windows.Forms.Label lblDestinationStation;
    private System.Windows.Forms.ToolTip toolTipControls;

    //Constructor
    public CogSlmpConfigurator()
    {
      //Initialize mapping for message format and many other properties between ComboBox
      //and Protocol properties.
      mapMsgToComboBox.Add(CogSlmpMessageFormatConstants.FXSeries_1E, 0);
      mapMsgToComboBox.Add(CogSlmpMessageFormatConstants.QLSeries_3E, 1);

      mapMsgFromCombobox.Add(0, CogSlmpMessageFormatConstants.FXSeries_1E);
      mapMsgFromCombobox.Add(1, CogSlmpMessageFormatConstants.QLSeries_3E);

      mapRemoteStationIdFromCombobox.Add(0, CogSlmpRemoteStationDestModuleConstants.LocalStation_0x3ff);
      mapRemoteStationIdFromCombobox.Add(1, CogSlmpRemoteStationDestModuleConstants.ConttrolSystemCPU_0x3d0);
      mapRemoteStationIdFromCombobox.Add(2, CogSlmpRemoteStationDestModuleConstants.StandbySystemCPU_0x3d1);
      mapRemoteStationIdFromCombobox.Add(3, CogSlmpRemoteStationDestModuleConstants.SystemACPU_0x3d2);
      mapRemoteStationIdFromCombobox.Add(4, CogSlmpRemoteStationDestModuleConstants.SystemBCPU_0x3d3);
      mapRemoteStationIdFromCombobox.Add(5, CogSlmpRemoteStationDestModuleConstants.Cpu1_0x3e0);
      mapRemoteStationIdFromCombobox.Add(6, CogSlmpRemoteStationDestModuleConstants.Cpu2_0x3e1);
      mapRemoteStationIdFromCombobox.Add(7, CogSlmpRemoteStationDestModuleConstants.Cpu3_0x3e2);
      mapRemoteStationIdFromCombobox.Add(8, CogSlmpRemoteStationDestModuleConstants.Cpu4_0x3e3);

      mapRemoteStationIdToCombobox.Add(CogSlmpRemoteStationDestModuleConstants.LocalStation_0x3ff, 0);
      mapRemoteStationIdToCombobox.Add(CogSlmpRemoteStationDestModuleConstants.ConttrolSystemCPU_0x3d0, 1);
      mapRemoteStationIdToCombobox.Add(CogSlmpRemoteStationDestModuleConstants.StandbySystemCPU_0x3d1, 2);
      mapRemoteStationIdToCombobox.Add(CogSlmpRemoteStationDestModuleConstants.SystemACPU_0x3d2, 3);
      mapRemoteStationIdToCombobox.Add(CogSlmpRemoteStationDestModuleConstants.SystemBCPU_0x3d3, 4);
      mapRemoteStationIdToCombobox.Add(CogSlmpRemoteStationDestModuleConstants.Cpu1_0x3e0, 5);
      mapRemoteStationIdToCombobox.Add(CogSlmpRemoteStationDestModuleConstants.Cpu2_0x3e1, 6);
      mapRemoteStationIdToCombobox.Add(CogSlmpRemoteStationDestModuleConstants.Cpu3_0x3e2, 7);
      mapRemoteStationIdToCombobox.Add(CogSlmpRemoteStationDestModuleConstants.Cpu4_0x3e3, 8);
      // Must run after the maps are filled and before the SelectedIndex assignments, since it
      // creates the combo boxes those lines use.
      InitializeComponent();

      //Combobox Initialize:
      cBxControllerType.SelectedIndex = 0;
      cBxDestinationModule.SelectedIndex = 0;
    }

    /// <summary> 
    /// Property <c>Subject</c> 
    /// is property for setting the configuration of the communication element
    /// protocol and connection properties.
    /// </summary>
    public CogCommCard Subject
    {
      get
      {
        return mSubject;
      }
      set
      {
        // Reassigning the same card does nothing; any different reference, including null, reruns
        // InitialSetup.
        if (mSubject != value)
        {
          mSubject = value;
          InitialSetup();
        }
      }
    }

    /// <summary>
    /// Modal OK-only error box; every failure path in this control reports through here and then
    /// carries on.
    /// </summary>
    private void ErrMsgDisplay(string errCaption, string msg)
    {
      MessageBox.Show(
                    msg,
                    errCaption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
    }

    /// <summary>
    /// This function initializes the entire properties and values.
    /// </summary>
    private void InitialSetup()
    {
      // Called from another thread, it runs itself synchronously on the UI thread and returns, so
      // the body runs once.
      if(this.InvokeRequired)
      {
        this.Invoke(new Action(() => 
                               {
                                 this.InitialSetup();
                               }));
        return;
      }
      //Setting tool tips.
      BlockUserAccessToModifications();
      toolTipControls.SetToolTip(nUpDwnHostPort, "Host port");
      toolTipControls.SetToolTip(cBxControllerType, "Controller type");
      toolTipControls.SetToolTip(txtBxIpAdd, "Ip Address");
      toolTipControls.SetToolTip(nUpDwnTimeout, "Timeout");
      toolTipControls.SetToolTip(nUpDwnPollInterval, "Poll interfval");
      toolTipControls.SetToolTip(nUpDRemoteStationID, "Remote Station ID");
      toolTipControls.SetToolTip(nUpDwnNetworkID, "Remote Station Network ID");
      toolTipControls.SetToolTip(nUpDownDestinationStation, "Remote Destination Station");
      toolTipControls.SetToolTip(cBxDestinationModule, "Destination Module");

      // A new card drops the previous protocol object so it is recreated from the new FfpAccess.
      // With a null Subject both fields keep their old values and the old protocol is read again.
      if(mSubject != null)
      {
        mFFPAccess = mSubject.FfpAccess;
        mSlmpProtocol = null;
      }

      // A missing FFP object is only reported; setup continues, and with no protocol the read
      // below leaves slmpOrigConfig as it was.
      if(mFFPAccess == null)
      {
        ErrMsgDisplay("Error", "FFP is not suported.");
      }

      // Created once per card subject. If creation throws, the message is shown and the field stays null, so
      // the next InitialSetup tries again.
      if(mSlmpProtocol == null && mFFPAccess != null)
      {
        try
        {
          mSlmpProtocol = mFFPAccess.CreateNetworkDataModelSlmp();
        }
        catch(Exception exc)
        {
          ErrMsgDisplay("Error", exc.Message);
        }
      }

      //Setting initial state to the gui elements.
      //By this user can modify any gui.
      txtBxIpAdd.ReadOnly = false;
      nUpDwnHostPort.ReadOnly = false;
      nUpDwnTimeout.ReadOnly = false;
      nUpDwnPollInterval.ReadOnly = false;
      nUpDRemoteStationID.ReadOnly = false;
      nUpDwnNetworkID.ReadOnly = false;
      cBxControllerType.Enabled = true;
      cBxDestinationModule.Enabled = true;

      // Columns and handlers are rebuilt before the configuration is displayed, because
      // DisplaySettingsToGUI binds the grid to the mapping collection.
      InitializeGrid();
      // Leaves slmpOrigConfig unchanged when mSlmpProtocol is null.
      ReadSlmpConfigSettingsFromDevice(ref slmpOrigConfig);//Read the original configurations
      //from SLMP.
      //Make object of SLMP configurator for modification and comparation.
      slmpNewConfig = new CogNdmSlmpConfig(slmpOrigConfig);

      //Display the SLMP configurations to GUI.
      if (slmpNewConfig != null)
      {
        // Filling the controls raises their change handlers, which write the same values back into
        // slmpNewConfig and may enable the buttons; the two assignments at the end of this method
        // override that.
        DisplaySettingsToGUI(slmpNewConfig);
        // From here on, text changes in the address box are parsed and stored.
        ipAddFromInit = false;
      }

      // Disabled last so a freshly loaded configuration starts with nothing to apply or cancel,
      // whatever the handlers did during display.
      btnApply.Enabled = false;
      btnCancel.Enabled = false;
    }

    /// <summary>
    /// Appends a mapping for InputBlock1 on InputDeviceD at offset 0 with size 0, and enables Apply
    /// and Cancel without comparing configurations.
    /// </summary>
    private void OnAddMappingBlock(object sender, EventArgs e)
    {
      if (mygrid != null)
      {
        CogNdmSlmpBlockMapping newMapping = new CogNdmSlmpBlockMapping();
        newMapping.NdmSignalBlock = CogNdmSlmpSignalBlockConstants.InputBlock1;
        newMapping.SlmpDevice = CogSlmpDeviceConstants.InputDeviceD;
        newMapping.SlmpDeviceOffset = 0;
        newMapping.SlmpDeviceSizeInBits = 0;
        mygrid.AddNewItemSafely(newMapping);
        btnApply.Enabled = true;
        btnCancel.Enabled = true;
      }
    }

    /// <summary>
    /// Runs after the grid's remove button and recomputes Apply and Cancel by comparing the working
    /// copy with the original, as the control handlers do.
    /// </summary>
    private void OnRemoveMappingBlock(object sender, EventArgs e)
    {
      if (slmpNewConfig != null && slmpOrigConfig != null)
      {
        if (CompareConfigSettings(slmpNewConfig, slmpOrigConfig) == true)
        {
          btnApply.Enabled = false;
          btnCancel.Enabled = false;
        }
        else
        {
          btnApply.Enabled = true;
          btnCancel.Enabled = true;
        }
      }
    }

    /// <summary>
    /// Handling DataError replaces the DataGridView's default error dialog with this message box;
    /// the button state is not changed here.
    /// </summary>
    private void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
      //Display an error message box and set state of applying button.
      if (e.Exception != null)
      {
        ErrMsgDisplay("Error", e.Exception.Message);
      }
    }

    //Grid View initializes
    private void InitializeGrid()
    {
      // Removing before adding keeps a single subscription even though this method runs on every
      // InitialSetup.
      mygrid.ToolStripItemRemoveClicked -= OnRemoveMappingBlock;
      mygrid.ToolStripItemRemoveClicked += OnRemoveMappingBlock;
      
      // A new context menu is built on each call.
      mygrid.AdditionMenu = GenerateAdditionMenu();
      //Edit Grids for comboboxes.
      CogGridViewComboBoxColumn ndmSignalBlock = new CogGridViewComboBoxColumn();
      CogGridViewComboBoxColumn selectedDevice = new CogGridViewComboBoxColumn();
      CogGridViewCogNumericUpDownColumn offset = new CogGridViewCogNumericUpDownColumn();
      CogGridViewCogNumericUpDownColumn sizeInBits = new CogGridViewCogNumericUpDownColumn();

      ////Set the DataGridView instance properties.
      DataGridView myGridView = mygrid.DataGridView;
      myGridView.DataError -= dataGridView_DataError;
      myGridView.DataError += dataGridView_DataError;
      myGridView.ShowEditingIcon = false;
      myGridView.RowHeadersVisible = false;
      myGridView.RowTemplate.Height = 18;
      myGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

      // Columns from an earlier call are removed by Name before new ones are inserted, so repeated
      // setup does not stack duplicates; the Name values set below must match these strings for
      // this to work.
      foreach (string colName in new string[] { "Ndm Signal Block", "Selected Device", "Offset", "Size in Bits" })
      {
        if (myGridView.Columns.Contains(colName))
          myGridView.Columns.Remove(colName);
      }
      // Fixed positions 0..3 put the four mapping columns first, ahead of any other columns the
      // grid holds.
      myGridView.Columns.Insert(0, ndmSignalBlock);
      myGridView.Columns.Insert(1, selectedDevice);
      myGridView.Columns.Insert(2, offset);
      myGridView.Columns.Insert(3, sizeInBits);

      ndmSignalBlock.HeaderText = "Ndm Signal Block";
      selectedDevice.HeaderText = "Selected Device";
      offset.HeaderText = "Offset";
      sizeInBits.HeaderText = "Size in Bits";

      ndmSignalBlock.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      selectedDevice.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      offset.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      sizeInBits.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

      ndmSignalBlock.Width = 100;
      selectedDevice.Width = 150;
      offset.Width = 50;
      sizeInBits.Width = 95;

      //bind grid to attribute
      ndmSignalBlock.Path = "NdmSignalBlock";
      // Path names the CogNdmSlmpBlockMapping property the column reads and writes; Name is the
      // key the removal loop above looks for.
      ndmSignalBlock.Name = "Ndm Signal Block";
      selectedDevice.Path = "SlmpDevice";
      selectedDevice.Name = "Selected Device";
      offset.Path = "SlmpDeviceOffset";
      offset.Name = "Offset";
      sizeInBits.Path = "SlmpDeviceSizeInBits";
      sizeInBits.Name = "Size in Bits";

      ndmSignalBlock.ToolTipText = "Ndm Signal Block";
      selectedDevice.ToolTipText = "Selected Device";
      offset.ToolTipText = "Offset";
      sizeInBits.ToolTipText = "Size in Bits";

      ndmSignalBlock.Resizable = DataGridViewTriState.False;
      selectedDevice.Resizable = DataGridViewTriState.False;
      offset.Resizable = DataGridViewTriState.False;
      sizeInBits.Resizable = DataGridViewTriState.False;
    }

    //Build context menu.
    public ContextMenuStrip GenerateAdditionMenu()
    {
      // Builds a menu with a single item whose click runs OnAddMappingBlock; the item text also
      // serves as its name.
      ContextMenuStrip menu = new ContextMenuStrip();
      menu.ShowImageMargin = false;
      menu.ShowCheckMargin = false;

      string msgAddMappingBlock = "Add new mapping block.";

      ToolStripItem addMappingBlock = new ToolStripMenuItem(msgAddMappingBlock, null,
                                                              new EventHandler(OnAddMappingBlock),
                                                              msgAddMappingBlock);
      menu.Items.Add(addMappingBlock);

      return menu;
    }

    //Read SLMP configurations from controller.
    private void ReadSlmpConfigSettingsFromDevice(ref CogNdmSlmpConfig config)
    {
      // The ref parameter lets the caller's field be replaced in place; with no protocol the field
      // is left untouched, possibly null.
      if (mSlmpProtocol != null)
      {
        config = mSlmpProtocol.GetSlmpConfig();
      }
    }

    /// <summary> 
    /// Function <c>CBxControllerType_SelectedIndexChanged</c> 
    /// Called when the user has selected new controller type from the combo box.
    /// </summary>
    private void cBxControllerType_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Like each designer-wired handler below, re-invokes itself on the UI thread with the same
      // sender and arguments when raised elsewhere, then hands the work to a parameterless method
      // holding the logic.
      if(this.InvokeRequired)
      {
        this.Invoke(new Action<object, EventArgs>(cBxControllerType_SelectedIndexChanged),
                    new object[] { sender, e });
        return;
      }
      cBxControllerTypeSelectedIndexChanged();
    }

    /// <summary> 
    /// Function <c>TxtBxIpAdd_TextChanged</c> 
    /// Called when the user has enter the ip address.
    /// </summary>
    private void txtBxIpAdd_TextChanged(object sender, System.EventArgs e)
    {
      if(this.InvokeRequired)
      {
        this.Invoke(new Action<object, EventArgs>(txtBxIpAdd_TextChanged),
                    new object[] { sender, e });
        return;
      }
      txtBxIpAddTextChanged();
    }

    /// <summary> 
    /// Function <c>NUpDwnHostPort_ValueChanged</c> 
    /// Called when the user has enter the host port number.
    /// </summary>
    private void nUpDwnHostPort_ValueChanged(object sender, System.EventArgs e)
    {
      if(this.InvokeRequired)
      {
        this.Invoke(new Action<object, EventArgs>(nUpDwnHostPort_ValueChanged),
                    new object[] { sender, e });
        return;
      }
      nUpDwnHostPortValueChanged();
    }

    /// <summary> 
    /// Function <c>NUpDwnTimeout_ValueChanged</c> 
    /// Called when the user has enter the timeout value.
    /// </summary>
    private void nUpDwnTimeout_ValueChanged(object sender, System.EventArgs e)
    {
      if(this.InvokeRequired)
      {
        this.Invoke(new Action<object, EventArgs>(nUpDwnTimeout_ValueChanged),
                    new object[] { sender, e });
        return;
      }
      nUpDwnTimeoutValueChanged();
    }

    /// <summary> 
    /// Function <c>NUpDwnPollInterval_ValueChanged</c> 
    /// Called when the user has enter the poll interval value.
    /// </summary>
    private void nUpDwnPollInterval_ValueChanged(object sender, System.EventArgs e)
    {
      if(this.InvokeRequired)
      {
        this.Invoke(new Action<object, EventArgs>(nUpDwnPollInterval_ValueChanged),
                    new object[] { sender, e });
        return;
      }
      nUpDwnPollIntervalValueChanged();
    }

    /// <summary> 
    /// Function <c>NUpDwnNetworkNumber_ValueChanged</c> 
    /// Called when the user has enter the network number.
    /// </summary>
    private void nUpDwnNetworkNumber_ValueChanged(object sender, System.EventArgs e)
    {
      if(this.InvokeRequired)
      {
        this.Invoke(new Action<object, EventArgs>(nUpDwnNetworkNumber_ValueChanged),
                    new object[] { sender, e });
        return;
      }
      nUpDwnNetworkNumberValueChanged();
    }

    /// <summary> 
    /// Function <c>ChkBxConnectToRemoteStation_CheckedChanged</c> 
    /// Called when the user has checked the check box enables connect to remote station.
    /// </summary>
    private void chkBxConnectToRemoteStation_CheckedChanged(object sender, System.EventArgs e)
    {
      if(this.InvokeRequired)
      {
        this.Invoke(new Action<object, EventArgs>(chkBxConnectToRemoteStation_CheckedChanged),
                    new object[] { sender, e });
        return;
      }
      chkBxConnectToRemoteStationCheckedChanged();
    }

    /// <summary> 
    /// Function <c>NUpDwnPCNumber_ValueChanged</c> 
    /// Called when the user has entered PC number.
    /// </summary>
    private void nUpDwnPCNumber_ValueChanged(object sender, System.EventArgs e)
    {
      if(this.InvokeRequired)
      {
        this.Invoke(new Action<object, EventArgs>(nUpDwnPCNumber_ValueChanged),
                    new object[] { sender, e });
        return;
      }
      nUpDwnPCNumberValueChanged();
    }

    /// <summary> 
    /// Function <c>CBxDestinationModule_SelectedIndexChanged</c> 
    /// Called when the user has selected destination module.
    /// </summary>
    private void cBxDestinationModule_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if(this.InvokeRequired)
      {
        this.Invoke(new Action<object, EventArgs>(cBxDestinationModule_SelectedIndexChanged),
                    new object[] { sender, e });
        return;
      }
      cBxDestinationModuleSelectedIndexChanged();
    }

    /// <summary> 
    /// Function <c>BtnApply_Click</c> 
    /// Called when the user has clicked apply button.
    /// </summary>
    private void btnApply_Click(object sender, System.EventArgs e)
    {
      // An Apply raised from another thread therefore still sends the configuration from the UI
      // thread.
      if(this.InvokeRequired)
      {
        this.Invoke(new Action<object, EventArgs>(btnApply_Click),
                    new object[] { sender, e });
        return;
      }
      btnApplyClick();
    }

    /// <summary> 
    /// Function <c>BtnCancel_Click</c> 
    /// Called when the user pressed cancel button.
    /// </summary>
    private void btnCancel_Click(object sender, System.EventArgs e)
    {
      if(this.InvokeRequired)
      {
        this.Invoke(new Action<object, EventArgs>(btnCancel_Click),
                    new object[] { sender, e });
        return;
      }
      btnCancelClick();
    }

    //Handler of cBxControllerType event. Called by above cBxControllerType_SelectedIndexChanged() function.
    private void cBxControllerTypeSelectedIndexChanged()
    {
      // Nothing happens until InitialSetup has produced both configurations, which is what keeps
      // the constructor's SelectedIndex assignment from writing anywhere.
      if (slmpOrigConfig != null && slmpNewConfig != null)
      {
        try
        {
          // Index 0 maps to FXSeries_1E and 1 to QLSeries_3E; an index of -1 finds no entry and
          // the null cast throws into the catch below.
          slmpNewConfig.MessageFormat = (CogSlmpMessageFormatConstants)mapMsgFromCombobox[cBxControllerType.SelectedIndex];
        }
        catch (Exception exc)
        {
          // Failures are only reported; the finally block still runs, so Apply and Cancel reflect
          // the current difference whether or not the write succeeded. The same block recurs in
          // each handler below.
          ErrMsgDisplay("Error", exc.Message);
        }
        finally
        {
          //Determining state of Apply button
          if (CompareConfigSettings(slmpNewConfig, slmpOrigConfig) == false)
          {
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
          }
          else
          {
            btnApply.Enabled = false;
            btnCancel.Enabled = false;
          }
        }
      }
    }

    //Handler of txtBxIpAdd event. Called by above txtBxIpAdd_TextChanged() function.
    private void txtBxIpAddTextChanged()
    {
      if (slmpOrigConfig != null && slmpNewConfig != null)
      {
        // Empty text and the fill done by the first InitialSetup are skipped; later changes are
        // stored only when IPAddressHelper accepts the text.
        try
        {
          //Compare if any change is carried out in text box.
          if (txtBxIpAdd.Text.ToString() != "" && ipAddFromInit == false)
          {
            //Validate the ip address.
            if (IPAddressHelper.IsValidIPAddress(txtBxIpAdd.Text) != true)
            {
              ;//Leave the text box as it is. This also indicates the invalid ipaddress format.
            }
            else
            {
              // Partial input while typing, such as 192.168, fails validation and leaves
              // TargetAddress at its last valid value, so the comparison below still sees that
              // address.
              slmpNewConfig.TargetAddress = IPAddress.Parse(txtBxIpAdd.Text.ToString());
            }
          }
        }
        catch (Exception exc)
        {
          ErrMsgDisplay("Error", exc.Message);
          // Restores the text from the last stored address; this raises TextChanged again, which
          // parses that address.
          txtBxIpAdd.Text = slmpNewConfig.TargetAddress.ToString();
        }
        finally
        {
          if (CompareConfigSettings(slmpNewConfig, slmpOrigConfig) == false)
          {
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
          }
          else
          {
            btnApply.Enabled = false;
            btnCancel.Enabled = false;
          }
        }
      }
    }

    //Handler of nUpDwnHostPort event. Called by above nUpDwnHostPort_OnValueChange().
    private void nUpDwnHostPortValueChanged()
    {
      if (slmpOrigConfig != null && slmpNewConfig != null)
      {
        try
        {
          // The value is bounded by the control's range; if the TargetPort setter rejects it, the
          // catch writes the stored port back into the control, which raises ValueChanged once
          // more.
          slmpNewConfig.TargetPort = (int)nUpDwnHostPort.Value;
        }
        catch (Exception exc)
        {
          ErrMsgDisplay("Error", exc.Message);
          nUpDwnHostPort.Value = (decimal)slmpNewConfig.TargetPort;
        }
        finally
        {
          //Determining state of Apply button
          if (CompareConfigSettings(slmpNewConfig, slmpOrigConfig) == false)
          {
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
          }
          else
          {
            btnApply.Enabled = false;
            btnCancel.Enabled = false;
          }
        }
      }
    }

    //Handler of nUpDwnTimeout event. Called by above nUpDwnTimeout_OnValueChange().
    private void nUpDwnTimeoutValueChanged()
    {
      if (slmpOrigConfig != null && slmpNewConfig != null)
      {
        try
        {
          // The decimal is truncated to int before becoming a double, so only whole numbers reach
          // the working copy: 250 becomes 250.0. ReadGUIConfigurations converts without the int
          // step.
          slmpNewConfig.Timeout = (double)((int)nUpDwnTimeout.Value);
        }
        catch (Exception exc)
        {
          ErrMsgDisplay("Error", exc.Message);
          // Writing the stored value back raises ValueChanged again, running this handler with the
          // restored number.
          nUpDwnTimeout.Value = (decimal)slmpNewConfig.Timeout;
        }
        finally
        {
          //Determining state of Apply button
          if (CompareConfigSettings(slmpNewConfig, slmpOrigConfig) == false)
          {
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
          }
          else
          {
            btnApply.Enabled = false;
            btnCancel.Enabled = false;
          }
        }
      }
    }

    //Handler of nUpDwnPollInterval event. Called by above nUpDwnPollInterval_OnValueChange().
    private void nUpDwnPollIntervalValueChanged()
    {
      if (slmpOrigConfig != null && slmpNewConfig != null)
      {
        try
        {
          // Same whole-number conversion as the timeout: a control value of 1000 stores 1000.0 as
          // PollRate.
          slmpNewConfig.PollRate = (double)((int)nUpDwnPollInterval.Value);
        }
        catch (Exception exc)
        {
          ErrMsgDisplay("Error", exc.Message);
          nUpDwnPollInterval.Value = (decimal)slmpNewConfig.PollRate;
        }
        finally
        {
          //Determining state of Apply button
          if (CompareConfigSettings(slmpNewConfig, slmpOrigConfig) == false)
          {
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
          }
          else
          {
            btnApply.Enabled = false;
            btnCancel.Enabled = false;
          }
        }
      }
    }

    //Handler of nUpDwnNetworkNumber event. Called by above nUpDwnNetworkNumber_OnValueChange().
    private void nUpDwnNetworkNumberValueChanged()
    {
      if (slmpOrigConfig != null && slmpNewConfig != null)
      {
        try
        {
          // The control's Minimum and Maximum bound the value, which goes through int into the
          // long property.
          slmpNewConfig.RemoteStationNetworkID = (long)((int)nUpDwnNetworkID.Value);
        }
        catch (Exception exc)
        {
          ErrMsgDisplay("Error", exc.Message);
          nUpDwnNetworkID.Value = (decimal)slmpNewConfig.RemoteStationNetworkID;
        }
        finally
        {
          //Determining state of Apply button
          if (CompareConfigSettings(slmpNewConfig, slmpOrigConfig) == false)
          {
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
          }
          else
          {
            btnApply.Enabled = false;
            btnCancel.Enabled = false;
          }
        }
      }
    }

    //Handler of chkBxConnectToRemoteStation event. Called by above chkBxConnectToRemoteStation_CheckedChanged().
    private void chkBxConnectToRemoteStationCheckedChanged()
    {
      // Enables both buttons unconditionally, without the comparison the other handlers perform.
      btnApply.Enabled = true;
      btnCancel.Enabled = true;
    }

    //Handler of nUpDwnPCNumber event. Called by above nUpDwnPCNumber_OnValueChange().
    private void nUpDwnPCNumberValueChanged()
    {
      if (slmpOrigConfig != null && slmpNewConfig != null)
      {
        try
        {
          // The Station ID control feeds RemoteStationID.
          slmpNewConfig.RemoteStationID = (long)((int)nUpDRemoteStationID.Value);
        }
        catch (Exception exc)
        {
          ErrMsgDisplay("Error", exc.Message);
          nUpDRemoteStationID.Value = (decimal)slmpNewConfig.RemoteStationID;
        }
        finally
        {
          //Determining state of Apply button
          if (CompareConfigSettings(slmpNewConfig, slmpOrigConfig) == false)
          {
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
          }
          else
          {
            btnApply.Enabled = false;
            btnCancel.Enabled = false;
          }
        }
      }
    }

    //Handler of cBxDestinationModule event. Called by above cBxDestinationModule_SelectedIndexChanged().
    private void cBxDestinationModuleSelectedIndexChanged()
    {
      if (slmpOrigConfig != null && slmpNewConfig != null)
      {
        try
        {
          // Index i picks the i-th destination module constant; for example index 5 gives
          // Cpu1_0x3e0.
          slmpNewConfig.RemoteStationDestModule = (CogSlmpRemoteStationDestModuleConstants)mapRemoteStationIdFromCombobox[cBxDestinationModule.SelectedIndex];
        }
        catch (Exception exc)
        {
          ErrMsgDisplay("Error", exc.Message);
        }
        finally
        {
          //Determining state of Apply button
          if (CompareConfigSettings(slmpNewConfig, slmpOrigConfig) == false)
          {
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
          }
          else
          {
            btnApply.Enabled = false;
            btnCancel.Enabled = false;
          }
        }
      }
    }

    //Handler of btnApply event. Called by BtnApply_Click().
    private void btnApplyClick()
    {
      // An empty or invalid address has already been reported by ValidateIPAddressValue; the text
      // is reset to the applied address and nothing is sent.
      if(ValidateIPAddressValue(txtBxIpAdd.Text) == false)
      {
        txtBxIpAdd.Text = slmpOrigConfig.TargetAddress.ToString();
        return;
      }
      try
      {
        // The working copy is rebuilt from the controls rather than reused, so Apply sends what is
        // shown, including the grid's current mapping collection.
        slmpNewConfig = ReadGUIConfigurations();
        mSlmpProtocol.SetSlmpConfig(slmpNewConfig);
        // Only after SetSlmpConfig returns does the sent configuration become the baseline; if it
        // throws, slmpOrigConfig keeps the old values and the buttons stay enabled.
        slmpOrigConfig = new CogNdmSlmpConfig(slmpNewConfig);
        //Set state of the Apply button.
        btnApply.Enabled = false;
        btnCancel.Enabled = false;
      }
      catch (System.InvalidOperationException exc)
      {
        ErrMsgDisplay("Error", exc.Message);
      }
      catch (Exception exc)
      {
        ErrMsgDisplay("Error", exc.Message);
      }
    }

    //Handler of btnCancel event. Called by BtnCancel_Click().
    private void btnCancelClick()
    {
      try
      {
        // With no original there is nothing to restore, and the buttons are left as they are.
        if (slmpOrigConfig != null)
        {
          //Cancel function is equavalent to reloading of system settings.
          slmpNewConfig = new CogNdmSlmpConfig(slmpOrigConfig);

          //Display original settings to the GUI
          DisplaySettingsToGUI(slmpNewConfig);
          ////Set state of the Apply button.
          btnApply.Enabled = false;
          // Disabled after the display because the change handlers raised while filling the
          // controls may have enabled them.
          btnCancel.Enabled = false;
        }
      }
      catch (System.InvalidOperationException exc)
      {
        ErrMsgDisplay("Error", exc.Message);
      }
      catch (Exception exc)
      {
        ErrMsgDisplay("Error", exc.Message);
      }
    }

    //Validate the ip address string
    private bool ValidateIPAddressValue(string ipAdd)
    {
      // Returns true only for non-empty text that IPAddressHelper accepts; a failure shows an
      // error box before returning false, so callers need not report it.
      bool retVal = false;

      if(!string.IsNullOrEmpty(ipAdd) && IPAddressHelper.IsValidIPAddress(ipAdd))
      {
        retVal = true;
      }
      else
      {
        ErrMsgDisplay("Error IPAddress Format", "The IPAddress entered contains invalid characters or is missing.");
      }
      return retVal;
    }

    //Validate the if ip address changed or not.
    private bool ValidateIPAddressChange(string ipAddNew, string ipAddOld)
    {
      bool retVal = false;

      if (ipAddNew.Equals(ipAddOld) == false)
      {
        retVal = true;
      }
      return retVal;
    }

    //Method determines either two configuration setting are different from each other.
    private bool CompareConfigSettings(CogNdmSlmpConfig config1, CogNdmSlmpConfig config2)
    {
      // True means the configurations match; a null on either side counts as a difference, so the
      // callers would enable Apply.
      bool retVal = true;
      if (config1 == null || config2 == null)
      {
        retVal = false;
      }
      else if (config1.MessageFormat != config2.MessageFormat ||
              config1.Timeout != config2.Timeout ||
              config1.PollRate != config2.PollRate ||
              config1.RemoteStationDestModule != config2.RemoteStationDestModule ||
              config1.RemoteStationDestStationID != config2.RemoteStationDestStationID ||
              config1.RemoteStationID != config2.RemoteStationID ||
              config1.RemoteStationNetworkID != config2.RemoteStationNetworkID ||
              config1.TargetPort != config2.TargetPort ||
              ValidateIPAddressChange(config1.TargetAddress.ToString(), config2.TargetAddress.ToString()) != false)
      {
        // Addresses are compared through their string forms; any differing scalar field settles
        // the result before the mappings are examined.
        retVal = false;
      }
      else
      {
        //Comparing NDM mapping.
        CogNdmSlmpBlockMappingCollection mapCol1 = config1.NdmSignalBlockMapping;
        CogNdmSlmpBlockMappingCollection mapCol2 = config2.NdmSignalBlockMapping;

        // Equal counts are checked first; the one-way search below then compares each entry of the
        // first collection with one in the second.
        if (mapCol1.Count != mapCol2.Count)
        {
          retVal = false;
        }
        else
        {
          foreach (CogNdmSlmpBlockMapping map in mapCol1)
          {
            // Entries are matched by NdmSignalBlock, taking the first match in the second
            // collection. Example: both hold one InputBlock1 row on InputDeviceD with offsets 0
            // and 10; the row is found, the offset test fails and the result is false.
            CogNdmSlmpBlockMapping map2 = FindSlmpBlockMapping(config2, map.NdmSignalBlock);
            if (map2 != null)
            {
              if (map.SlmpDevice != map2.SlmpDevice
                  || map.SlmpDeviceOffset != map2.SlmpDeviceOffset
                  || map.SlmpDeviceSizeInBits != map2.SlmpDeviceSizeInBits
                  || map.NdmSignalBlock != map2.NdmSignalBlock)
              {
                // A differing field makes the result false but the loop keeps going; nothing later
                // sets it back to true.
                retVal = false;
              }
            }
            else
            {
              // A block absent from the second collection settles the result, so the loop stops
              // here.
              retVal = false;
              break;
            }
          }
        }
      }
      return retVal;
    }

    //Find SlmpBlockMapping from the Collection.
    private CogNdmSlmpBlockMapping FindSlmpBlockMapping(CogNdmSlmpConfig blockMapping, CogNdmSlmpSignalBlockConstants signalBlock)
    {
      // Linear search returning the first mapping whose NdmSignalBlock equals signalBlock, or null
      // when there is none or the configuration is null.
      if (blockMapping != null)
      {
        foreach (CogNdmSlmpBlockMapping mapping in blockMapping.NdmSignalBlockMapping)
        {
          if (mapping.NdmSignalBlock == signalBlock)
          {
            return mapping;
          }
        }
      }
      return null;
    }

    //Read the current GUI values and construct the CogNdmSlmpConfig for controller.
    private CogNdmSlmpConfig ReadGUIConfigurations()
    {
      // Built fresh from the controls, not from slmpNewConfig. IPAddress.Parse throws
      // FormatException on text it cannot parse, which btnApplyClick catches and reports.
      CogNdmSlmpConfig config = new CogNdmSlmpConfig();
      config.MessageFormat = (CogSlmpMessageFormatConstants)mapMsgFromCombobox[cBxControllerType.SelectedIndex];
      config.TargetAddress = IPAddress.Parse(txtBxIpAdd.Text.ToString());
      config.TargetPort = (int)nUpDwnHostPort.Value;
      // Timeout and PollRate take the decimal directly, without the int step the change handlers
      // use.
      config.Timeout = (double)nUpDwnTimeout.Value;
      config.PollRate = (double)nUpDwnPollInterval.Value;
      config.RemoteStationID = (long)nUpDRemoteStationID.Value;
      config.RemoteStationNetworkID = (long)nUpDwnNetworkID.Value;
      // The destination station control has no change handler, so its value reaches a
      // configuration only here.
      config.RemoteStationDestStationID = (long)nUpDownDestinationStation.Value;
      config.RemoteStationDestModule = (CogSlmpRemoteStationDestModuleConstants)mapRemoteStationIdFromCombobox[cBxDestinationModule.SelectedIndex];
      // The mappings are whatever collection the grid is bound to, which DisplaySettingsToGUI set
      // from the displayed configuration.
      config.NdmSignalBlockMapping = (CogNdmSlmpBlockMappingCollection)mygrid.Subject;
      return config;
    }

    //Display the given values to the GUI
    private void DisplaySettingsToGUI(CogNdmSlmpConfig config)
    {
      // Each assignment raises the matching change handler, which writes the value back into
      // slmpNewConfig; callers therefore set slmpNewConfig first and reset the buttons afterwards.
      // A message format or destination module missing from the maps gives null, and the int cast
      // throws.
      cBxControllerType.SelectedIndex = (int)mapMsgToComboBox[config.MessageFormat];
      txtBxIpAdd.Text = config.TargetAddress.ToString();
      // NumericUpDown throws ArgumentOutOfRangeException for a value outside its Minimum and
      // Maximum, so stored values must fit the ranges set in InitializeComponent.
      nUpDwnHostPort.Value = (decimal)config.TargetPort;
      nUpDwnTimeout.Value = (decimal)config.Timeout;
      nUpDwnPollInterval.Value = (decimal)config.PollRate;
      nUpDRemoteStationID.Value = (decimal)config.RemoteStationID;
      nUpDwnNetworkID.Value = (decimal)config.RemoteStationNetworkID;
      nUpDownDestinationStation.Value = (decimal)config.RemoteStationDestStationID;
      cBxDestinationModule.SelectedIndex = (int)mapRemoteStationIdToCombobox[config.RemoteStationDestModule];

      if (mygrid != null && config != null)
      {
        // The previous watcher is disposed before a new one is attached, so only the displayed
        // configuration raises mWatcher_Changed.
        if (mWatcher != null)
          mWatcher.Dispose();
        mWatcher = new CogMultiPropertyWatcher
        (
         "NdmSignalBlockMapping[].NdmSignalBlock",
         "NdmSignalBlockMapping[].SlmpDevice",
         "NdmSignalBlockMapping[].SlmpDeviceOffset",
         "NdmSignalBlockMapping[].SlmpDeviceSizeInBits");
        mWatcher.Changed += mWatcher_Changed;
        // Subject is set after the handler is attached, so every change to the observed
        // configuration reaches mWatcher_Changed.
        mWatcher.Subject = config;

        //Disable Grid while we change the subject.
        mygrid.DataGridView.Enabled = false;
        // The grid edits this collection directly, so row edits change the displayed
        // configuration's mappings, and the watcher reports them.
        mygrid.Subject = (ICogCollectionEvents)config.NdmSignalBlockMapping;
        mygrid.DataGridView.Enabled = true;
      }
    }

    /// <summary>
    /// Raised for any change to a watched mapping property; recomputes Apply and Cancel with the
    /// same comparison the control handlers use.
    /// </summary>
    void mWatcher_Changed(object sender, CogChangedEventArgs e)
    {
      if(this.InvokeRequired)
      {
        this.Invoke(new Action<object, CogChangedEventArgs>(mWatcher_Changed),
                    new object[] { sender, e });
        return;
      }
      // grid changed so change apply & cancel buttons as if a regular gui had changed.
      if (slmpNewConfig != null && slmpOrigConfig != null)
      {
        //Calculating Apply button
        if (CompareConfigSettings(slmpNewConfig, slmpOrigConfig) == true)
        {
          btnApply.Enabled = false;
          btnCancel.Enabled = false;
        }
        else
        {
          btnApply.Enabled = true;
          btnCancel.Enabled = true;
        }
      }
    }

    //Blocks modifications to all GUIs
    private void BlockUserAccessToModifications()
    {
      // Makes the edit inputs read-only and disables both buttons; InitialSetup unlocks the inputs
      // again once the protocol exists. The destination station control is not in this list and
      // keeps its ReadOnly state from InitializeComponent.
      if(this.InvokeRequired)
      {
        this.Invoke(new Action(() => 
                               {
                                 this.BlockUserAccessToModifications();
                               }));
        return;
      }
      //Setting initial state to the gui elements.
      //By this user cannot modify any gui. To enable gui for the usermake it true.
      txtBxIpAdd.ReadOnly = true;
      nUpDwnHostPort.ReadOnly = true;
      nUpDwnTimeout.ReadOnly = true;
      nUpDwnPollInterval.ReadOnly = true;
      nUpDRemoteStationID.ReadOnly = true;
      nUpDwnNetworkID.ReadOnly = true;
      cBxControllerType.Enabled = false;
      cBxDestinationModule.Enabled = false;
      btnApply.Enabled = false;
      btnCancel.Enabled = false;

    }

    protected override void Dispose(bool disposing)
    {
      // components owns the tooltip created with it in InitializeComponent; child controls are
      // released by base.Dispose.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.grpSettings = new System.Windows.Forms.GroupBox();
      this.nUpDwnPollInterval = new System.Windows.Forms.NumericUpDown();
      this.nUpDwnTimeout = new System.Windows.Forms.NumericUpDown();
      this.nUpDwnHostPort = new System.Windows.Forms.NumericUpDown();
      this.txtBxIpAdd = new System.Windows.Forms.TextBox();
      this.cBxControllerType = new System.Windows.Forms.ComboBox();
      this.lblPollInterval = new System.Windows.Forms.Label();
      this.lblTimeOut = new System.Windows.Forms.Label();
      this.lblHostPort = new System.Windows.Forms.Label();
      this.lblIPAddress = new System.Windows.Forms.Label();
      this.lblControllerType = new System.Windows.Forms.Label();
      this.grpRemoteStation = new System.Windows.Forms.GroupBox();
      this.nUpDownDestinationStation = new System.Windows.Forms.NumericUpDown();
      this.lblDestinationStation = new System.Windows.Forms.Label();
      this.nUpDRemoteStationID = new System.Windows.Forms.NumericUpDown();
      this.label2 = new System.Windows.Forms.Label();
      this.cBxDestinationModule = new System.Windows.Forms.ComboBox();
      this.nUpDwnNetworkID = new System.Windows.Forms.NumericUpDown();
      this.lblDestinationModule = new System.Windows.Forms.Label();
      this.lblNetworkNumber = new System.Windows.Forms.Label();
      this.btnApply = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.gpDeviceAddressing = new System.Windows.Forms.GroupBox();
      this.mygrid = new Cognex.VisionPro.Implementation.CogEditGrid();
      this.toolTipControls = new System.Windows.Forms.ToolTip(this.components);
      this.grpSettings.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nUpDwnPollInterval)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nUpDwnTimeout)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nUpDwnHostPort)).BeginInit();
      this.grpRemoteStation.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nUpDownDestinationStation)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nUpDRemoteStationID)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nUpDwnNetworkID)).BeginInit();
      this.gpDeviceAddressing.SuspendLayout();
      this.SuspendLayout();
      // 
      // grpSettings
      // 
      this.grpSettings.Controls.Add(this.nUpDwnPollInterval);
      this.grpSettings.Controls.Add(this.nUpDwnTimeout);
      this.grpSettings.Controls.Add(this.nUpDwnHostPort);
      this.grpSettings.Controls.Add(this.txtBxIpAdd);
      this.grpSettings.Controls.Add(this.cBxControllerType);
      this.grpSettings.Controls.Add(this.lblPollInterval);
      this.grpSettings.Controls.Add(this.lblTimeOut);
      this.grpSettings.Controls.Add(this.lblHostPort);
      this.grpSettings.Controls.Add(this.lblIPAddress);
      this.grpSettings.Controls.Add(this.lblControllerType);
      this.grpSettings.Location = new System.Drawing.Point(3, 3);
      this.grpSettings.Name = "grpSettings";
      this.grpSettings.Size = new System.Drawing.Size(404, 160);
      this.grpSettings.TabIndex = 0;
      this.grpSettings.TabStop = false;
      this.grpSettings.Text = "Settings";
      // 
      // nUpDwnPollInterval
      // 
      this.nUpDwnPollInterval.Location = new System.Drawing.Point(270, 125);
      this.nUpDwnPollInterval.Maximum = new decimal(new int[] {
            1001,
            0,
            0,
            0});
      this.nUpDwnPollInterval.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
      this.nUpDwnPollInterval.Name = "nUpDwnPollInterval";
      this.nUpDwnPollInterval.Size = new System.Drawing.Size(128, 20);
      this.nUpDwnPollInterval.TabIndex = 9;
      this.nUpDwnPollInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.nUpDwnPollInterval.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.nUpDwnPollInterval.ValueChanged += new System.EventHandler(this.nUpDwnPollInterval_ValueChanged);
      // 
      // nUpDwnTimeout
      // 
      this.nUpDwnTimeout.Location = new System.Drawing.Point(270, 98);
      this.nUpDwnTimeout.Maximum = new decimal(new int[] {
            1001,
            0,
            0,
            0});
      this.nUpDwnTimeout.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
      this.nUpDwnTimeout.Name = "nUpDwnTimeout";
      this.nUpDwnTimeout.Size = new System.Drawing.Size(128, 20);
      this.nUpDwnTimeout.TabIndex = 8;
      this.nUpDwnTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.nUpDwnTimeout.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.nUpDwnTimeout.ValueChanged += new System.EventHandler(this.nUpDwnTimeout_ValueChanged);
      // 
      // nUpDwnHostPort
      // 
      this.nUpDwnHostPort.Location = new System.Drawing.Point(270, 71);
      this.nUpDwnHostPort.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
      this.nUpDwnHostPort.Name = "nUpDwnHostPort";
      this.nUpDwnHostPort.Size = new System.Drawing.Size(128, 20);
      this.nUpDwnHostPort.TabIndex = 7;
      this.nUpDwnHostPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.nUpDwnHostPort.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.nUpDwnHostPort.ValueChanged += new System.EventHandler(this.nUpDwnHostPort_ValueChanged);
      // 
      // txtBxIpAdd
      // 
      this.txtBxIpAdd.Location = new System.Drawing.Point(270, 41);
      this.txtBxIpAdd.Name = "txtBxIpAdd";
      this.txtBxIpAdd.Size = new System.Drawing.Size(128, 20);
      this.txtBxIpAdd.TabIndex = 6;
      this.txtBxIpAdd.TextChanged += new System.EventHandler(this.txtBxIpAdd_TextChanged);
      // 
      // cBxControllerType
      // 
      this.cBxControllerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cBxControllerType.FormattingEnabled = true;
      this.cBxControllerType.Items.AddRange(new object[] {
            "FXSeries_1E",
            "QLSeries_3E"});
      this.cBxControllerType.Location = new System.Drawing.Point(162, 14);
      this.cBxControllerType.Name = "cBxControllerType";
      this.cBxControllerType.Size = new System.Drawing.Size(236, 21);
      this.cBxControllerType.TabIndex = 5;
      this.cBxControllerType.SelectedIndexChanged += new System.EventHandler(this.cBxControllerType_SelectedIndexChanged);
      // 
      // lblPollInterval
      // 
      this.lblPollInterval.AutoSize = true;
      this.lblPollInterval.Location = new System.Drawing.Point(7, 127);
      this.lblPollInterval.Name = "lblPollInterval";
      this.lblPollInterval.Size = new System.Drawing.Size(84, 13);
      this.lblPollInterval.TabIndex = 4;
      this.lblPollInterval.Text = "Poll Interval (ms)";
      // 
      // lblTimeOut
      // 
      this.lblTimeOut.AutoSize = true;
      this.lblTimeOut.Location = new System.Drawing.Point(7, 100);
      this.lblTimeOut.Name = "lblTimeOut";
      this.lblTimeOut.Size = new System.Drawing.Size(70, 13);
      this.lblTimeOut.TabIndex = 3;
      this.lblTimeOut.Text = "Timeout (ms):";
      // 
      // lblHostPort
      // 
      this.lblHostPort.AutoSize = true;
      this.lblHostPort.Location = new System.Drawing.Point(7, 73);
      this.lblHostPort.Name = "lblHostPort";
      this.lblHostPort.Size = new System.Drawing.Size(54, 13);
      this.lblHostPort.TabIndex = 2;
      this.lblHostPort.Text = "Host Port:";
      // 
      // lblIPAddress
      // 
      this.lblIPAddress.AutoSize = true;
      this.lblIPAddress.Location = new System.Drawing.Point(7, 44);
      this.lblIPAddress.Name = "lblIPAddress";
      this.lblIPAddress.Size = new System.Drawing.Size(82, 13);
      this.lblIPAddress.TabIndex = 1;
      this.lblIPAddress.Text = "Target Address:";
      // 
      // lblControllerType
      // 
      this.lblControllerType.AutoSize = true;
      this.lblControllerType.Location = new System.Drawing.Point(7, 20);
      this.lblControllerType.Name = "lblControllerType";
      this.lblControllerType.Size = new System.Drawing.Size(81, 13);
      this.lblControllerType.TabIndex = 0;
      this.lblControllerType.Text = "Controller Type:";
      // 
      // grpRemoteStation
      // 
      this.grpRemoteStation.Controls.Add(this.nUpDownDestinationStation);
      this.grpRemoteStation.Controls.Add(this.lblDestinationStation);
      this.grpRemoteStation.Controls.Add(this.nUpDRemoteStationID);
      this.grpRemoteStation.Controls.Add(this.label2);
      this.grpRemoteStation.Controls.Add(this.cBxDestinationModule);
      this.grpRemoteStation.Controls.Add(this.nUpDwnNetworkID);
      this.grpRemoteStation.Controls.Add(this.lblDestinationModule);
      this.grpRemoteStation.Controls.Add(this.lblNetworkNumber);
      this.grpRemoteStation.Location = new System.Drawing.Point(3, 169);
      this.grpRemoteStation.Name = "grpRemoteStation";
      this.grpRemoteStation.Size = new System.Drawing.Size(404, 131);
      this.grpRemoteStation.TabIndex = 1;
      this.grpRemoteStation.TabStop = false;
      this.grpRemoteStation.Text = "Remote Station";
      // 
      // nUpDownDestinationStation
      // 
      this.nUpDownDestinationStation.Location = new System.Drawing.Point(270, 71);
      this.nUpDownDestinationStation.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.nUpDownDestinationStation.Name = "nUpDownDestinationStation";
      this.nUpDownDestinationStation.ReadOnly = true;
      this.nUpDownDestinationStation.Size = new System.Drawing.Size(128, 20);
      this.nUpDownDestinationStation.TabIndex = 12;
      this.nUpDownDestinationStation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // lblDestinationStation
      // 
      this.lblDestinationStation.AutoSize = true;
      this.lblDestinationStation.Location = new System.Drawing.Point(7, 73);
      this.lblDestinationStation.Name = "lblDestinationStation";
      this.lblDestinationStation.Size = new System.Drawing.Size(99, 13);
      this.lblDestinationStation.TabIndex = 11;
      this.lblDestinationStation.Text = "Destination Station:";
      // 
      // nUpDRemoteStationID
      // 
      this.nUpDRemoteStationID.Location = new System.Drawing.Point(270, 19);
      this.nUpDRemoteStationID.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
      this.nUpDRemoteStationID.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
      this.nUpDRemoteStationID.Name = "nUpDRemoteStationID";
      this.nUpDRemoteStationID.Size = new System.Drawing.Size(128, 20);
      this.nUpDRemoteStationID.TabIndex = 10;
      this.nUpDRemoteStationID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.nUpDRemoteStationID.ValueChanged += new System.EventHandler(this.nUpDwnPCNumber_ValueChanged);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(7, 21);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(57, 13);
      this.label2.TabIndex = 9;
      this.label2.Text = "Station ID:";
      // 
      // cBxDestinationModule
      // 
      this.cBxDestinationModule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cBxDestinationModule.FormattingEnabled = true;
      this.cBxDestinationModule.Items.AddRange(new object[] {
            "LocalStation_0x3ff",
            "ConttrolSystemCPU_0x3d0",
            "StandbySystemCPU_0x3d1",
            "SystemACPU_0x3d2",
            "SystemBCPU_0x3d3",
            "Cpu1_0x3e0",
            "Cpu2_0x3e1",
            "Cpu3_0x3e2",
            "Cpu4_0x3e3"});
      this.cBxDestinationModule.Location = new System.Drawing.Point(162, 97);
      this.cBxDestinationModule.Name = "cBxDestinationModule";
      this.cBxDestinationModule.Size = new System.Drawing.Size(236, 21);
      this.cBxDestinationModule.TabIndex = 8;
      this.cBxDestinationModule.SelectedIndexChanged += new System.EventHandler(this.cBxDestinationModule_SelectedIndexChanged);
      // 
      // nUpDwnNetworkID
      // 
      this.nUpDwnNetworkID.Location = new System.Drawing.Point(270, 45);
      this.nUpDwnNetworkID.Maximum = new decimal(new int[] {
            240,
            0,
            0,
            0});
      this.nUpDwnNetworkID.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
      this.nUpDwnNetworkID.Name = "nUpDwnNetworkID";
      this.nUpDwnNetworkID.Size = new System.Drawing.Size(128, 20);
      this.nUpDwnNetworkID.TabIndex = 5;
      this.nUpDwnNetworkID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.nUpDwnNetworkID.ValueChanged += new System.EventHandler(this.nUpDwnNetworkNumber_ValueChanged);
      // 
      // lblDestinationModule
      // 
      this.lblDestinationModule.AutoSize = true;
      this.lblDestinationModule.Location = new System.Drawing.Point(7, 100);
      this.lblDestinationModule.Name = "lblDestinationModule";
      this.lblDestinationModule.Size = new System.Drawing.Size(98, 13);
      this.lblDestinationModule.TabIndex = 3;
      this.lblDestinationModule.Text = "Destination Module";
      // 
      // lblNetworkNumber
      // 
      this.lblNetworkNumber.AutoSize = true;
      this.lblNetworkNumber.Location = new System.Drawing.Point(7, 47);
      this.lblNetworkNumber.Name = "lblNetworkNumber";
      this.lblNetworkNumber.Size = new System.Drawing.Size(64, 13);
      this.lblNetworkNumber.TabIndex = 1;
      this.lblNetworkNumber.Text = "Network ID:";
      // 
      // btnApply
      // 
      this.btnApply.Enabled = false;
      this.btnApply.Location = new System.Drawing.Point(103, 520);
      this.btnApply.Name = "btnApply";
      this.btnApply.Size = new System.Drawing.Size(75, 23);
      this.btnApply.TabIndex = 3;
      this.btnApply.Text = "Apply";
      this.btnApply.UseVisualStyleBackColor = true;
      this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Enabled = false;
      this.btnCancel.Location = new System.Drawing.Point(241, 520);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 4;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // gpDeviceAddressing
      // 
      this.gpDeviceAddressing.Controls.Add(this.mygrid);
      this.gpDeviceAddressing.Location = new System.Drawing.Point(3, 306);
      this.gpDeviceAddressing.Name = "gpDeviceAddressing";
      this.gpDeviceAddressing.Size = new System.Drawing.Size(404, 208);
      this.gpDeviceAddressing.TabIndex = 5;
      this.gpDeviceAddressing.TabStop = false;
      this.gpDeviceAddressing.Text = "Device Addressing";
      // 
      // mygrid
      // 
      this.mygrid.AdditionMenu = null;
      this.mygrid.AllowDrop = true;
      this.mygrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mygrid.ForceDisableAdd = false;
      this.mygrid.ForceDisableDown = false;
      this.mygrid.ForceDisableRemove = false;
      this.mygrid.ForceDisableToolStrip = false;
      this.mygrid.ForceDisableUp = false;
      this.mygrid.ForeColor = System.Drawing.SystemColors.WindowText;
      this.mygrid.ItemWrapper = null;
      this.mygrid.Location = new System.Drawing.Point(3, 16);
      this.mygrid.Name = "mygrid";
      this.mygrid.SingleThreadedMode = true;
      this.mygrid.Size = new System.Drawing.Size(398, 189);
      this.mygrid.TabIndex = 5;
      this.mygrid.ToolStripVisible = true;
      // 
      // CogSlmpConfigurator
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gpDeviceAddressing);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnApply);
      this.Controls.Add(this.grpRemoteStation);
      this.Controls.Add(this.grpSettings);
      this.Name = "CogSlmpConfigurator";
      this.Size = new System.Drawing.Size(411, 546);
      this.grpSettings.ResumeLayout(false);
      this.grpSettings.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nUpDwnPollInterval)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nUpDwnTimeout)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nUpDwnHostPort)).EndInit();
      this.grpRemoteStation.ResumeLayout(false);
      this.grpRemoteStation.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.nUpDownDestinationStation)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nUpDRemoteStationID)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nUpDwnNetworkID)).EndInit();
      this.gpDeviceAddressing.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
