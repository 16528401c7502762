using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Threading;
using System.Windows.Forms;
using Cognex.Telvaren.Core;
using Cognex.CogNamer.Client;
using Cognex.Explorer.Framework;
using Cognex.Explorer.InSight;
using Cognex.Explorer;
using Cognex.Explorer.Resources;
using Cognex.InSight;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.ExplorerPlugin;
using Cognex.InSight.Job;
using Cognex.InSight.Net;
using Cognex.InSight.Remoting;
using Cognex.InSight.Sensor;
using Cognex.Launcher.Sdk;
using Microsoft.Win32;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.RadTaskDialog;
using Telerik.WinControls.UI.TabbedForm;

using FileDialog = Cognex.InSight.Controls.FileDialog;


namespace Cognex.Explorer
{
  public partial class ExplorerForm : Dialog, ISolmetorExplorer
  {
  #region Drag and Drop Event handlers
  /// <summary>
  /// Shared by the drag handlers. With drop false it only computes the cursor effect. With drop
  /// true it also runs the paste. The effect is Copy only when the data holds files, a tree item
  /// lies under the point, and that item's file node accepts the data; otherwise it is None.
  /// </summary>
  private DragDropEffects HandleDragDrop(DragEventArgs e, bool drop)
  {
    DragDropEffects effects = DragDropEffects.None;
    SolmetorFileDataObject fileData = new SolmetorFileDataObject(e.Data);
    if (fileData.HasFiles)
    {
      NetworkGridNode node = ctrlNetworkTree.GetItemAt(new Point(e.X, e.Y));
      if (node != null)
      {
        IFileNode targetNode = ToFileNode(node);
        if (targetNode != null && targetNode.CanPaste(fileData))
        {
          effects = DragDropEffects.Copy;
          if (drop)
          {
            DeviceNode targetDevice = targetNode as DeviceNode;
            string sourceDeviceId = fileData.GetData(DeviceNode.SOURCE_DEVICE_ID) as string;
            string sourceDeviceName = fileData.GetData(DeviceNode.SOURCE_DEVICE_NAME) as string;
            // Dropping files back onto the same device they were dragged from is skipped. The
            // paste still runs for non-device targets, and for data without a source device ID.
            if (targetDevice == null || sourceDeviceId == null || !targetDevice.Sensor.SensorID.Equals(sourceDeviceId))
            {
              PasteThread thread = new PasteThread((ISolmetorExplorerFirmware)mController, targetNode, null, fileData, sourceDeviceName);
              using (ProgressDialog progressDlg = new ProgressDialog(thread))
              {
                OpenExplorerBasedDialog(this, progressDlg, false);
              }
              ctrlFileView.RefreshFileList();
            }
          }
        }
        // The file node is disposed on every call when it is disposable, including the repeated
        // DragOver calls, and whether or not a paste ran. Nothing uses targetNode after this.
        IDisposable d1 = targetNode as IDisposable;
        if (d1 != null)
        {
          d1.Dispose();
        }
      }
    }
    return effects;
  }

  private void ctrlNetworkTree_DragEnter(object sender, DragEventArgs e)
  {
    Trace.WriteLineIf(mSwitch.TraceInfo, "Explorer Tree - DragEnter");
    e.Effect = HandleDragDrop(e, false);
  }

  private void ctrlNetworkTree_DragLeave(object sender, EventArgs e)
  {
    Trace.WriteLineIf(mSwitch.TraceInfo, "Explorer Tree - DragLeave");
  }

  private void ctrlNetworkTree_DragOver(object sender, DragEventArgs e)
  {
    Trace.WriteLineIf(mSwitch.TraceInfo, "Explorer Tree - DragOver");
    e.Effect = HandleDragDrop(e, false);
  }

  #endregion  // Drag and Drop Event handlers

  #region Event Handlers

  private void mnuShowView_Click(object sender, EventArgs e)
  {
    ViewFormMenuItem viewFormMenu = sender as ViewFormMenuItem;
    if (viewFormMenu != null && ContextMenuSensor != null)
    {
      ShowView(ContextMenuSensor, viewFormMenu.ViewName, null, null);
    }
  }
  #endregion        // Event Handlers


  #region Explorer events

  /// <summary>
  /// Update the IsConnected property for the sensor nodes.
  /// </summary>
  /// <param name="oldSensorID"></param>
  /// <param name="newSensorID"></param>
  /// <param name="connected"></param>
  public void UpdateNetworkTree(string oldSensorID, string newSensorID, bool connected)
  {
    // Equal IDs, both null included, only have their connected state set.
    // Otherwise the old ID is marked disconnected before the new one is set.
    if (string.Equals(oldSensorID, newSensorID))
    {
      ctrlNetworkTree.SetIsConnected(newSensorID, connected);
      return;
    }
    ctrlNetworkTree.SetIsConnected(oldSensorID, false);
    ctrlNetworkTree.SetIsConnected(newSensorID, connected);
  }

  private void ExplorerForm_KeyDown(object sender, KeyEventArgs e)
  {
    switch (e.KeyCode)
    {
      case Keys.F5:
        Trace.WriteLineIf(mSwitch.TraceVerbose, "Explorer - F5");
        break;   
    }
  }
  #endregion          // Explorer Events

  #region Explorer Menu Methods

  internal void AddContextMenuSensorMenu(bool authenticated)
  {
    if (ContextMenuSensor != null)
    {
      AddViewsToMenu(ContextMenuSensor, contextMnuInSight.Items, authenticated, mnuShowView_Click, true);
    }

  }

  #endregion

  #region Explorer Menu Management routines
  /// <summary>
  /// Add all views that are supported by the sensor to the menu.
  /// Disable all the menu items if we are in anything but sensor logon.
  /// </summary>
  /// <param name="sensor"></param>
  /// <param name="items"></param>
  /// <param name="enabled"></param>
  /// <param name="menuClickHandler"></param>
  private void AddViewsToMenu(ISolmetorDevice sensor, RadItemOwnerCollection items, bool enabled,
    System.EventHandler menuClickHandler, bool addHeader = false)
  {
    try
    {
      ResetMenu(items);
      // The menu is reset before these checks. A null sensor or a hidden tree therefore leaves it
      // empty rather than stale.
      if ((sensor == null) || !ctrlNetworkTree.Visible)
      {
        return;
      }

      ISolmetorDeviceViewInfo[] views = mViews.Where((v) => v.SupportsSensor(sensor)).OrderBy(v => v.SortOrder).ToArray();
      if (views.Length != 0)
      {
        // Items are inserted at a running index rather than appended. This puts the header, views
        // and extra entries, in that order, ahead of anything still in the collection.
        int nTempIndex = 0;

        if (addHeader)
        {
          items.Insert(nTempIndex++, new SensorHeaderMenuItem(sensor));
        }

        // Show views laid by "SortOrder".
        foreach(var view in views)
        {
          ViewFormMenuItem viewFormMenu = new ViewFormMenuItem(view);
          viewFormMenu.Click += menuClickHandler;
          viewFormMenu.Enabled = enabled;
          viewFormMenu.Normalize();
          items.Insert(nTempIndex++, viewFormMenu);
        }

        var solmetorSensor = sensor as SolmetorInSightSensor;
        // The `== true` treats a sensor that is not an InSightSensor (null after the cast) as
        // false. The emulator entry needs both the option and a local emulator.
        if (InSightOptions.Options.StartEmulator && solmetorSensor?.IsLocalEmulator() == true)
        {
          items.Insert(nTempIndex++, new SensorMenuSeparatorItem());
          items.Insert(nTempIndex++, new ChangeEmulatorModelMenuItem(this));
        }

        if (solmetorSensor?.SupportsHMIServer == true)
        {
          items.Insert(nTempIndex++, new SensorMenuSeparatorItem());
          items.Insert(nTempIndex++, new HmiViewMenuItem(this, solmetorSensor));
        }
      }
    }
    catch (Exception ex)
    {
      Trace.WriteLineIf(mSwitch.TraceError, ex.Message);
    }
  }

  /// <summary>
  /// Adds all MDI children views as choices in the window menu.
  /// </summary>
  private void AddMdiChildrenToMenu(RadMenuItem parent)
  {
    RadItemOwnerCollection items = parent.Items;
    // Iterates backwards so RemoveAt does not shift items not yet visited. Only window-list items
    // are removed, each cleaned up first; other menu items stay.
    for(int i = items.Count - 1; i > -1; --i)
    {
      MdiChildMenuItem mi = items[i] as MdiChildMenuItem;
      if (mi != null)
      {
        mi.Cleanup();
        items.RemoveAt(i);
      }
    }

    // Add View and MDI Children menu items, if any.
    foreach(Form mdiChild in MdiChildren)
    {
      MdiChildMenuItem mi = new MdiChildMenuItem(mdiChild, parent);
      // Checks the entry for the active child.
      if (ActiveMdiChild == mdiChild)
      {
        mi.IsChecked = true;
      }
      items.Add(mi);
    }
  }

  #endregion

  #region Misc Private Helpers
  private void ctrlFileView_NodeChanged(object sender, EventArgs e)
  {
    // Unhooked while the tree selection follows the file view, so selecting in the tree does not
    // feed back into the file view. The finally block reattaches the handler even if the loop
    // throws.
    ctrlNetworkTree.SelectionChanged -= ctrlNetworkTree_SelectionChanged;
    try
    {
      IFileNode fileNode = ctrlFileView.CurrentNode;
      bool selected = false;
      // Walks up the file hierarchy until the tree selects a device that matches a device or
      // device-file node. It stops at the root when nothing matches.
      while (!selected && fileNode != null)
      {
        DeviceNode deviceNode = fileNode as DeviceNode;
        if (deviceNode != null)
        {
          selected = ctrlNetworkTree.TrySelect(deviceNode.Sensor?.SensorID);
        }
        DeviceFileNode deviceFileNode = fileNode as DeviceFileNode;
        if (deviceFileNode != null)
        {
          selected = ctrlNetworkTree.TrySelect(deviceFileNode.Sensor?.SensorID);
        }
        fileNode = fileNode.FileParent;
      }
    }
    finally
    {
      ctrlNetworkTree.SelectionChanged += ctrlNetworkTree_SelectionChanged;
    }
  }

  private void ctrlFileView_MenusChanged(object sender, EventArgs e)
  {
    Trace.WriteLineIf(mSwitch.TraceInfo, "FileView Menus Changed");
    // The edit actions follow the file view only while a device control has focus. This keeps the
    // enabled states for other focused controls from being overwritten.
    if (IsDeviceControlFocused())
    {
      SolmetorAction.SetEnabled(EditCut, ctrlFileView.CutEnabled);
      SolmetorAction.SetEnabled(EditCopy, ctrlFileView.CopyEnabled);
      SolmetorAction.SetEnabled(EditPaste, ctrlFileView.PasteEnabled);
      SolmetorAction.SetEnabled(EditDelete, ctrlFileView.DeleteEnabled);
    }
  }

  private Control GetFocusedControl()
  {
    // GetFocus returns the focused window on this thread. FromHandle returns null for a window
    // that is not a WinForms control.
    IntPtr focus = GetFocus();
    if (focus == IntPtr.Zero)
    {
      return null;
    }

    return Control.FromHandle(focus);
  }

  private bool CurrentMdiChildHasFocus(Control focusedControl)
  {
    bool currentMdiChildHasFocus = false;
    // Only a ViewForm child counts. The focused control's parent chain is climbed to see if it
    // lies inside that child.
    if (CurrentMdiChild != null && CurrentMdiChild is ViewForm)
    {
      Control control = focusedControl;
      while (control != null)
      {
        if (control == CurrentMdiChild)
        {
          currentMdiChildHasFocus = true;
          break;
        }
        control = control.Parent;
      }
    }

    return currentMdiChildHasFocus;
  }
  /// <summary>
  /// Depth-first over the whole tree. There is no de-duplication, so a sensor that appears under
  /// several nodes adds its host once per node.
  /// </summary>
  private List<SolmetorHost> FindInSightHosts(NetworkTreeNodeCollection nodes)
  {
    List<SolmetorHost> hosts = new List<SolmetorHost>();
    foreach (NetworkTreeNode node in nodes)
    {
      if (node is NetworkTreeDeviceNode)
      {
        NetworkTreeDeviceNode nodeDevice = (NetworkTreeDeviceNode)node;
        if (nodeDevice.Sensor is SolmetorInSightSensor)
        {
          SolmetorInSightSensor sensor = (SolmetorInSightSensor)nodeDevice.Sensor;
          hosts.Add(sensor.Host);
        }
      }
      if (node.Nodes.Count > 0)
      {
        hosts.AddRange(FindInSightHosts(node.Nodes));
      }
    }
    return hosts;
  }

  /// <summary>
  /// Helper method for doing copy/cut/paste/delete operations.
  /// </summary>
  private void DoEditOperation(Action<TextBoxBase> textBoxOp, Action<FileViewControl> fileViewOp, Action<HelpAboutDialog> helpOp, Action<ViewForm> viewFormOp, int WMOp, bool includNetworkTree = false)
  {
    // Targets are tried in priority order: a focused text box, then the file view or tree, then
    // the About dialog, then the active view form. If none match, the message goes to whatever
    // native window has focus.
    ViewForm viewForm = CurrentMdiChild as ViewForm;
    Control focusedControl = GetFocusedControl();
    TextBoxBase textBoxBase = focusedControl as TextBoxBase;
    if (textBoxBase != null)
    {
      textBoxOp(textBoxBase);
    }
    else if (ctrlFileView.ContainsFocus && !ctrlFileView.IsEditing || includNetworkTree && ctrlNetworkTree.ContainsFocus)
    {
      fileViewOp(ctrlFileView);
    }
    else if (mAboutDlg != null && mAboutDlg.ContainsFocus && helpOp != null)
    {
      helpOp(mAboutDlg);
    }
    else if (viewForm != null && viewForm.CopyEnabled)
    {
      viewFormOp(viewForm);
    }
    else
    {
      // Fallback for focused windows that are not text boxes, such as native controls. WMOp is the
      // matching clipboard message, for example WM_COPY for copy.
      SendMessage(new HandleRef(this, GetFocus()), WMOp, IntPtr.Zero, IntPtr.Zero);
    }
  }
  #endregion

  #region SolmetorExplorer implementation - Explorer Actions

  #region About Explorer

  /// <summary>
  /// Returns the action that executes the About Dialog.
  /// </summary>
  public SolmetorAction AboutExplorer
  {
    get { return _AboutExplorer; }
  }

  /// <summary>
  /// Executes the About Dialog.
  /// </summary>
  private void DoAboutExplorer()
  {
    // mAboutDlg is set while the dialog is open so that DoEditOperation can route clipboard
    // operations to it. It is cleared once the dialog closes.
    HelpAboutDialog helpDialog = mAboutDlg = new HelpAboutDialog();
    try
    {
      IEnumerable<SolmetorHost> hosts = (ctrlNetworkTree.Devices.OfType<SolmetorInSightSensor>()).Select(d => d.Host);
      mAboutDlg.SetInSightSensors(hosts.ToArray());
      OpenExplorerBasedDialog(mAboutDlg, false);
    }
    finally
    {
      helpDialog?.Dispose();
    }
    mAboutDlg = null;
  }
  #endregion

  #region Arrange Icons

  /// <summary>
  /// Returns the action that executes the Arrange Icons method.
  /// </summary>
  public SolmetorAction ArrangeIcons
  {
    get { return _ArrangeIcons; }
  }

  /// <summary>
  /// Executes the Arrange Icons method.
  /// </summary>
  private void DoArrangeIcons()
  {
    LayoutMdi(MdiLayout.ArrangeIcons);
  }
  #endregion

  #region Backup

  /// <summary>
  /// Returns the action that executes the Backup method.
  /// </summary>
  public SolmetorAction Backup
  {
    get { return _Backup; }
  }

  /// <summary>
  /// Executes the Backup method.
  /// </summary>
  private void DoBackup()
  {
    ISolmetorDeviceEnumerator[] enumerators = (mEnumerators.OfType<ISolmetorDeviceEnumerator>()).ToArray();
    using (BackupDialog backupDlg = new BackupDialog(enumerators, this.Options.BackupDirectory, this.Options.BackupRestoreDirectoryList))
    {
      OpenExplorerBasedDialog(this, backupDlg, false);

      // Copy the recently used directories list
      mOptions.BackupRestoreDirectoryList.Clear();
      mOptions.BackupRestoreDirectoryList.AddRange(backupDlg.RecentlyUsedBackupDirectories);

      if (backupDlg.DialogResult == DialogResult.OK)
        BackupThread.BackupSensors(this, this, backupDlg.SelectedBackupDirectory, backupDlg.SelectedSensors);
    }
  }
  #endregion

  #region Backup Device

  /// <summary>
  /// Returns the action that executes the BackupSensor method.
  /// </summary>
  public SolmetorAction BackupSensor
  {
    get { return _BackupSensor; }
  }

  /// <summary>
  /// Executes the BackupSensor method.
  /// </summary>
  private void DoBackupSensor()
  {
    ISolmetorDevice sensor = this.ContextMenuSensor;
    if (sensor == null)
      return;

    // Backs up the context-menu sensor to the default backup directory, without showing a dialog.
    BackupThread.BackupSensors(this, this, mOptions.BackupDirectory, BackupRestoreItem.From(sensor).ToArray());
  }
  #endregion

  #region Backup Group

  /// <summary>
  /// Returns the action that executes the BackupGroup method.
  /// </summary>
  public SolmetorAction BackupGroup
  {
    get { return _BackupGroup; }
  }

  /// <summary>
  /// Executes the BackupGroup method.
  /// </summary>
  private void DoBackupGroup()
  {
    GroupDeviceEnumerator enumerator = mContextMenuEnumerator as GroupDeviceEnumerator;
    if (enumerator == null)
      return;

    BackupThread.BackupSensors(this, this, mOptions.BackupDirectory, BackupRestoreItem.From(enumerator.GetSensorList()));
  }
  #endregion

  #region Cascade

  /// <summary>
  /// Returns the action that cascades MDI child windows.
  /// </summary>
  public SolmetorAction Cascade
  {
    get { return _Cascade; }
  }

  /// <summary>
  /// Executes the Cascade method.
  /// </summary>
  private void DoCascade()
  {
    LayoutMdi(MdiLayout.Cascade);
  }
  #endregion

  #region ConnectionManager

  /// <summary>
  /// Returns the action that executes the connection manager.
  /// </summary>
  public SolmetorAction CCM
  {
    get { return _CCM; }
  }

  /// <summary>
  /// Executes the connection manager.
  /// </summary>
  private void DoCCM()
  {
    // The Global\ prefix makes the mutex visible across sessions, so only one Add Sensors dialog
    // can be open at a time. The constructor takes initial ownership when it creates the mutex;
    // the using block holds it for as long as the dialog is open.
    bool fCreatedMutex;
    // A global mutex prevents the AddSensorsDialog from being invoked from multiple locations.
    using (Mutex mutex = new Mutex(true, @"Global\Cognex.Explorer.AddSensorsDialog", out fCreatedMutex))
    {
      // Someone else already holds the dialog. The first process with this name is brought to the
      // front, if it has a main window. If it has none, the call just returns and no dialog opens.
      if (!fCreatedMutex)
      {
        Process[] processes = Process.GetProcessesByName("In-Sight Connection Manager");
        if (processes.Length != 0)
        {
          Process process = processes[0];
          IntPtr handle = process.MainWindowHandle;
          if (handle != IntPtr.Zero)
          {
            SetForegroundWindow(handle);
          }
        }
        return;
      }
      using (AddSensorsDialog dlg = new AddSensorsDialog(this))
      {
        OpenExplorerBasedDialog(this, dlg, false);
      }
    }
  }
  #endregion

  #region Clone To

  /// <summary>
  /// Returns the action that executes the CloneTo method.
  /// </summary>
  public SolmetorAction CloneTo
  {
    get { return _CloneTo; }
  }

  /// <summary>
  /// Executes the CloneTo method.
  /// </summary>
  private void DoCloneTo()
  {
    this.mController.DoCloneTo();
  }
  #endregion

  #region Create Report

  /// <summary>
  /// Returns the action that executes the CreateReport method.
  /// </summary>
  public SolmetorAction CreateReport
  {
    get { return _CreateReport; }
  }

  /// <summary>
  /// Executes the CreateReport method.
  /// </summary>
  private void DoCreateReport()
  {
    using (CreateReportDialog dlg = new CreateReportDialog(this.mEnumerators.ToArray()))
    {
      this.OpenExplorerBasedDialog(dlg, false);    // Modal dialog
      // Nothing happens on cancel or when no sensors are chosen.
      if ((dlg.DialogResult == DialogResult.OK) && (dlg.SelectedSensors.Length != 0))
      {
        using (FileDialog fileDlg = new FileDialog(null, null, /* HELP:CDSDIALOG_EXPLORERREPORT */ 256))
        {
          if (dlg.SelectedSensors.Length == 1)
          {
            // ':' is not allowed in Windows file names. A sensor named "a:b" is therefore
            // suggested as "a+b".
            fileDlg.SetFileName(dlg.SelectedSensors[0].Name.Replace(':', '+'));
          }
          fileDlg.Filter = Resources.Explorer.ExplorerForm_CreateReport_FileFilter;
          fileDlg.SaveFile(dlg.SelectedSensors.Length == 1 ? dlg.SelectedSensors[0].Name : Resources.Explorer.Sensors);
          // The report is created only when the dialog yields a file name.
          if (fileDlg.FileName != null)
          {
            CreateReportThread.CreateReport(this, this, fileDlg.FileName, dlg.SelectedSensors);
          }
        }
      }
    }
  }
  #endregion

  #region Create Device Report

  /// <summary>
  /// Returns the action that executes the CreateDeviceReport method.
  /// </summary>
  public SolmetorAction CreateReportSensor
  {
    get { return _CreateReportSensor; }
  }

  /// <summary>
  /// Executes the CreateDeviceReport method.
  /// </summary>
  private void DoCreateReportSensor()
  {
    ISolmetorDevice sensor = this.ContextMenuSensor;
    if (sensor != null)
    {
      using (FileDialog fileDlg = new FileDialog(null, null, /* HELP:CDSDIALOG_EXPLORERREPORT */ 256))
      {
        fileDlg.SetFileName(sensor.Name.Replace(':', '+'));
        fileDlg.Filter = Resources.Explorer.ExplorerForm_CreateReport_FileFilter;
        fileDlg.SaveFile(sensor.Name);
        if (fileDlg.FileName != null)
        {
          CreateReportThread.CreateReport(this, this, fileDlg.FileName, new ISolmetorDevice[] { sensor });
        }
      }
    }
  }
  #endregion

  #region Create Group Report

  /// <summary>
  /// Returns the action that executes the CreateGroupReport method.
  /// </summary>
  public SolmetorAction CreateReportGroup
  {
    get { return _CreateReportGroup; }
  }

  /// <summary>
  /// Executes the CreateGroupReport method.
  /// </summary>
  private void DoCreateReportGroup()
  {
    GroupDeviceEnumerator enumerator = mContextMenuEnumerator as GroupDeviceEnumerator;
    if (enumerator != null)
    {
      ISolmetorDevice[] sensors = enumerator.GetSensorList();
      // An empty group opens no save dialog.
      if (sensors.Length != 0)
      {
        using (FileDialog fileDlg = new FileDialog(null, null, /* HELP:CDSDIALOG_EXPLORERREPORT */ 256))
        {
          fileDlg.SetFileName(enumerator.GroupName.Replace(':', '+'));
          fileDlg.Filter = Resources.Explorer.ExplorerForm_CreateReport_FileFilter;
          fileDlg.SaveFile(Resources.Explorer.Sensors);
          if (fileDlg.FileName != null)
          {
            CreateReportThread.CreateReport(this, this, fileDlg.FileName, sensors);
          }
        }
      }
    }
  }
  #endregion

  #region EditCopy

  /// <summary>
  /// Returns the action that copies the selected text.
  /// </summary>
  public SolmetorAction EditCopy
  {
    get { return _EditCopy; }
  }

  /// <summary>
  /// Executes the Copy method using the specified form of copy.
  /// </summary>
  private void DoEditCopy()
  {
    this.DoEditOperation((t) => t.Copy(), (f) => f.Copy(), (h) => h.Copy(), (v) => v.Copy(), WM_COPY);
  }
  #endregion

  #region EditCut

  /// <summary>
  /// Returns the action that cuts the selected text.
  /// </summary>
  public SolmetorAction EditCut
  {
    get { return _EditCut; }
  }

  /// <summary>
  /// Executes the Cut method using the specified form of cut.
  /// </summary>
  private void DoEditCut()
  {
    this.DoEditOperation((t) => t.Cut(), (f) => f.Cut(), null, (v) => v.Cut(), WM_CUT);
  }
  #endregion

  #region EditDelete

  /// <summary>
  /// Returns the action that deletes selected items in the active window.
  /// </summary>
  public SolmetorAction EditDelete
  {
    get { return _EditDelete; }
  }

  /// <summary>
  /// Executes the Delete method.
  /// </summary>
  private void DoEditDelete()
  {
    this.DoEditOperation((t) => { }, (f) => f.Delete(), null, (v) => v.Delete(), WM_CLEAR);
  }
  #endregion

  #region Options

  /// <summary>
  /// Returns the action that executes the Options dialog.
  /// </summary>
  public SolmetorAction EditOptions
  {
    get { return _EditOptions; }
  }

  /// <summary>
  /// Executes the Options dialog.
  /// </summary>
  private void DoEditOptions()
  {
    // One options dialog is kept for the form's lifetime. OptionsControls is assigned only on
    // first creation, and later openings call Init instead.
    if (mOptionsDialog == null)
    {
      mOptionsDialog = new OptionsDialog();
      mOptionsDialog.OptionsControls = OptionsControls;
    }
    else
    {
      mOptionsDialog.Init();
    }
    OpenExplorerBasedDialog(this, mOptionsDialog, false);
  }
  #endregion

  #region EditPaste

  /// <summary>
  /// Returns the action that pastes items from the clipboard.
  /// </summary>
  public SolmetorAction EditPaste
  {
    get { return _EditPaste; }
  }

  /// <summary>
  /// Executes the Paste method.
  /// </summary>
  private void DoEditPaste()
  {
    this.DoEditOperation((t) => t.Paste(), (f) => f.Paste(), null, (v) => v.Paste(), WM_PASTE, true);
  }
  #endregion

  #region Explorer Help

  /// <summary>
  /// Returns the action that executes the Explorer Help method.
  /// </summary>
  public SolmetorAction ExplorerHelp
  {
    get { return _ExplorerHelp; }
  }

  /// <summary>
  /// Shows the table of contents of the Explorer help.
  /// </summary>
  private void DoExplorerHelp()
  {
    Form f = new Form();
    f.CreateControl();
    // Help.ShowHelp needs a parent control. A new form with its handle created serves as that
    // parent.
    Help.ShowHelp(f, Path.Combine(Application.StartupPath, Resources.Explorer.HelpFile), HelpNavigator.TableOfContents);
  }
  #endregion

  #region Host Table

  /// <summary>
  /// Returns the action that executes the HostTable dialog.
  /// </summary>
  public SolmetorAction HostTable
  {
    get { return _HostTable; }
  }

  /// <summary>
  /// Executes the HostTable dialog.
  /// </summary>
  private void DoHostTable()
  {
    using (HostTableDialog dlg = new HostTableDialog())
    {
      // The dialog edits a clone, so cancelling leaves the options untouched. The clone is stored
      // only on OK.
      SolmetorHostTableCollection newCln = (SolmetorHostTableCollection)this.mOptions.HostTable.Clone();
      dlg.HostTableCollection = newCln;
      dlg.MaxEntries = 1024;
      dlg.UpdatePermissions(ISEConnectedUser, true);
      OpenExplorerBasedDialog(dlg, false);
      if (dlg.DialogResult == DialogResult.OK)
      {
        this.mOptions.HostTable = newCln;
      }
    }
  }
  #endregion

  #region LogOn

  /// <summary>
  /// Returns the action that executes the LogOn method.
  /// </summary>
  public SolmetorAction LogOn
  {
    get { return _LogOn; }
  }

  /// <summary>
  /// Executes the LogOn method.
  /// </summary>
  private void DoLogOn()
  {
    // ISE logon is used only in FENVAVEL mode with no views open; in every other case sensor logon is
    // used.
    if (mController.UserManager.IsExplorerFenvavelMode && this.MdiChildren.Length == 0)
    {
      mController.PerformISELogOn(null);
    }
    else
    {
      mController.PerformSensorLogOn(null);
    }
  }
  #endregion

  #region LockExplorer

  /// <summary>
  /// Returns the action that executes the LockExplorer method.
  /// </summary>
  public SolmetorAction LockExplorer
  {
    get { return _LockExplorer; }
  }

  /// <summary>
  /// Executes the LockExplorer method.
  /// </summary>
  private void DoLockExplorer()
  {
    this.mController.PerformLockExplorer();
  }
  #endregion

  #region Change Password

  /// <summary>
  /// Returns the action that executes the ChangePassword method.
  /// </summary>
  public SolmetorAction ChangePassword
  {
    get { return _ChangePassword; }
  }

  /// <summary>
  /// Executes the ChangePassword method.
  /// </summary>
  private void DoChangePassword()
  {
    this.PerformChangePassword();
  }
  #endregion

  #region Online Support

  /// <summary>
  /// Returns the action that shows the In-Sight web site.
  /// </summary>
  public SolmetorAction OnlineSupport
  {
    get { return _OnlineSupport; }
  }

  /// <summary>
  /// Shows the In-Sight web site.
  /// </summary>
  private void DoOnlineSupport()
  {
    string address = Resources.Explorer.ExplorerForm_InSightSupportURL;
    // This install type uses a different support address.
    if (InSightOptions.IsMelvirixInstall())
    {
      address = "http://www.partner-sensors.example/fa/products/snsr/sensor/index.html";
    }

    Process.Start(address);
  }
  #endregion

  #region RefreshExplorer

  /// <summary>
  /// Returns the action that executes the RefreshExplorer method.
  /// </summary>
  public SolmetorAction RefreshExplorer
  {
    get { return _RefreshExplorer; }
  }

  /// <summary>
  /// Executes the RefreshExplorer method.
  /// </summary>
  private void DoRefreshExplorer()
  {
    // Only the focused file view is refreshed; in every other case the whole tree is rebuilt.
    if (ctrlFileView.ContainsFocus)
    {
      ctrlFileView.RefreshFileList();
    }
    else
    {
      RefreshTree();
    }
  }
  #endregion

  #region Release Notes

  /// <summary>
  /// Returns the action that executes the Release Notes.
  /// </summary>
  public SolmetorAction ReleaseNotes
  {
    get { return _ReleaseNotes; }
  }

  /// <summary>
  /// Executes the View Release Notes.
  /// </summary>
  private void DoReleaseNotes()
  {
    String noteFile = Path.Combine(Application.StartupPath,
                                   DocumentationDir,
                                   RelNoteDir,
                                   Resources.Explorer.ExplorerForm_RelNotesFile);
    // Process.Start opens the notes with the associated program. A missing file or missing
    // association is only traced.
    try
    {
      Process.Start(noteFile);
    }
    catch (Exception ex)
    {
      Trace.WriteLineIf(mSwitch.TraceError, ex.Message);
    }
  }
  #endregion

  #region RemoteSubnets

  /// <summary>
  /// Returns the action that executes the RemoteSubnets dialog.
  /// </summary>
  public SolmetorAction RemoteSubnets
  {
    get { return _RemoteSubnets; }
  }

  /// <summary>
  /// Executes the RemoteSubnets dialog.
  /// </summary>
  private void DoRemoteSubnets()
  {
    using (RemoteSubnetListDialog dlg = new RemoteSubnetListDialog())
    {
      // Edits go to a clone, so a cancelled dialog does not touch the options.
      SolmetorRemoteSubnetCollection copyCln = (SolmetorRemoteSubnetCollection)this.mOptions.RemoteSubnets.Clone();
      dlg.SubnetCollection = copyCln;
      OpenExplorerBasedDialog(dlg, false);
      if (dlg.DialogResult == DialogResult.OK)
      {
        // Copy our collection so we can send change notify events if it is modified.
        SolmetorRemoteSubnetCollection newCln = new SolmetorRemoteSubnetCollection(dlg.SubnetCollection);
        UpdateIPForwardEntryTable(mOptions.RemoteSubnets, newCln);
        mOptions.RemoteSubnets = newCln;
      }
    }
  }
  #endregion

  #region Compare Jobs

  /// <summary>
  /// Returns the action that executes the Compare Jobs Dialog.
  /// </summary>
  public SolmetorAction CompareJobs
  {
    get { return _CompareJobs; }
  }

  /// <summary>
  /// Executes the Compare Jobs Dialog.
  /// </summary>
  private void DoCompareJobs()
  {
    using (CompareJobsDialog dlgInstance = new CompareJobsDialog(this))
    {
      OpenExplorerBasedDialog(dlgInstance, false);
    }
  }
  #endregion

  #region Restore

  /// <summary>
  /// Returns the action that executes the Restore method.
  /// </summary>
  public SolmetorAction Restore
  {
    get { return _Restore; }
  }

  /// <summary>
  /// Executes the Restore method.
  /// </summary>
  private void DoRestore()
  {
    using (RestoreDialog restoreDlg = new RestoreDialog(this.mEnumerators.ToArray(), mOptions.BackupDirectory, mOptions.BackupRestoreDirectoryList))
    {
      OpenExplorerBasedDialog(this, restoreDlg, false);

      // Copy the recently used directories list
      mOptions.BackupRestoreDirectoryList.Clear();
      mOptions.BackupRestoreDirectoryList.AddRange(restoreDlg.RecentlyUsedBackupDirectories);

      if (restoreDlg.DialogResult == DialogResult.OK)
      {
        RestoreThread.RestoreSensors(this, this, restoreDlg.SelectedBackupDirectory, restoreDlg.SelectedSensors);
        // Refreshed after the restore so the file view shows the restored contents.
        ctrlFileView.RefreshFileList();
      }
    }
  }
  #endregion

  #region Restore Sensor

  /// <summary>
  /// Returns the action that executes the RestoreSensor method.
  /// </summary>
  public SolmetorAction RestoreSensor
  {
    get { return _RestoreSensor; }
  }

  /// <summary>
  /// Executes the RestoreSensor method.
  /// </summary>
  private void DoRestoreSensor()
  {
    ISolmetorDevice sensor = this.ContextMenuSensor;
    if (sensor != null)
    {
      // Restores from the default backup directory without asking, then refreshes the file view.
      RestoreThread.RestoreSensors(this, this, mOptions.BackupDirectory, BackupRestoreItem.From(sensor).ToArray());
      ctrlFileView.RefreshFileList();
    }
  }
  #endregion

  #region Restore From

  /// <summary>
  /// Returns the action that executes the RestoreFrom method.
  /// </summary>
  public SolmetorAction RestoreFrom
  {
    get { return _RestoreFrom; }
  }

  /// <summary>
  /// Executes the RestoreFrom method.
  /// </summary>
  private void DoRestoreFrom()
  {
    mController.DoRestoreFrom();
  }
  #endregion

  #region Restore Group

  /// <summary>
  /// Returns the action that executes the RestoreGroup method.
  /// </summary>
  public SolmetorAction RestoreGroup
  {
    get { return _RestoreGroup; }
  }

  /// <summary>
  /// Executes the RestoreGroup method.
  /// </summary>
  private void DoRestoreGroup()
  {
    GroupDeviceEnumerator enumerator = mContextMenuEnumerator as GroupDeviceEnumerator;
    if (enumerator != null)
    {
      ISolmetorDevice[] sensorList = enumerator.GetSensorList();
      RestoreThread.RestoreSensors(this, this, mOptions.BackupDirectory, BackupRestoreItem.From(sensorList));
    }
  }
  #endregion

  #region Add To Fenvavel

  /// <summary>
  /// Returns the action that adds a sensor or group to a FENVAVEL.
  /// </summary>
  public SolmetorAction AddToFenvavel
  {
    get { return _AddToFenvavel; }
  }

  /// <summary>
  /// Adds a sensor to a FENVAVEL.
  /// </summary>
  private void DoAddToFenvavel()
  {
    this.mController.DoAddToFenvavel();
  }
  #endregion

  #region Add To Cognex Network Server

  /// <summary>
  /// Returns the action that adds a sensor or group to a Cognex Network Server.
  /// </summary>
  public SolmetorAction AddToCognexNetworkServer
  {
    get { return _AddToCognexNetworkServer; }
  }

  /// <summary>
  /// Adds a sensor to a Cognex Network Server.
  /// </summary>
  private void DoAddToCognexNetworkServer()
  {
    this.mController.DoAddToCognexNetworkServer();
  }
  #endregion

  #endregion

  #region Explorer internal methods

  internal void CloseViewWhenAccessModeChanging(ISolmetorDevice device)
  {
    // Every MDI child is assumed to be a ViewForm, since the foreach casts each one and a child of
    // another type would throw. Children without a sensor are skipped.
    Form[] forms = this.MdiChildren ?? new Form[0];
    foreach (ViewForm form in forms)
    {
      if ((form == null) || (form.Sensor == null))
        continue;
      string deviceID = form.Sensor.SensorID;
      if(deviceID == device.SensorID)
      {
        // The view closes without asking to confirm. Only the first view for the device is closed.
        form.SkipClosingConfirmation = true;
        form.Close();
        return;
      }
    }
  }

  #endregion
  }
}
