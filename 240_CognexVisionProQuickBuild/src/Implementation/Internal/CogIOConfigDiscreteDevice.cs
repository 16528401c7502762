/*
 * Shows the discrete IO lines of one device as a seven-column list view, lets the user edit them,
 * and keeps the job manager's and each job's IO bindings in step with those edits. Rows are built
 * by filling the shared _fieldNames buffer through UpdateRow, which reads line status, owner,
 * bound field, pulse width, polarity and alias from the device and the bindings. AddRow or
 * RefreshRow then copies that buffer into a row. A mouse-down on a cell calls the matching Handle*
 * method, which records the row and column with SetActiveViewItem and embeds an editor; the
 * editor's commit handler reads ActiveListViewItem back, changes the device or the bindings,
 * closes the editor and refreshes rows. Device calls branch on IsGALSAREN between the CogIOMCB and
 * CogIOFrameGrabber APIs, and input monitoring is turned off with ChangeInputMonitorMode(false)
 * around binding changes and turned back on afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.ToolGroup;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;
using Cognex.VisionPro.QuickBuild.IO;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
  public class CogIOConfigDiscreteDevice : CogIOBaseControl
  {
    #region Public Subroutines

    /// <summary>
    /// Row icon indexes for strobe and trigger rows; SubjectChanged skips rows with these icons, so
    /// the activity indicator never replaces them.
    /// </summary>
    protected const int _strobeIcon = 11;
    protected const int _triggerIcon = 12;
    /// <summary>
    /// Column indexes of a row. AddRow adds sub-items and AddColumnHeaders adds headers in this
    /// same order, and _fieldNames is indexed by them, so all three must stay in step if a column
    /// is added or moved.
    /// </summary>
    protected const int LineNumberField = 0;
    protected const int UsageField = 1;
    protected const int OwnerNameField = 2;
    protected const int InputOrOutputField = 3;
    protected const int PulseWidthField = 4;
    protected const int PolarityField = 5;
    protected const int DescriptionField = 6;

    /// <summary>The row icon that tells a line's editor: a plain line (2), a strobe line, a trigger line.</summary>
    internal enum View { TextBox = 2, TriggerOptionComboBox = _strobeIcon, TriggerModeComboBox = _triggerIcon }

    /// <summary>The columns by the names the device pages use (the field indexes above).</summary>
    internal enum Column { Label = LineNumberField, Status = UsageField, OwnerElement = OwnerNameField, OwnerSubElement = InputOrOutputField, Pulsewidth = PulseWidthField, Polarity = PolarityField, Description = DescriptionField }

    /// <summary>
    /// Localized display strings. Row state is read back from displayed text by equality or
    /// StartsWith against these values, so the text in a cell is the state the handlers act on.
    /// </summary>
    protected readonly string _inputString;
    protected readonly string _outputString;
    protected readonly string _bidirectionString;
    protected readonly string _highToLowString;
    protected readonly string _lowToHighString;
    protected readonly string _applicationString;
    protected readonly string _dataReadyString;
    protected readonly string _acqCompleteString;
    protected readonly string _movePartString;
    protected readonly string _levelJobRunningString;
    protected readonly string _levelAppRunningString;
    protected readonly string _pulsedJobRunningString;
    protected readonly string _heartbeatString;
    protected readonly string _unUsedString;
    protected readonly string _activeHighString;
    protected readonly string _activeLowString;
    protected readonly string _titleString;
    /// <summary>
    /// Scratch buffer for one row, indexed by the field constants. InternalUpdateRow fills it and
    /// AddRow or RefreshRow copies it into a row, so a fill and its copy must not be interleaved
    /// with a fill for another line.
    /// </summary>
    protected string[] _fieldNames;
    /// <summary>
    /// Shared editors. A single instance of each is embedded in whichever cell is being edited.
    /// </summary>
    protected TextBox textBox1;
    protected ComboBox biDirectionComboBox;
    protected ComboBox inputCmdComboBox;
    protected ComboBox ownerComboBox;
    protected ComboBox fieldComboBox;
    protected ComboBox polarityComboBox;
    protected CheckedListBox ownerListBox;
    protected NumericUpDown pulseWidthNumericUpDown;
    /// <summary>
    /// Created in the constructor from the control font and disposed in Dispose; ChangeFont uses it
    /// for rows whose line is in use.
    /// </summary>
    private Font boldFont;
    private CogIOListView cogListView1;
    /// <summary>
    /// Chooses the CogIOMCB code paths over the CogIOFrameGrabber ones throughout; it stays false
    /// unless set through IsGALSAREN.
    /// </summary>
    private bool _galsarenBoard = false;
    /// <summary>
    /// Activity icons take image indexes from 15 up to 15 + 8 - 1 = 22; see
    /// GetVisualIndicatorImageIndex.
    /// </summary>
    private const int _baseVIImageIndex = 15;
    private const int _maxVIImageCount = 8;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Read by every device call that has separate CogIOMCB and CogIOFrameGrabber paths; it must
    /// match the type of Subject, or the casts that follow yield null.
    /// </summary>
    protected bool IsGALSAREN
    {
      get
      {
        return _galsarenBoard;
      }
      set
      {
        _galsarenBoard = value;
      }
    }

    public CogIOConfigDiscreteDevice()
    {
      // Must run first, because the list view and the designer editors that the following lines
      // use are created there.
      InitializeComponent();

      _inputString = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "Rk_inputString");
      _outputString = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "Rk_outputString");
      _bidirectionString = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "Rk_bidirectionString");
      _highToLowString = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "Rk_highToLowString");
      _lowToHighString = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "Rk_lowToHighString");
      _applicationString = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "Rk_applicationString");
      _dataReadyString = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "Rk_dataReadyString");
      _acqCompleteString = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "Rk_acqCompleteString");
      _movePartString = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "Rk_movePartString");
      _levelJobRunningString = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkOutputCommandListBoxLevelJobRunning");
      _levelAppRunningString = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkOutputLevelAppRunning");
      _pulsedJobRunningString = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkOutputCommandListBoxPulsedJobRunning");
      _heartbeatString = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkOutputCommandListBoxHeartbeat");
      _unUsedString = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "Rk_unUsedString");
      _activeHighString = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "Rk_activeHighString");
      _activeLowString = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "Rk_activeLowString");
      _titleString = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "Rk_titleString");
      // Seven entries, one per column index 0 to 6.
      _fieldNames = new string[7];

      // Row icon indexes (plain, strobe, trigger, activity) index into BaseImageList, and
      // AddColumnHeaders uses the same list's handle for its sort icons.
      cogListView1.SmallImageList = BaseImageList;

      AddColumnHeaders();

      pulseWidthNumericUpDown.KeyDown +=new System.Windows.Forms.KeyEventHandler (pulseWidthNumericUpDown_KeyDown);
      boldFont = new Font(this.Font, FontStyle.Bold);

      // The help text stays visible until a used, bold row appears; ChangeFont hides it then, and
      // ShowHelp recomputes it.
      msgLabel.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkHelpMsg");
      msgLabel.Visible = true;

      // These two combo boxes are built here, not in InitializeComponent, and are not added to
      // Controls; they are only attached to sub-items as cell editors.
      inputCmdComboBox = new ComboBox();
      inputCmdComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      inputCmdComboBox.SelectionChangeCommitted += new EventHandler (this.inputCmdComboBox_SelectionChangeCommitted);

      fieldComboBox = new ComboBox();
      fieldComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      fieldComboBox.SelectionChangeCommitted += new EventHandler (this.fieldComboBox_SelectionChangeCommitted);
      // An application-owned output line can carry only these two fields, and each is a single
      // slot on the job manager.
      fieldComboBox.Items.Add(_heartbeatString);
      fieldComboBox.Items.Add(_levelAppRunningString);

      // Escape closes the embedded editor without committing a selection.
      fieldComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(ComboBox_KeyDown);
      inputCmdComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(ComboBox_KeyDown);
      ownerComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(ComboBox_KeyDown);
      biDirectionComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(ComboBox_KeyDown);
    }

    /// <summary>
    /// Moves the heartbeat or the application-level running output to this row's line. Each is a
    /// single job-manager slot, so if another line holds it the user is asked first and that line
    /// is disabled. Any earlier field on this row is unbound, and the new line is bound and
    /// enabled. Heartbeat and level running then get cleared if they would share the line.
    /// </summary>
    void fieldComboBox_SelectionChangeCommitted(object sender, EventArgs e)
    {
      // A commit with no selection changes nothing.
      if (fieldComboBox.SelectedIndex < 0)
        return;

      // The row was recorded by HandleField through SetActiveViewItem before the editor opened.
      CogIOListViewItem item = ListView.ActiveListViewItem.ViewItem as CogIOListViewItem;
      // The editor is closed before any dialog, so an early return leaves no editor open.
      cogListView1.RemoveEmbeddedControl();

      CogIOOutputLineInfo previousIOHeartbeat = null;
      string selectedField = (string)fieldComboBox.SelectedItem;
      fieldComboBox.SelectedItem = "";
      // The previous holder of the chosen slot decides whether a move must be confirmed.
      bool heartbeatCommand = _heartbeatString == selectedField;
      if (heartbeatCommand)
        previousIOHeartbeat = JobManager.IOHeartbeat;
      else
        previousIOHeartbeat = JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo;

      if (previousIOHeartbeat != null)
      {
        string deviceNames = selectedField;
        string linkPropertyStr = previousIOHeartbeat.DeviceName;
        string linkPropertyCount = previousIOHeartbeat.DeviceIndex.ToString();
        int linkPropertyLine = previousIOHeartbeat.OutputLine;
        string currentPropertyStr = this.Subject.DeviceName + " - " + ((CogIODiscreteDevice)this.Subject).DeviceIndex.ToString();
        int currentPropertyCount = item.Line;

        // Cancel returns before anything is changed, so the bindings stay as they were.
        DialogResult dr = MessageBox.Show(this, String.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkCompareCommandStringMessge"), deviceNames, linkPropertyStr, linkPropertyCount, linkPropertyLine, currentPropertyStr, currentPropertyCount), CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "Rk_titleString"), MessageBoxButtons.OKCancel);
         if (dr == DialogResult.Cancel)
         {
           return;
         }
         if (heartbeatCommand)
         {
            JobManager.IOHeartbeat = null;
         }
         else
         {
           JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo = null;
         }
         // The old holder's line is disabled only after its slot has been cleared.
         EnableNonToolPropertyLine(previousIOHeartbeat, false);
      }
      else if (item.SubItems[InputOrOutputField].Text != string.Empty)
      {
        // The slot is free but this row already has a field: unbind it from its previous owner
        // first, so the line carries one binding at a time.
        CogJob job = FindJob(item.SubItems[OwnerNameField].Text);
        if (job == null)
        {
          // Owner is not a CogJob, but the field has text, so it must have
          // been selected from within the IO Explorer and therefore remove
          // the line from the JobManager.
          CogIOHelper.RemoveOutputLineFromJobManager(JobManager,
            Subject.DeviceName, 
            ((CogIODiscreteDevice)Subject).DeviceIndex, item.Line);
        }
        else
        {
          // FindOutputLinkID maps the displayed text back to a slot; heartbeat text maps to
          // NoChange, which RemoveNonToolPropertyLine leaves alone.
          RemoveLine(job, item, FindOutputLinkID(item.SubItems[InputOrOutputField].Text));
        }
      }

      item.SubItems[InputOrOutputField].Text = selectedField;
      // The new binding names this control's device and row line; it is enabled as an output
      // before it is stored.
      CogIOOutputLineInfo newIOHeartbeat = new CogIOOutputLineInfo(Subject.DeviceName, ((CogIODiscreteDevice)Subject).DeviceIndex, item.Line);
      EnableNonToolPropertyLine(newIOHeartbeat, true);

      Cursor.Current = Cursors.WaitCursor;
      if (heartbeatCommand)
      {
        // The heartbeat and the application-level running output must not share a line, so a level
        // slot that points at the same line is cleared.
        if (JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo != null &&
          CogIOHelper.CogIOOutputLineMatch(newIOHeartbeat,
          JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo.DeviceName,
          JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo.DeviceIndex, 
          JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo.OutputLine))
          {
            JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo = null;
          }
        // The heartbeat takes the pulse width already used by the other pulsed running lines. A
        // result of 0 or less, such as -1 when none exists, leaves the device's own width.
        int currentHeartbeatPulseWidth = FindCurrentHeartbeatPulseWidth();
        if (currentHeartbeatPulseWidth > 0)
        {
          SetPulseWidth(JobManager.IODeviceList.GetDiscreteDevice(newIOHeartbeat.DeviceName, newIOHeartbeat.DeviceIndex), newIOHeartbeat.OutputLine, currentHeartbeatPulseWidth);
        }

        JobManager.IOHeartbeat = newIOHeartbeat;
      }
      else
      {
        // The same no-sharing rule from the other side: a heartbeat on this line is dropped.
        if (JobManager.IOHeartbeat != null &&
          CogIOHelper.CogIOOutputLineMatch(newIOHeartbeat,
          JobManager.IOHeartbeat.DeviceName,
          JobManager.IOHeartbeat.DeviceIndex, 
          JobManager.IOHeartbeat.OutputLine))
        {
            JobManager.IOHeartbeat = null;
        }

        JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo = newIOHeartbeat;
      }

      // Every row is refreshed, because the row that lost the slot can be anywhere in the list.
      RefreshAllItems();
      Cursor.Current = Cursors.Default;
    }

    /// <summary>
    /// Application owners get four commands and job owners only RunOnce and RunContinuously. This
    /// matches AssignInputCommandToJob, which stores only those two on a job.
    /// </summary>
    private void FillInputCommands(bool application)
    {
      inputCmdComboBox.Items.Clear();
      if (application)
      {
        inputCmdComboBox.Items.Add(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOConfigDiscreteDeviceOnLine"));
        inputCmdComboBox.Items.Add(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOConfigDiscreteDeviceEStop"));
        inputCmdComboBox.Items.Add(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOConfigDiscreteDeviceRunOnce"));
        inputCmdComboBox.Items.Add(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOConfigDiscreteDeviceRunContinuously"));
      }
      else
      {
        inputCmdComboBox.Items.Add(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOConfigDiscreteDeviceRunOnce"));
        inputCmdComboBox.Items.Add(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOConfigDiscreteDeviceRunContinuously"));
      }
    }

    /// <summary>
    /// Closes any open cell editor when the control loses focus.
    /// </summary>
    public override void LostControlFocus()
    {
      cogListView1.RemoveEmbeddedControl();
    }

    /// <summary>
    /// Detaches from the jobs of the current manager. It must run before JobManager is replaced, or
    /// the old jobs keep calling CogJob_Changed.
    /// </summary>
    public override void JobManagerChanging()
    {
      if (JobManager != null)
      {
        for (int i = 0; i < JobManager.JobCount; i++)
        {
          JobManager.Job(i).Changed -= new Cognex.VisionPro.CogChangedEventHandler(CogJob_Changed);
        }
      }
    }

    /// <summary>
    /// Pairs with JobManagerChanging: each job of the new manager is subscribed once, then the
    /// owner list is rebuilt.
    /// </summary>
    public override void JobManagerChanged()
    {
      if (JobManager != null)
      {
        for (int i = 0; i < JobManager.JobCount; i++)
        {
          JobManager.Job(i).Changed += new Cognex.VisionPro.CogChangedEventHandler(CogJob_Changed);
        }
      }

      UpdateOwnerComboBox();
    }

    /// <summary>
    /// Refreshes the view after a job change. Only one StateFlags value is acted on, and calls from
    /// other threads are re-posted to the UI thread with BeginInvoke. Exceptions are swallowed, so
    /// a failed refresh does not escape the event source.
    /// </summary>
    private void CogJob_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs e)
    {
      if (e.StateFlags != 4L)
        return;

      try
      {
        if (this.InvokeRequired)
        {
          BeginInvoke(new CogChangedEventHandler(this.CogJob_Changed), new object[2] { sender, e });

          return;
        }

        UpdateView();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Finds the output row for the line and reports true when its polarity column shows the
    /// low-to-high or the active-high text.
    /// </summary>
    private bool Get8600PolarityValue(int line)
    {
      CogIOListViewItem item = null;

      for (int i = 0; i < cogListView1.Items.Count; ++i)
      {
        item = cogListView1.Items[i] as CogIOListViewItem;

        if (item.Line == line && item.Text == _outputString)
        {
          break;
        }
      }

      // Sub-item 5 is PolarityField.
      if (item.SubItems[5].Text == _lowToHighString || 
           item.SubItems[5].Text == _activeHighString)
      {
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Same test as Get8600PolarityValue, but on the first row with a matching line, whatever its
    /// direction.
    /// </summary>
    private bool GetPolarityValue(int line)
    {
      CogIOListViewItem item = null;

      for (int i = 0; i < cogListView1.Items.Count; ++i)
      {
        item = cogListView1.Items[i] as CogIOListViewItem;

        if (item.Line == line)
        {
          break;
        }
      }

      if (item.SubItems[5].Text == _lowToHighString ||
           item.SubItems[5].Text == _activeHighString)
      {
        return true;
      }
      else
      {
        return false;
      }
    }


    /// <summary>
    /// Drives output lines to false (off) on the current device. The device is opened first if
    /// needed; a failed open shows its message and stops. GALSAREN boards are handled per port,
    /// 8600 devices per independent output, other frame grabbers per output or output-only
    /// bidirectional line.
    /// </summary>
    public override void UpdatePolarity()
    {
      if (IsGALSAREN)
      {
        CogIOMCB galsarenDevice = Subject as CogIOMCB;
        if (!galsarenDevice.IsDeviceOpen)
        {
          try
          {
            galsarenDevice.Open();
          }
          catch (Exception ex)
          {
            CogQBMessages.CogQBShowOKMessage(ex.Message);
            return;
          }
        }
        // GALSAREN boards have four ports. A port is touched only when its whole direction is output.
        CogIOMCBPortNumberConstants[] ports = { CogIOMCBPortNumberConstants.kPort0, CogIOMCBPortNumberConstants.kPort1, CogIOMCBPortNumberConstants.kPort2, CogIOMCBPortNumberConstants.kPort3 };

        for (int i = 0; i < ports.Length; ++i)
        {
          if (galsarenDevice.GetPortDirection(ports[i]) == CogIOMCBPortDirectionConstants.kAllOutput)
          {
            // Ports 0,1 have 8 lines, ports 2,3 have 4 lines
            //
            int portLineCount = ((i > 1)?4:8);
            int startLine = ((i <= 1)? i * 8 : 16 + (i -2) * 4);
            for (int j = 0; j < portLineCount; ++j)
            {
              // Disabled lines are not written.
              if (galsarenDevice.GetLineEnabled(startLine + j))
              {
                galsarenDevice.SetValue(startLine + j, false);
              }
            }
          }
        }
      }
      else
      {
        CogIO8600 device = Subject as CogIO8600;
        if (device != null)
        {
          if (!device.IsDeviceOpen)
          {
            try
            {
              device.Open();
            }
            catch (CogAcqHardwareInUseException cahie)
            {
              CogQBMessages.CogQBShowOKMessage(cahie.Message);
              return;
            }
            catch (Exception ex)
            {
              CogQBMessages.CogQBShowOKMessage(ex.Message);
              return;
            }
          }

          int start = (device.IOConfig == CogIOFrameGrabberConfigType.OneInputFourteenOutput) ? 2 : 0;
          int end = device.GetOutputLineCount(false) + start;
          for (int line = start; line < end; ++line)
          {
            // Only independent outputs are written. A failed write on one line is ignored, so the
            // rest are still driven.
            if (device.GetLineStatus(line, false) == CogIOLineStatus.kIndependantOutput)
            {
              try
              {
                device.SetValue(line, false);
              }
              catch
              {
              }
            }
          }
        }
        else
        {
          CogIOFrameGrabber ffg = Subject as CogIOFrameGrabber;
          if (!ffg.IsDeviceOpen)
          {
            try
            {
              ffg.Open();
            }
            catch (CogAcqHardwareInUseException cahie)
            {
              CogQBMessages.CogQBShowOKMessage(cahie.Message);
              return;
            }
            catch (Exception ex)
            {
              CogQBMessages.CogQBShowOKMessage(ex.Message);
              return;
            }
          }

          int lineCount = ffg.GetBiDirectionalLineCount(true) + ffg.GetInputLineCount(true) + ffg.GetOutputLineCount(true) + ffg.GetStartingIOLine;
          for (int i = ffg.GetStartingIOLine; i < lineCount; ++i)
          {
            // Only lines that currently act as outputs are written.
            if (ffg.GetLineStatus(i) == CogIOLineStatus.kIndependantOutput || ffg.GetLineStatus(i) == CogIOLineStatus.kBiDirectional_OutputOnly)
            {
              ffg.SetValue(i, false);
            }
          }
        }
      }
    }


    /// <summary>
    /// Attaches or detaches the line-activity handler to follow the VisualIndicator flag; a Subject
    /// that is not a discrete device is ignored.
    /// </summary>
    protected override void OnVisualIndicator()
    {
      CogIODiscreteDevice device = Subject as CogIODiscreteDevice;
      if (device == null)
        return;

      if (VisualIndicator)
      {
        device.IOLineChanged += new CogIODiscreteDevice.CogIOLineStateChangeEventHandler(device_IOLineChanged);
      }
      else
      {
        device.IOLineChanged -= new CogIODiscreteDevice.CogIOLineStateChangeEventHandler(device_IOLineChanged);
      }
    }


    /// <summary>
    /// Detaches from the outgoing device before Subject changes, so that device no longer updates
    /// these rows.
    /// </summary>
    protected override void SubjectChanging()
    {
      CogIODiscreteDevice currentDevice = Subject as CogIODiscreteDevice;
      if (currentDevice != null)
      {
        currentDevice.IOLineChanged -= new CogIODiscreteDevice.CogIOLineStateChangeEventHandler(device_IOLineChanged);
      }
    }


    /// <summary>
    /// Shows the help label only when no row is bold, that is, when no line is in use.
    /// </summary>
    private void ShowHelp()
    {
      bool fShowHelp = true;
      for (int cnt = 0; cnt < ListView.Items.Count; cnt++)
      {
        if (ListView.Items[cnt].Font.Bold == true)
        {
          fShowHelp = false;
        }
      }

      msgLabel.Visible = fShowHelp;
    }

    /// <summary>
    /// Re-shows help if it was visible, then, with the visual indicator on, attaches to the new
    /// device and seeds each row's activity icon from its current activity count.
    /// </summary>
    protected override void SubjectChanged()
    {
      if (Subject != null)
      {
        if (msgLabel.Visible == true)
        {
          ShowHelp();
        }

        if (VisualIndicator)
        {
          CogIODiscreteDevice currentDevice = Subject as CogIODiscreteDevice;
          currentDevice.IOLineChanged +=new CogIODiscreteDevice.CogIOLineStateChangeEventHandler(device_IOLineChanged);

          for (int index = 0; index < ListView.Items.Count; ++index)
          {
            // Strobe and trigger rows keep their icons.
            if ((ListView.Items[index].ImageIndex != _strobeIcon) && (ListView.Items[index].ImageIndex != _triggerIcon))
            {
              if (currentDevice is CogIO8600)
              {
                if (((CogIOListViewItem)ListView.Items[index]).LineType == CogIOListViewItem.DiscreteIOLineType.OutputOnly)
                {
                  int line = index / 2;
                  if (((CogIO8600)currentDevice).IOConfig == CogIOFrameGrabberConfigType.OneInputFourteenOutput)
                    line += 2;
                  // A zero activity count keeps icon 2, the plain-line icon (View.TextBox).
                  ListView.Items[index].ImageIndex = (currentDevice.GetCurrentActivityCount(line) > 0) ? GetVisualIndicatorImageIndex(currentDevice.GetCurrentActivityCount(line)) : 2;
                }
              }
              else
              {
                // 8500Le rows are offset by the device's starting IO line; on other devices the
                // row index is the line.
                int line = (currentDevice is CogIO8500Le) ? index + ((CogIO8500Le)currentDevice).GetStartingIOLine : index;
                ListView.Items[index].ImageIndex = (currentDevice.GetCurrentActivityCount(line) > 0) ? GetVisualIndicatorImageIndex(currentDevice.GetCurrentActivityCount(line)) : 2;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Cycles activity counts through the eight activity icons. Example: count 10 gives 15 + (10 %
    /// 8) = 17; count 8 wraps to 15.
    /// </summary>
    internal int GetVisualIndicatorImageIndex(int IndexValue)
    {
      return _baseVIImageIndex + (IndexValue % _maxVIImageCount);
    }

    /// <summary>
    /// Delegate used to re-post device_IOLineChanged to the UI thread.
    /// </summary>
    private delegate void DeviceIOLineChanged(object sender, CogIOLineStateChangedArg e);
    /// <summary>
    /// Updates one row's activity icon when the device reports a line change, called back on the UI
    /// thread when needed. The row index is the inverse of the mapping in SubjectChanged.
    /// </summary>
    private void device_IOLineChanged(object sender, CogIOLineStateChangedArg e)
    {
      if (this.InvokeRequired)
      {
        CogIOConfigDiscreteDevice.DeviceIOLineChanged delegateMethod = device_IOLineChanged;
        BeginInvoke(delegateMethod, new object[2] { sender, e });

        return;
      }

      // Events from any device other than the current Subject are ignored.
      if (sender.Equals(Subject))
      {
        CogIODiscreteDevice currentDevice = sender as CogIODiscreteDevice;
        if (currentDevice is CogIO8600)
        {
          int index = e.Line;
          if (((CogIO8600)currentDevice).IOConfig == CogIOFrameGrabberConfigType.OneInputFourteenOutput)
          {
            if (index < 2)
              return;
            index -= 2;
          }
          index = index * 2 + 1;
          ListView.Items[index].ImageIndex = GetVisualIndicatorImageIndex(currentDevice.GetCurrentActivityCount(e.Line));
        }
        else
        {
          CogIO8500Le currentPIOLe = currentDevice as CogIO8500Le;
          if (currentPIOLe == null)
          {
            ListView.Items[e.Line].ImageIndex = GetVisualIndicatorImageIndex(currentDevice.GetCurrentActivityCount(e.Line));
          }
          else
          {
            // 8500Le rows start at the device's starting IO line, so it is subtracted.
            ListView.Items[e.Line - currentPIOLe.GetStartingIOLine].ImageIndex = GetVisualIndicatorImageIndex(currentDevice.GetCurrentActivityCount(e.Line));
          }
        }
      }
    }

    /// <summary>
    /// Stops listening to the removed job and redraws, since rows it owned must lose their owner
    /// text.
    /// </summary>
    protected override void OnJobRemoved(CogJob job)
    {
      job.Changed -= new Cognex.VisionPro.CogChangedEventHandler(CogJob_Changed);
      UpdateView();
    }

    /// <summary>
    /// New jobs are watched so that their changes refresh the view.
    /// </summary>
    protected override void OnJobAdded(CogJob job)
    {
      job.Changed += new Cognex.VisionPro.CogChangedEventHandler(CogJob_Changed);
    }

    protected override void OnlineOrRunningChanged()
    {
      base.OnlineOrRunningChanged();
    }

    /// <summary>
    /// Rebuilds the owner choices: the application text first, then each job name. With no manager
    /// or no jobs both lists are left as they were. A job named like the application text is
    /// skipped with a warning, so the owner text stays unambiguous.
    /// </summary>
    protected void UpdateOwnerComboBox()
    {
      if (JobManager == null) return;
      if (JobManager.JobCount == 0) return;

      ownerListBox.Items.Clear();

      ownerComboBox.Items.Clear();
      ownerComboBox.Items.Add(_applicationString);
      for (int index = 0; index < JobManager.JobCount; index++)
      {
        CogJob job = JobManager.Job(index);

        if (job.Name == _applicationString)
        {
          CogQBMessages.CogShowOKMessage(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkJobNameConflict"), _applicationString), _titleString);
          continue;
        }

        ownerComboBox.Items.Add(job.Name);
        ownerListBox.Items.Add(job.Name);
      }
    }

    /// <summary>
    /// Returns the first job whose name matches exactly, or null when none does or there is no
    /// manager.
    /// </summary>
    protected CogJob FindJob(string jobName)
    {
      if (JobManager == null) return null;
      if (JobManager.JobCount == 0) return null;

      for (int index = 0; index < JobManager.JobCount; index++)
      {
        if (JobManager.Job(index).Name == jobName)
        {
          return JobManager.Job(index);
        }
      }
      return null;
    }
    
    /// <summary>
    /// True for any status that carries a direction; the unused statuses return false.
    /// </summary>
    protected bool IsLineEnabled(CogIOLineStatus status)
    {
      return (status == CogIOLineStatus.kIndependantInput) ||
             (status == CogIOLineStatus.kIndependantOutput) ||
             (status == CogIOLineStatus.kBiDirectional_InputOnly) ||
             (status == CogIOLineStatus.kBiDirectional_OutputOnly);
    }

    /// <summary>
    /// Prefix match: any text that starts with one of the pulsed field names counts as a pulse
    /// field. Null or empty text is never a pulse.
    /// </summary>
    protected bool IsPulseName(string name)
    {
      if (name == null || name == string.Empty)
      {
        return false;
      }
      if (name.StartsWith(_acqCompleteString) ||
        name.StartsWith(_movePartString) ||
        name.StartsWith(_dataReadyString) ||
        name.StartsWith(_heartbeatString) ||
        name.StartsWith(_pulsedJobRunningString))
        return true;

      return false;
    }

    /// <summary>
    /// Finds the field bound to an output line, first match wins: heartbeat, then application-level
    /// running, then for each job in order its DataReady, AcqComplete, MovePart, PulsedJobRunning
    /// and LevelJobRunning slots, then its tool-property elements. Each slot match also writes the
    /// owner into _fieldNames; empty text means unbound.
    /// </summary>
    protected string GetOutputFieldString(int line)
    {
      if (JobManager.IOHeartbeat != null &&
           Subject.DeviceName == JobManager.IOHeartbeat.DeviceName &&
           (Subject as CogIODiscreteDevice).DeviceIndex == JobManager.IOHeartbeat.DeviceIndex &&
           line == JobManager.IOHeartbeat.OutputLine)
      {
        _fieldNames[OwnerNameField] = _applicationString;
        return _heartbeatString;
      }
      else if (JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo != null &&
                Subject.DeviceName == JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo.DeviceName &&
                (Subject as CogIODiscreteDevice).DeviceIndex == JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo.DeviceIndex &&
                line == JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo.OutputLine)
      {
        _fieldNames[OwnerNameField] = _applicationString;
        return _levelAppRunningString;
      }

      if (JobManager.JobCount == 0)
      {
        return "";
      }

      // The job loop runs only when neither application slot matched, so application ownership
      // takes precedence over any job.
      CogIODiscreteDevice device = Subject as CogIODiscreteDevice;
      for (int count = 0; count < JobManager.JobCount; count++)
      {
        CogJob job = JobManager.Job(count);
        CogIODiscreteInfoList infoList = job.IOInfoList.DiscreteInfoList;

        if (CogIOHelper.CogIOOutputLineMatch(infoList.OutputLineInfoList.DataReadyInfo, device.DeviceName, device.DeviceIndex, line))
        {
          _fieldNames[OwnerNameField] = job.Name;
          return _dataReadyString;
        }
        else if (CogIOHelper.CogIOOutputLineMatch(infoList.OutputLineInfoList.AcqCompleteInfo, device.DeviceName, device.DeviceIndex, line))
        {
          _fieldNames[OwnerNameField] = job.Name;
          return _acqCompleteString;
        }
        else if (CogIOHelper.CogIOOutputLineMatch(infoList.OutputLineInfoList.MovePartInfo, device.DeviceName, device.DeviceIndex, line))
        {
          _fieldNames[OwnerNameField] = job.Name;
          return _movePartString;
        }
        else if (CogIOHelper.CogIOOutputLineMatch(infoList.OutputLineInfoList.PulsedJobRunningInfo, device.DeviceName, device.DeviceIndex, line))
        {
          _fieldNames[OwnerNameField] = job.Name;
          return _pulsedJobRunningString;
        }
        else if (CogIOHelper.CogIOOutputLineMatch(infoList.OutputLineInfoList.LevelJobRunningInfo, device.DeviceName, device.DeviceIndex, line))
        {
          _fieldNames[OwnerNameField] = job.Name;
          return _levelJobRunningString;
        }
        else
        {
          // A tool-property match returns the raw property without setting the owner, which
          // InternalUpdateRow has already set through GetOwnerFieldName.
          foreach (CogIODiscreteInfo discreteInfo in infoList)
          {
            if (discreteInfo.DeviceName == device.DeviceName &&
                 discreteInfo.DeviceIndex == device.DeviceIndex)
            {
              foreach (CogIODiscreteElement discreteElement in discreteInfo.DiscreteElementList)
              {
                if (discreteElement.Line == line)
                {
                  return discreteElement.Property;
                }
              }
              // Only the first info entry for this device is searched in each job.
              break;
            }
          }
        }
      }

      return "";
    }

    /// <summary>
    /// Fills the pulse-width and polarity cells. Width shows only on enabled pulse fields, and the
    /// input flag picks the side of a frame-grabber line. Pulse fields label polarity as edges,
    /// level fields as active levels; a LowToHigh device value shows as the high-to-low or
    /// active-low text, which sit at index 0 in FillPolarityComboBox, the index that
    /// PolarityComboBox_SelectionChangeCommitted writes back as LowToHigh.
    /// </summary>
    protected void FillPulseWidthPolarity(int line, bool showPulseWidth, bool input, bool enabled)
    {
      if (showPulseWidth)
      {
        if (IsGALSAREN)
        {
          _fieldNames[PulseWidthField] = ((enabled && showPulseWidth) ? (Subject as CogIOMCB).GetLinePulseWidth(line).ToString() : "");
        }
        else
        {
          _fieldNames[PulseWidthField] = ((enabled && showPulseWidth) ? (Subject as CogIOFrameGrabber).GetLinePulseWidth(line, input).ToString() : "");
        }  
      }
      else
        _fieldNames[PulseWidthField] = "";

      if (showPulseWidth)
      {
        if (IsGALSAREN)
        {
          _fieldNames[PolarityField] = enabled ? ((Subject as CogIOMCB).GetLinePolarity(line) == CogIOLinePolarity.LowToHigh ? _highToLowString : _lowToHighString) : "";
        }
        else
        {
         _fieldNames[PolarityField] = enabled ? ((Subject as CogIOFrameGrabber).GetLinePolarity(line, input) == CogIOLinePolarity.LowToHigh ? _highToLowString : _lowToHighString) : "";
        }
      }
      else
      {
        if (IsGALSAREN)
        {
          _fieldNames[PolarityField] = enabled ? ((Subject as CogIOMCB).GetLinePolarity(line) == CogIOLinePolarity.LowToHigh ? _activeLowString : _activeHighString) : "";
        }
        else
          _fieldNames[PolarityField] = enabled ? ((Subject as CogIOFrameGrabber).GetLinePolarity(line, input) == CogIOLinePolarity.LowToHigh ? _activeLowString : _activeHighString) : "";
      }
    }

    /// <summary>
    /// Appends a row built from _fieldNames, so the caller must have filled the buffer for this
    /// line through UpdateRow first. Sub-items are added in column order 1 to 6, each with its
    /// editor.
    /// </summary>
    internal void AddRow(int iconIndex, bool bidirection, int line, CogIOListViewItem.DiscreteIOLineType lineType)
    {
      CogIOListViewItem item = new CogIOListViewItem(_fieldNames[LineNumberField], iconIndex, line, lineType, null);
      item.UseItemStyleForSubItems = false;

      item.SubItems.Add(new CogIOListViewSubItem(item, _fieldNames[UsageField], biDirectionComboBox));
      item.SubItems.Add(new CogIOListViewSubItem(item, _fieldNames[OwnerNameField], ownerComboBox));
      // The field editor is the two-item field combo only for application-owned outputs; any other
      // row gets the input-command combo, and HandleField sets the editor it needs when the cell
      // is clicked.
      item.SubItems.Add(new CogIOListViewSubItem(item, _fieldNames[InputOrOutputField], 
        (_fieldNames[UsageField] == _outputString && 
        _fieldNames[OwnerNameField] == _applicationString) ? fieldComboBox : inputCmdComboBox));

      item.SubItems.Add(new CogIOListViewSubItem(item, _fieldNames[PulseWidthField], pulseWidthNumericUpDown));
      item.SubItems.Add(new CogIOListViewSubItem(item, _fieldNames[PolarityField], polarityComboBox));
      item.SubItems.Add(new CogIOListViewSubItem(item, _fieldNames[DescriptionField], textBox1));
      // Rows whose usage is not the unused text are bold.
      ChangeFont(_fieldNames[UsageField] != _unUsedString, item);

      ListView.Items.Add(item);
    }

    /// <summary>
    /// Bold marks a used line and hides the help label. Column 0 always gets a steel-blue
    /// background so the line label stands out from the editable cells.
    /// </summary>
    internal void ChangeFont(bool bold, ListViewItem item)
    {
      if (bold == true)
      {
        msgLabel.Visible = false;
      }

      for (int i = 1; i < item.SubItems.Count; i++)
        item.SubItems[i].Font = bold ? boldFont : this.Font;

      item.SubItems[LineNumberField].BackColor = Color.LightSteelBlue;
      item.SubItems[LineNumberField].Font = bold ? boldFont : this.Font;
    }

    /// <summary>
    /// Re-reads one line into _fieldNames and copies columns 1 to 6 into the row; the line label in
    /// column 0 is kept. The input flag comes from the label text, which matters only for 8600
    /// devices.
    /// </summary>
    internal void RefreshRow(CogIOListViewItem item)
    {
      UpdateRow(item.Line, IsInputLine(item));
      for (int i = 0; i < _fieldNames.Length; i++)
        if (i > 0)
        {
          item.SubItems[i].Text = _fieldNames[i];
        }
      ChangeFont(!item.SubItems[UsageField].Text.StartsWith(_unUsedString), item);
    }

    /// <summary>
    /// Refreshes every row, for changes that can move a binding between rows.
    /// </summary>
    protected void RefreshAllItems()
    {
      for (int index = 0; index < cogListView1.Items.Count; index++)
        RefreshRow(cogListView1.Items[index] as CogIOListViewItem);
    }

    /// <summary>
    /// A null info is ignored. The device is looked up by the info's name and index, so it can be a
    /// different device than Subject.
    /// </summary>
    private void EnableNonToolPropertyLine(CogIOOutputLineInfo info, bool enabled)
    {
      if (info != null)
        EnableOutputLine(JobManager.IODeviceList.GetDiscreteDevice(info.DeviceName, info.DeviceIndex), info.OutputLine, enabled);
    }


    /// <summary>
    /// The false argument selects the output side of the line.
    /// </summary>
    private void EnableOutputLine(CogIODiscreteDevice device, int line, bool enabled)
    {
      CogIOHelper.EnableLine(device, false, line, enabled);
    }

    /// <summary>
    /// Input-side counterpart of EnableNonToolPropertyLine; null is ignored.
    /// </summary>
    private void EnableInputLine(CogIOInputLineInfo info, bool enabled)
    {
      if (info != null)
        CogIOHelper.EnableLine(JobManager.IODeviceList.GetDiscreteDevice(info.DeviceName, info.DeviceIndex), true/*input*/, info.InputLine, enabled);
    }

    /// <summary>
    /// Clears the job's output slot named by id and disables the line it held. ToolProperty and
    /// NoChange match no case and change nothing, and an already empty slot disables nothing.
    /// </summary>
    private void RemoveNonToolPropertyLine(CogJob job, CogIODiscreteOutputLink.OutputLinkID id)
    {
      CogIOOutputLineInfo info = null;
      switch (id)
      {
        case CogIODiscreteOutputLink.OutputLinkID.AcqComplete:
        if (job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo != null)
        {
          info = job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo;
          job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo = null;
        }
        break;
        case CogIODiscreteOutputLink.OutputLinkID.DataReady:
        if (job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo != null)
        {
          info = job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo;
          job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo = null;
        }
        break;
        case CogIODiscreteOutputLink.OutputLinkID.MovePart:
        if (job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo != null)
        {
          info = job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo;
          job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo = null;
        }
        break;
        case CogIODiscreteOutputLink.OutputLinkID.PulsedJobRunning:
        if (job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo != null)
        {
          info = job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo;
          job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo = null;
        }
        break;
        case CogIODiscreteOutputLink.OutputLinkID.LevelJobRunning:
        if (job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo != null)
        {
          info = job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo;
          job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo = null;
        }
        break;
      }

      if (info != null)
      {
        EnableNonToolPropertyLine(info, false);
      }
    }

    /// <summary>
    /// Dispatches on the kind of binding: tool properties live in the element lists, the rest in
    /// single slots.
    /// </summary>
    private void RemoveLine(CogJob job, CogIOListViewItem item, CogIODiscreteOutputLink.OutputLinkID id)
    {
      if (id == CogIODiscreteOutputLink.OutputLinkID.ToolProperty)
        RemoveToolPropertyLine(job, item, id);
      else
        RemoveNonToolPropertyLine(job, id);
    }

    /// <summary>
    /// Removes the previous binding, identified by oldProperty; the new property is not removed
    /// here.
    /// </summary>
    private void RemoveLine(CogJob job, CogIOListViewItem item, CogIODiscreteOutputLink.OutputLinkID newProperty, CogIODiscreteOutputLink.OutputLinkID oldProperty)
    {
      if (oldProperty == CogIODiscreteOutputLink.OutputLinkID.ToolProperty)
        RemoveToolPropertyLine(job, item, oldProperty);
      else
        RemoveNonToolPropertyLine(job, (oldProperty != CogIODiscreteOutputLink.OutputLinkID.ToolProperty) ? oldProperty : newProperty);
    }

    /// <summary>
    /// Deletes this row's element from the job's entry for the device; an entry left with no
    /// elements is removed from the job. Nothing happens when the row has no element.
    /// </summary>
    private void RemoveToolPropertyLine(CogJob job, CogIOListViewItem item, CogIODiscreteOutputLink.OutputLinkID property)
    {
      CogIODiscreteElement discreteElement = GetElement(job, item);

      if (discreteElement != null)
      {
        string name;
        int index;
        if (IsGALSAREN)
        {
          CogIOMCB device = Subject as CogIOMCB;
          name = device.DeviceName;
          index = device.DeviceIndex;
        }
        else
        {
          CogIOFrameGrabber fg = Subject as CogIOFrameGrabber;
          name = fg.DeviceName;
          index = fg.DeviceIndex;
        }

        CogIODiscreteInfo discreteInfo = job.IOInfoList.DiscreteInfoList.GetCogIODiscreteInfo(name, index);
        discreteInfo.DiscreteElementList.Remove(discreteElement);
        if (discreteInfo.DiscreteElementList.Count == 0)
        {
          job.IOInfoList.DiscreteInfoList.Remove(discreteInfo);
        }

        // If the tool property is used by another IO line,
        // don't remove it from the real-time queue.  Otherwise,
        // remove it.
        //
        if (CogIOHelper.PropertyUsedCount(job, discreteElement.Property) == 0)
        {
          CogIOHelper.RemoveRealTimeQueueLink(job, discreteElement.Property, _titleString);
        }
      }
    }

    /// <summary>
    /// Fills _fieldNames for line i from its status and returns the row type. Independent input and
    /// output statuses fill the label, usage, width, polarity and description and return early;
    /// every other status is treated as bidirectional.
    /// </summary>
    private CogIOListViewItem.DiscreteIOLineType InternalUpdateRow(CogIOLineStatus status, int i)
    {
      string tmpField = "";
      // update field.
      if (IsLineEnabled(status))
      {
        if (IsInputLine(status))
        {
          // Input lines get their owner and command from GetInputOwnerFieldNames in one pass.
          _fieldNames[OwnerNameField] = GetInputOwnerFieldNames(i, out tmpField);
          _fieldNames[InputOrOutputField] = tmpField;
        }
        else
        {
          // The owner is read first, because GetOutputFieldString may then overwrite it with the
          // application text for heartbeat or application-level lines.
          _fieldNames[OwnerNameField] = GetOwnerFieldName(i);
          tmpField = GetOutputFieldString(i);
          // Pulse names and the level-running text are shown as they are; anything else is a
          // tool-property path and is shortened for display.
          _fieldNames[InputOrOutputField] = IsPulseName(tmpField) ? tmpField : 
            (tmpField == _levelJobRunningString ? _levelJobRunningString : CogIOHelper.FilterToolPropertyPath(tmpField));
        }
      }
      else
      {
        // Disabled lines show no owner or field, and tmpField stays empty, so no pulse width is
        // shown.
        _fieldNames[OwnerNameField] = "";
        _fieldNames[InputOrOutputField] = "";
      }

      if (status == CogIOLineStatus.kIndependantInputUnused ||
        status == CogIOLineStatus.kIndependantInput)
      {
        _fieldNames[UsageField] = (status == CogIOLineStatus.kIndependantInputUnused ? _unUsedString : _inputString);
        // The label reads as the direction text, a space and the line number, for example an input
        // label followed by 3; GetCurrentLineNumber and IsInputLine parse it back.
        _fieldNames[LineNumberField] = _inputString + " " + i.ToString();
        FillPulseWidthPolarity(i, IsPulseName(tmpField), true/*input*/, (status == CogIOLineStatus.kIndependantInputUnused) ? false : true);
        // For an unused line FillDescription also clears the alias stored on the device.
        FillDescription(i, true, (status == CogIOLineStatus.kIndependantInputUnused) ? false : true);
        return CogIOListViewItem.DiscreteIOLineType.InputOnly;
      }

      if (status == CogIOLineStatus.kIndependantOutputUnused ||
        status == CogIOLineStatus.kIndependantOutput)
      {
        _fieldNames[UsageField] = (status == CogIOLineStatus.kIndependantOutputUnused ? _unUsedString : _outputString);
        _fieldNames[LineNumberField] = _outputString + " " + i.ToString();
        FillPulseWidthPolarity(i, IsPulseName(tmpField), false/*input*/, (status == CogIOLineStatus.kIndependantOutputUnused) ? false : true);
        FillDescription(i, false, (status == CogIOLineStatus.kIndependantOutputUnused) ? false : true);
        return CogIOListViewItem.DiscreteIOLineType.OutputOnly;
      }

      // Bidirectional usage follows the current direction; the label always uses the bidirection
      // text.
      if (status == CogIOLineStatus.kBiDirectional_InputOnly)
      {
        _fieldNames[UsageField] = _inputString;
        FillDescription(i, true, true);
      }
      else if (status == CogIOLineStatus.kBiDirectional_OutputOnly)
      {
        _fieldNames[UsageField] = _outputString;
        FillDescription(i, false, true);
      }
      else
      {
        // An unused bidirectional line has its alias cleared on the device as well.
        FillDescription(i, false, false);
        _fieldNames[UsageField] = _unUsedString;
      }
      _fieldNames[LineNumberField] = _bidirectionString + " " + i.ToString();

      // Every bidirectional status except kBiDirectional_Unused counts as enabled here.
      FillPulseWidthPolarity(i, IsPulseName(tmpField), (status == CogIOLineStatus.kBiDirectional_Unused) ? false : true);
      return CogIOListViewItem.DiscreteIOLineType.BiDirection;
    }

    /// <summary>
    /// The input flag chooses the side only on 8600 devices; see GetLineStatus.
    /// </summary>
    internal CogIOListViewItem.DiscreteIOLineType UpdateRow(int i, bool input)
    {
      return InternalUpdateRow(GetLineStatus(i, input), i);
    }

    internal CogIOListViewItem.DiscreteIOLineType UpdateRow(int i)
    {
      return InternalUpdateRow(GetLineStatus(i), i);
    }

    internal CogIOListView ListView
    {
      get
      {
        return cogListView1;
      }
    }

    /// <summary>
    /// 8600 devices report separate input and output status per line, so status queries need a
    /// side.
    /// </summary>
    private bool Is8600
    {
      get
      {
        return (Subject is CogIO8600);
      }
    }

    /// <summary>
    /// Non-8600 devices ignore the input flag and go through the single-argument overload.
    /// </summary>
    private CogIOLineStatus GetLineStatus(int line, bool input)
    {
      if (Is8600)
        return (Subject as CogIOFrameGrabber).GetLineStatus(line, input);

      return GetLineStatus(line);
    }


    /// <summary>
    /// GALSAREN lines are always reported as bidirectional. Direction comes from the port, and any port
    /// that is not all-input counts as output.
    /// </summary>
    private CogIOLineStatus GetLineStatus(int line)
    {
      // GALSAREN portion
      if (IsGALSAREN)
      {
        CogIOMCB device = Subject as CogIOMCB;
        if (!device.GetLineEnabled(line))
          return CogIOLineStatus.kBiDirectional_Unused;// No enabled line

        else if (device.GetPortDirection(device.GetPortFromLine(line)) != CogIOMCBPortDirectionConstants.kAllInput)
          return CogIOLineStatus.kBiDirectional_OutputOnly;// OutputOnly

        else
          return CogIOLineStatus.kBiDirectional_InputOnly;// InputOnly
      }

      return (Subject as CogIOFrameGrabber).GetLineStatus(line);
    }

    /// <summary>
    /// Bidirectional counterpart of the four-argument overload: frame-grabber calls take no side,
    /// and the same polarity label mapping applies.
    /// </summary>
    private void FillPulseWidthPolarity(int line, bool showPulseWidth, bool enabled)
    {
      if (IsGALSAREN)
        _fieldNames[PulseWidthField] = ((enabled && showPulseWidth) ? (Subject as CogIOMCB).GetLinePulseWidth(line).ToString() : "");
      else
        _fieldNames[PulseWidthField] = ((enabled && showPulseWidth) ? (Subject as CogIOFrameGrabber).GetLinePulseWidth(line).ToString() : "");

      if (showPulseWidth)
      {
        if (IsGALSAREN)
          _fieldNames[PolarityField] = enabled ? ((Subject as CogIOMCB).GetLinePolarity(line) == CogIOLinePolarity.LowToHigh ? _highToLowString : _lowToHighString) : "";
        else
          _fieldNames[PolarityField] = enabled ? ((Subject as CogIOFrameGrabber).GetLinePolarity(line) == CogIOLinePolarity.LowToHigh ? _highToLowString : _lowToHighString) : "";
      }
      else
      {
        if (IsGALSAREN)
          _fieldNames[PolarityField] = enabled ? ((Subject as CogIOMCB).GetLinePolarity(line) == CogIOLinePolarity.LowToHigh ? _activeLowString : _activeHighString) : "";
        else
          _fieldNames[PolarityField] = enabled ? ((Subject as CogIOFrameGrabber).GetLinePolarity(line) == CogIOLinePolarity.LowToHigh ? _activeLowString : _activeHighString) : "";
      }
    }

    /// <summary>
    /// Reads the line's alias into the description cell. A disabled line has its alias erased on
    /// the device first, so disabling a line also discards its description.
    /// </summary>
    private void FillDescription(int line, bool input, bool enabled)
    {
      if (!enabled)
      {
        if (IsGALSAREN)
        {
          (Subject as CogIOMCB).SetLineAlias(line, "");
        }
        else
        {
          (Subject as CogIOFrameGrabber).SetLineAlias(line, "", input);
        }
      }
      if (IsGALSAREN)
        _fieldNames[DescriptionField] = (Subject as CogIOMCB).GetLineAlias(line);
      else
        _fieldNames[DescriptionField] = (Subject as CogIOFrameGrabber).GetLineAlias(line, input);
    }

    /// <summary>
    /// Shows the output-side pulse width that the device holds after a pulsed field is bound.
    /// </summary>
    private void UpdatePulseWidth(CogIOListViewItem item)
    {
      if (IsGALSAREN)
      {
        item.SubItems[PulseWidthField].Text = (Subject as CogIOMCB).GetLinePulseWidth(item.Line).ToString();
      }
      else
      {
        item.SubItems[PulseWidthField].Text = (Subject as CogIOFrameGrabber).GetLinePulseWidth(item.Line, false).ToString();
      }
    }

    /// <summary>
    /// Rebinds an output line to a new field for a job. The old binding is removed first, then the
    /// line is enabled and stored in the slot or element list for id, and the cell shows the new
    /// name. Any exception is shown as a message, and all rows are refreshed either way.
    /// </summary>
    private void FieldToOutput(CogJob job, CogIOListViewItem item, CogIODiscreteOutputLink.OutputLinkID id, string name, CogIODiscreteOutputLink.OutputLinkID previousProperty, bool treatWarningAsReject)
    {
      CogIODiscreteDevice device = Subject as CogIODiscreteDevice;

      try
      {
        // first remove old line
        RemoveLine(job, item, id, previousProperty);

        // Each slot case builds a new binding for this device and row line, replacing whatever the
        // job held for that slot.
        switch (id)
        {
          case CogIODiscreteOutputLink.OutputLinkID.AcqComplete:
            EnableOutputLine(device, item.Line, true);
            job.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo =
              new CogIOOutputLineInfo(device.DeviceName, device.DeviceIndex, item.Line);
            UpdatePulseWidth(item);
            break;
          case CogIODiscreteOutputLink.OutputLinkID.MovePart:
            EnableOutputLine(device, item.Line, true);
            job.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo =
              new CogIOOutputLineInfo(device.DeviceName, device.DeviceIndex, item.Line);
            UpdatePulseWidth(item);
            break;
          case CogIODiscreteOutputLink.OutputLinkID.DataReady:
            EnableOutputLine(device, item.Line, true);
            job.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo =
              new CogIOOutputLineInfo(device.DeviceName, device.DeviceIndex, item.Line);
            UpdatePulseWidth(item);
            break;
          case CogIODiscreteOutputLink.OutputLinkID.PulsedJobRunning:
            EnableOutputLine(device, item.Line, true);
            // A pulsed running line copies the width already shared by the heartbeat or another
            // job's pulsed line, so all of them pulse alike; a result of 0 or less leaves the
            // device width.
            int currentHeartbeatPulseWidth = FindCurrentHeartbeatPulseWidth();
            if (currentHeartbeatPulseWidth > 0)
            {
              SetPulseWidth(device, item.Line, currentHeartbeatPulseWidth);
            }
            job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo =
              new CogIOOutputLineInfo(device.DeviceName, device.DeviceIndex, item.Line);
            break;
          case CogIODiscreteOutputLink.OutputLinkID.LevelJobRunning:
            EnableOutputLine(device, item.Line, true);
            job.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo =
              new CogIOOutputLineInfo(device.DeviceName, device.DeviceIndex, item.Line);
            break;
          case CogIODiscreteOutputLink.OutputLinkID.ToolProperty:
            // An empty tool-property name leaves the line unbound. By this point the old
            // binding is already gone.
            if (name == string.Empty)
              break;

            // The tool-property element is added under this device's entry, which is created when
            // the job has none yet.
            EnableOutputLine(device, item.Line, true);
            CogIODiscreteInfoList infoList = job.IOInfoList.DiscreteInfoList;
            CogIODiscreteInfo info = infoList.GetCogIODiscreteInfo(device.DeviceName, device.DeviceIndex);
            if (info == null)
            {
              info = new CogIODiscreteInfo(device.DeviceName, device.DeviceIndex);
              infoList.Add(info);
            }
            info.DiscreteElementList.Add(item.Line, name);
            // The flag is set on the first element with this line, the one just added unless an
            // earlier one shares the line.
            foreach (CogIODiscreteElement de in info.DiscreteElementList)
            {
              if (de.Line == item.Line)
              {
                de.TreatWarningAsReject = treatWarningAsReject;
                break;
              }
            }

            // The cell shows the shortened path, while the element keeps the full name.
            name = CogIOHelper.FilterToolPropertyPath(name);
            break;
        }

        item.SubItems[InputOrOutputField].Text = name;
      }
      catch (System.Exception ex)
      {
        // A failure part way leaves whatever was already changed; RefreshAllItems below then shows
        // the actual state.
        CogQBMessages.CogQBShowOKMessage(ex.Message);
      }

      RefreshAllItems();
    }

    /// <summary>
    /// Adds the seven headers in field-index order, 100 pixels wide and centered, then shows the
    /// sort icon on column 0 and installs the shared sorter.
    /// </summary>
    private void AddColumnHeaders()
    {
      ListView.Columns.Add(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkAddColumnHeadersLine"),
                           100,
                           HorizontalAlignment.Center);

      ListView.Columns.Add(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkAddColumnHeadersUsage"),
                           100,
                           HorizontalAlignment.Center);

      ListView.Columns.Add(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkAddColumnHeadersOwner"),
                           100,
                           HorizontalAlignment.Center);

      ListView.Columns.Add(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkAddColumnHeadersField"),
                           100,
                           HorizontalAlignment.Center);

      ListView.Columns.Add(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkAddColumnHeadersPulseWidth"),
                           100,
                           HorizontalAlignment.Center);

      ListView.Columns.Add(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkAddColumnHeadersPolarity"),
                           100,
                           HorizontalAlignment.Center);

      ListView.Columns.Add(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkAddColumnHeadersDescription"),
                           100,
                           HorizontalAlignment.Center);

      cogListView1.ClearSortIcons(2, BaseImageList.Handle);
      // Icon 0 marks ascending order and icon 1 descending, as in cogListView1_ColumnClick.
      cogListView1.ShowSortIcon(0, (ColumnSorter.Order == SortOrder.Ascending) ? 0 : 1, true, BaseImageList.Handle);

      cogListView1.ListViewItemSorter = ColumnSorter;
    }

    /// <summary>
    /// Returns the first element on the line under any entry for this device in the job, or null.
    /// </summary>
    private CogIODiscreteElement GetIOElement(CogJob job, int line)
    {
      CogIODiscreteInfoList infoList = job.IOInfoList.DiscreteInfoList;
      CogIODiscreteDevice device = Subject as CogIODiscreteDevice;
      foreach (CogIODiscreteInfo info in infoList)
      {
        if (info.DeviceName == device.DeviceName &&
             info.DeviceIndex == device.DeviceIndex)
        {
          foreach (CogIODiscreteElement element in info.DiscreteElementList)
          {
            if (element.Line == line)
              return element;
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Returns who owns an input line and, through fieldName, its command. Application slots are
    /// checked first (RunContinuously, RunOnce, EStop, OnLine) and return the application text.
    /// Otherwise jobs are joined with commas; example: jobs A and B both use the line for RunOnce,
    /// giving "A,B" with fieldName RunOnce.
    /// </summary>
    protected string GetInputOwnerFieldNames(int line, out string fieldName)
    {
      fieldName = "";
      if (JobManager == null)
      {
        return "";
      }

      CogIODiscreteDevice device = Subject as CogIODiscreteDevice;
      CogIOInputLineInfoList infoList = JobManager.IOInfoList.DiscreteInfoList.InputLineInfoList;
      if (CogIOHelper.CogIOInputLineMatch(infoList.RunContinuously, device.DeviceName, device.DeviceIndex, line))
      {
        fieldName = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOConfigDiscreteDeviceRunContinuously");
        return _applicationString;
      }

      if (CogIOHelper.CogIOInputLineMatch(infoList.RunOnce, device.DeviceName, device.DeviceIndex, line))
      {
        fieldName = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOConfigDiscreteDeviceRunOnce");
        return _applicationString;
      }

      if (CogIOHelper.CogIOInputLineMatch(infoList.EStop, device.DeviceName, device.DeviceIndex, line))
      {
        fieldName = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOConfigDiscreteDeviceEStop");
        return _applicationString;
      }

      if (CogIOHelper.CogIOInputLineMatch(infoList.OnLine, device.DeviceName, device.DeviceIndex, line))
      {
        fieldName = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOConfigDiscreteDeviceOnLine");
        return _applicationString;
      }

      string results = String.Empty;
      // When jobs use different commands on the same line, fieldName holds the last one found;
      // RemoveJobsInputLine later splits this owner text on commas.
      for (int i = 0; i < JobManager.JobCount; i++)
      {
        CogJob job = JobManager.Job(i);

        infoList = job.IOInfoList.DiscreteInfoList.InputLineInfoList;
        if (CogIOHelper.CogIOInputLineMatch(infoList.RunContinuously, device.DeviceName, device.DeviceIndex, line))
        {
          fieldName = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOConfigDiscreteDeviceRunContinuously");
          if (results != string.Empty)
            results += ",";
          results += job.Name;
          continue;
        }

        if (CogIOHelper.CogIOInputLineMatch(infoList.RunOnce, device.DeviceName, device.DeviceIndex, line))
        {
          fieldName = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOConfigDiscreteDeviceRunOnce");
          if (results != string.Empty)
            results += ",";
          results += job.Name;
          continue;
        }
      }

      return results;
    }

    /// <summary>
    /// Returns the first job that binds the line through any output slot (AcqComplete, DataReady,
    /// PulsedJobRunning, LevelJobRunning, MovePart) or a tool-property element; empty when none.
    /// Application ownership is not checked here.
    /// </summary>
    protected string GetOwnerFieldName(int line)
    {
      if (JobManager == null)
      {
        return string.Empty;
      }
      if (JobManager.JobCount == 0)
      {
        return string.Empty;
      }

      CogIODiscreteDevice device = Subject as CogIODiscreteDevice;
      for (int count = 0; count < JobManager.JobCount; count++)
      {
        CogJob job = JobManager.Job(count);
        CogIODiscreteInfoList infoList = job.IOInfoList.DiscreteInfoList;

        if (CogIOHelper.CogIOOutputLineMatch(infoList.OutputLineInfoList.AcqCompleteInfo, device, line))
        {
          return job.Name;
        }

        if (CogIOHelper.CogIOOutputLineMatch(infoList.OutputLineInfoList.DataReadyInfo, device, line))
        {
          return job.Name;
        }

        if (CogIOHelper.CogIOOutputLineMatch(infoList.OutputLineInfoList.PulsedJobRunningInfo, device, line))
        {
          return job.Name;
        }

        if (CogIOHelper.CogIOOutputLineMatch(infoList.OutputLineInfoList.LevelJobRunningInfo, device, line))
        {
          return job.Name;
        }

        if (CogIOHelper.CogIOOutputLineMatch(infoList.OutputLineInfoList.MovePartInfo, device, line))
        {
          return job.Name;
        }

        foreach (CogIODiscreteInfo discreteInfo in infoList)
        {
          if (discreteInfo.DeviceName == device.DeviceName &&
               discreteInfo.DeviceIndex == device.DeviceIndex)
          {
            foreach (CogIODiscreteElement discreteElement in discreteInfo.DiscreteElementList)
            {
              if (discreteElement.Line == line)
              {
                return job.Name;
              }
            }
          }
        }
      }

      return string.Empty;
    }

    /// <summary>
    /// Parses the number after the first space of the label. Example: an input label followed by 3
    /// splits into two tokens and yields 3.
    /// </summary>
    private int GetCurrentLineNumber(CogIOListViewItem item)
    {
      char[] delimiter = new char[] { ' ' };

      string[] strs;
      strs = item.SubItems[LineNumberField].Text.Split(delimiter);

      return System.Convert.ToInt32(strs[1]);
    }

    /// <summary>
    /// True only for labels that start with the input text; output and bidirectional rows return
    /// false.
    /// </summary>
    private bool IsInputLine(CogIOListViewItem item)
    {
      return item.SubItems[LineNumberField].Text.StartsWith(_inputString);
    }

    /// <summary>
    /// The unused choice always comes first, then the directions the line type allows;
    /// bidirectional lines offer both.
    /// </summary>
    private void FillDirectionComboBox(CogIOListViewItem.DiscreteIOLineType type)
    {
      biDirectionComboBox.Items.Clear();
      biDirectionComboBox.Items.Add(_unUsedString);

      if (type == CogIOListViewItem.DiscreteIOLineType.InputOnly)
      {
        biDirectionComboBox.Items.Add(_inputString);
      }
      else if (type == CogIOListViewItem.DiscreteIOLineType.OutputOnly)
      {
        biDirectionComboBox.Items.Add(_outputString);
      }
      else
      {
        biDirectionComboBox.Items.Add(_inputString);
        biDirectionComboBox.Items.Add(_outputString);
      }
    }

    /// <summary>
    /// Index 0 is the high-to-low or active-low text, and PolarityComboBox_SelectionChangeCommitted
    /// maps index 0 to LowToHigh, so this order must not change.
    /// </summary>
    private void FillPolarityComboBox(bool pulseOutput)
    {
      polarityComboBox.Items.Clear();
      if (pulseOutput)
      {
        polarityComboBox.Items.Add(_highToLowString);
        polarityComboBox.Items.Add(_lowToHighString);
      }
      else
      {
        polarityComboBox.Items.Add(_activeLowString);
        polarityComboBox.Items.Add(_activeHighString);
      }
    }

    /// <summary>
    /// Marks the embedded edit as past its mouse-up and repaints only the active row.
    /// </summary>
    private void cogListView1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      cogListView1.ActiveListViewItem.MouseUp = true;
      if (cogListView1.ActiveListViewItem.ViewItem != null)
        cogListView1.Invalidate(cogListView1.ActiveListViewItem.ViewItem.Bounds);
    }

    /// <summary>
    /// Unused independent inputs count as input lines, so their cells still get input-specific
    /// messages.
    /// </summary>
    private bool IsInputLine(CogIOLineStatus status)
    {
      return status == CogIOLineStatus.kIndependantInput ||
        status == CogIOLineStatus.kIndependantInputUnused ||
        status == CogIOLineStatus.kBiDirectional_InputOnly;
    }

    private bool IsOutputLine(CogIOLineStatus status)
    {
      return status == CogIOLineStatus.kIndependantOutput ||
        status == CogIOLineStatus.kIndependantOutputUnused ||
        status == CogIOLineStatus.kBiDirectional_OutputOnly;
    }

    /// <summary>
    /// Returns the first job with this name as a tool group, or null when none matches or its tool
    /// is not a CogToolGroup.
    /// </summary>
    private CogToolGroup GetToolGroup(string jobName)
    {
      if (JobManager == null)
        return null;

      if (JobManager.JobCount == 0)
        return null;

      for (int i = 0; i < JobManager.JobCount; i++)
      {
        if (JobManager.Job(i).Name == jobName)
          return JobManager.Job(i).VisionTool as CogToolGroup;
      }

      return null;
    }

    /// <summary>
    /// Writes the chosen polarity to the device. Non-GALSAREN panels go through CogIOConfigFG, because
    /// the line type decides which side of an 8600 line is set.
    /// </summary>
    private void PolarityComboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
    {

      CogIOListViewItem item = ListView.ActiveListViewItem.ViewItem as CogIOListViewItem;
      if (item == null)
      {
        return;
      }

      // The cell text is updated before the device write, so a failed write leaves it out of step
      // until the next refresh.
      ListView.ActiveListViewItem.ViewItem.SubItems[ListView.ActiveListViewItem.Column].Text = (string)polarityComboBox.SelectedItem;

      // Index 0 of the list pairs with LowToHigh; see FillPolarityComboBox.
      CogIOLinePolarity polarity = (polarityComboBox.SelectedIndex == 0) ? CogIOLinePolarity.LowToHigh : CogIOLinePolarity.HighToLow;
      
      // The non-GALSAREN path requires this control to be a CogIOConfigFG; the cast yields null
      // otherwise.
      if (IsGALSAREN)
      {
        (Subject as CogIOMCB).SetLinePolarity(item.Line, polarity);
      }
      else
      {
        (this as CogIOConfigFG).SetPolarity(item.Line, polarity, item.LineType);
      }

      ListView.RemoveEmbeddedControl();
    }

    /// <summary>
    /// Owner text starting with the application text marks an application-level binding.
    /// </summary>
    private bool IsJobManagerCommand(string name)
    {
      if (name == "" || name == null)
        return false;

      return name.StartsWith(_applicationString);
    }

    /// <summary>
    /// Unbinds an input line only on an input-to-unused change: from the job manager when the
    /// application owned it, or from each listed job; an empty owner needs no unbinding.
    /// </summary>
    private void RemoveInputLines(string preSelection, string newSelection, CogIOListViewItem item)
    {
      if (preSelection.StartsWith(_inputString) && newSelection.StartsWith(_unUsedString))
      {
        string preOwner = item.SubItems[OwnerNameField].Text;
        if (IsJobManagerCommand(preOwner))
        {
          CogIOHelper.RemoveInputLineFromJobManager(JobManager, Subject.DeviceName, (Subject as CogIODiscreteDevice).DeviceIndex, item.Line);
        }
        else
        {
          // Owner is not the application; verify that there is an owner
          // and if so, remove the input line from its jobs.
          // 
          if (preOwner == null || preOwner == string.Empty)
          {
            return;
          }

          RemoveJobsInputLine(preOwner, item.Line);
        }
      }
    }

    /// <summary>
    /// Unbinds a line whose previous usage was output, from the job manager or from the owning job;
    /// an empty owner returns without change.
    /// </summary>
    private void RemoveOutputLine(string preSelection, CogIOListViewItem item)
    {
      if (preSelection.StartsWith(_outputString))
      {
        string preOwner = item.SubItems[OwnerNameField].Text;
        if (IsJobManagerCommand(preOwner))
        {
          CogIOHelper.RemoveOutputLineFromJobManager(
            JobManager, 
            Subject.DeviceName, 
            (Subject as CogIODiscreteDevice).DeviceIndex, 
            item.Line);
        }
        else
        {
          if (preOwner == null || preOwner == string.Empty)
          {
            return;
          }

          CogIOHelper.RemoveOutputLineFromCogJob(
            FindJob(preOwner), 
            Subject.DeviceName, 
            (Subject as CogIODiscreteDevice).DeviceIndex, 
            item.Line, 
            _titleString);
        }
      }
    }

    /// <summary>
    /// Applies a new usage (unused, input or output) to the active row. Input monitoring is off
    /// while the device and bindings change and is turned back on in finally, even on the early
    /// returns. A line that becomes unused loses its bindings.
    /// </summary>
    private void BiDirectionChangeCommitted(object sender, System.EventArgs e)
    {
      string newSelection = biDirectionComboBox.SelectedItem as string;
      CogIOListViewItem item = ListView.ActiveListViewItem.ViewItem as CogIOListViewItem;

      if (item == null)
      {
        return;
      }

      try
      {
        ChangeInputMonitorMode(false);

        string preSelection = item.SubItems[UsageField].Text;
        item.SubItems[UsageField].Text = newSelection;
        CogIOMCB device = Subject as CogIOMCB;
        CogIOFrameGrabber fg = Subject as CogIOFrameGrabber;
        // Fixed-direction lines only enable or disable; their direction cannot change.
        if (item.LineType == CogIOListViewItem.DiscreteIOLineType.InputOnly)
        {
          string preOwner = GetOwnerFieldName(item.Line);
          if (IsGALSAREN)
          {
            device.SetLineEnabled(item.Line, newSelection.StartsWith(_inputString));
          }
          else
          {
            fg.EnableLine(item.Line, newSelection.StartsWith(_inputString), true);
          }
        }
        else if (item.LineType == CogIOListViewItem.DiscreteIOLineType.OutputOnly)
        {
          if (IsGALSAREN)
          {
            device.SetLineEnabled(item.Line, newSelection.StartsWith(_outputString));
          }
          else
          {
            fg.EnableLine(item.Line, newSelection.StartsWith(_outputString), false);
          }
        }
        else
        {
          // Bidirectional lines switch direction, and the binding of the old direction is dropped.
          if (newSelection.StartsWith(_inputString))
          {
            if (IsGALSAREN)
            {
              // On GALSAREN, direction belongs to the whole port. The GALSAREN panel may refuse the change,
              // and then the previous text is restored and nothing else is done.
              if (!(this as CogIOConfigGALSAREN).SetInputLine(item.Line))
              {
                item.SubItems[UsageField].Text = preSelection;
                newSelection = item.SubItems[UsageField].Text;
                ListView.RemoveEmbeddedControl();
                return;
              }
            }
            else
            {
              fg.SetInputLine(item.Line);
            }
            if (preSelection.StartsWith(_outputString))
              RemoveOutputLine(preSelection, item);
          }
          else if (newSelection.StartsWith(_outputString))
          {
            if (IsGALSAREN)
            {
              if (!(this as CogIOConfigGALSAREN).SetOutputLine(item.Line))
              {
                item.SubItems[UsageField].Text = preSelection;
                newSelection = item.SubItems[UsageField].Text;
                ListView.RemoveEmbeddedControl();
                return;
              }
            }
            else
            {
              fg.SetOutputLine(item.Line);
            }
            // Passing the unused text makes RemoveInputLines drop the input binding; it only acts
            // on an input-to-unused change.
            if (preSelection.StartsWith(_inputString))
              RemoveInputLines(preSelection, _unUsedString, item);
          }
          else
          {
            // Neither direction chosen: the line is disabled.
            if (IsGALSAREN)
            {
              device.SetLineEnabled(item.Line, false);
            }
            else
            { 
              fg.EnableLine(item.Line, false);
            }
          }
        }

        // A line becoming unused loses its bindings: inputs through RemoveInputLines, outputs by
        // owner below.
        if (newSelection.StartsWith(_unUsedString))
        {
          if (preSelection.StartsWith(_inputString))
          {
            RemoveInputLines(preSelection, newSelection, item);
          }
          else
          {
            string preOwner = item.SubItems[OwnerNameField].Text;
            if (preOwner != string.Empty)
            {
              // An application-owned output is either the heartbeat or the level-running line; the
              // matching job-manager slot is cleared.
              if (preOwner == _applicationString)
              {
                if (IsHeartbeatLine(item.Line))
                {
                  JobManager.IOHeartbeat = null;
                  RefreshRow(item);
                }
                else if (IsAppRunningLevelLine(item.Line))
                {
                  JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo = null;
                  RefreshRow(item);
                }
              }
              else
              {
                if (IsGALSAREN)
                {
                  CogIOHelper.RemoveOutputLineFromCogJob(
                  FindJob(preOwner),
                  device.DeviceName,
                  device.DeviceIndex,
                  item.Line,
                  _titleString);
                }
                else
                {
                  CogIOHelper.RemoveOutputLineFromCogJob(
                  FindJob(preOwner),
                  fg.DeviceName,
                  fg.DeviceIndex,
                  item.Line,
                  _titleString);
                }

              }
            }

            // An unused line shows no pulse width.
            item.SubItems[PulseWidthField].Text = "";
          }
        }
      }
      finally
      {
        ChangeInputMonitorMode(true);
      }

      // Runs after monitoring is back on; the row is re-read from the device and bindings.
      ListView.RemoveEmbeddedControl();
      RefreshRow(item);
    }

    /// <summary>
    /// Owner text is a comma-joined job list, as built by GetInputOwnerFieldNames and
    /// HandleOwnerForInputLines; the line is unbound from each named job.
    /// </summary>
    private void RemoveJobsInputLine(string jobNames, int line)
    {
      string[] names = jobNames.Split(new char[] { ',' });

      for (int i = 0; i < names.Length; i++)
      {
        CogIOHelper.RemoveInputLineFromCogJob(
          FindJob(names[i]), 
          Subject.DeviceName, 
          (Subject as CogIODiscreteDevice).DeviceIndex, 
          line);
      }
    }

    /// <summary>
    /// The command is cleared because the commands on offer depend on the owner: four for the
    /// application, two for jobs.
    /// </summary>
    private void UpdateOwnerFieldForInputLineChange(CogIOListViewItem selectedItem, string owner)
    {
      selectedItem.SubItems[OwnerNameField].Text = owner;
      selectedItem.SubItems[InputOrOutputField].Text = "";
    }

    /// <summary>
    /// Offers the usage choices for the row's line type, preselects the current one and makes the
    /// usage cell the active edit.
    /// </summary>
    private void HandleUsageField(CogIOListViewItem selectedItem)
    {
      FillDirectionComboBox(selectedItem.LineType);
      biDirectionComboBox.SelectedItem = selectedItem.SubItems[UsageField].Text;
      SetActiveViewItem(false, UsageField, selectedItem);
    }

    /// <summary>
    /// Input owners are chosen in a modal dialog rather than an embedded editor. On OK the old
    /// owner's binding of this line is removed when the owner changes, and the new owner is written
    /// with an empty command. The dialog is disposed whether or not OK was pressed.
    /// </summary>
    private void HandleOwnerForInputLines(CogIOListViewItem selectedItem)
    {
      string owner = selectedItem.SubItems[OwnerNameField].Text;
      CogIOInputJobs cogIOConfigInputJobs =
        new CogIOInputJobs(JobManager, 
        selectedItem.SubItems[InputOrOutputField].Text, 
        owner,
        owner == _applicationString);

      if (cogIOConfigInputJobs.ShowDialog(this) == DialogResult.OK)
      {
        try
        {
          ChangeInputMonitorMode(false);

          // Choosing the application over job owners unbinds the line from those jobs; an owner
          // that already is the application stays as it is.
          if (cogIOConfigInputJobs.ApplicationSelected)
          {
            if (owner != _applicationString)
            {
              if (owner != string.Empty)
              {
                RemoveJobsInputLine(owner, selectedItem.Line);
              }

              UpdateOwnerFieldForInputLineChange(selectedItem, _applicationString);
            }
          }
          else
          {
            // Builds the owner text as a comma-joined list, for example "A,B", in the dialog's
            // order.
            string jobNames = "";
            for (int i = 0; i < cogIOConfigInputJobs.jobs.Count; ++i)
            {
              if (i > 0) jobNames += ",";
              jobNames += ((CogJob)cogIOConfigInputJobs.jobs[i]).Name;
            }

            // Old bindings are removed only when the owner text actually changes.
            if (owner != string.Empty && owner != jobNames)
            {
              if (owner == _applicationString)
              {
                CogIOHelper.RemoveInputLineFromJobManager(
                  JobManager, 
                  Subject.DeviceName, 
                  (Subject as CogIODiscreteDevice).DeviceIndex, 
                  selectedItem.Line);
              }
              else
              {
                RemoveJobsInputLine(owner, selectedItem.Line);
              }
            }

            UpdateOwnerFieldForInputLineChange(selectedItem, jobNames);
          }
        }
        finally
        {
          ChangeInputMonitorMode(true);
        }
      }

      cogIOConfigInputJobs.Dispose();
    }

    /// <summary>
    /// Attaches the owner combo to the row and preselects the current owner, or no item when the
    /// owner is empty.
    /// </summary>
    private void HandleOwnerForOutputLines(CogIOListViewItem selectedItem)
    {
      if (selectedItem.ViewControl != ownerComboBox)
      {
        selectedItem.ViewControl = ownerComboBox;
      }

      if (selectedItem.SubItems[OwnerNameField].Text == string.Empty)
      {
        ownerComboBox.SelectedIndex = -1;
      }
      else
      {
        ownerComboBox.SelectedItem = selectedItem.SubItems[OwnerNameField].Text;
      }
    }

    /// <summary>
    /// Disabled lines get a message instead of an editor; inputs open the job dialog, outputs the
    /// embedded owner combo.
    /// </summary>
    private void HandleOwnerField(CogIOListViewItem selectedItem, CogIOLineStatus lineStatus)
    {
      if (!IsLineEnabled(lineStatus))
      {
        System.Windows.Forms.MessageBox.Show(this, CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), (IsInputLine(lineStatus) ? "RkIOConfigDiscreteDeviceInputLine" : "RkIOConfigDiscreteDeviceOutputLine")), CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkcogListView1_MouseDownIOExplorer"));
        return;
      }

      if (IsInputLine(lineStatus))
      {
        HandleOwnerForInputLines(selectedItem);
        return;
      }

      HandleOwnerForOutputLines(selectedItem);
      SetActiveViewItem(false, OwnerNameField, selectedItem);
    }

    /// <summary>
    /// Edits the field of a line that has an owner. Input lines get an embedded command list for
    /// their owner kind, and application-owned outputs the two-item field combo. Job-owned outputs
    /// open the output-link dialog, seeded with the current tool-property source path.
    /// </summary>
    private void HandleField(CogIOListViewItem selectedItem, CogIOLineStatus lineStatus)
    {
      if (selectedItem.SubItems[OwnerNameField].Text == "")
      {
        CogQBMessages.CogShowOKMessage(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkcogListView1_MouseDownOwner"), _titleString);
        return;
      }

      if (IsInputLine(lineStatus))
      {
        // The command list is rebuilt for the owner, then the row's input-command editor is reset
        // to it.
        FillInputCommands(selectedItem.SubItems[OwnerNameField].Text == _applicationString);
        inputCmdComboBox.SelectedItem = selectedItem.SubItems[InputOrOutputField].Text;
        SetActiveViewItem(false, InputOrOutputField, selectedItem);
        (selectedItem.SubItems[InputOrOutputField] as CogIOListViewSubItem).control = inputCmdComboBox;
      }
      else if (selectedItem.SubItems[OwnerNameField].Text == _applicationString)
      {
        // Application-owned outputs use the editor AddRow already attached.
        fieldComboBox.SelectedItem = selectedItem.SubItems[InputOrOutputField].Text;
        SetActiveViewItem(false, InputOrOutputField, selectedItem);
      }
      else
      {
        CogIODiscreteElement ioElement;
        CogJob job = null;
        string toolPropertyPath = "";

        job = FindJob(selectedItem.SubItems[OwnerNameField].Text);
        toolPropertyPath = selectedItem.SubItems[InputOrOutputField].Text;
        bool treatWarningAsReject = false;
        // Only tool-property fields are looked up: pulse names and the level-running text have no
        // element.
        if (toolPropertyPath != string.Empty && !IsPulseName(toolPropertyPath) && toolPropertyPath != _levelJobRunningString)
        {
          ioElement = GetElement(job, selectedItem);
          try
          {
            // A property whose link cannot be found aborts with a message before the dialog opens.
            CogVTLink vtLink = job.VisionToolLink(ioElement.Property);
            toolPropertyPath = vtLink.SourcePath;
            treatWarningAsReject = ioElement.TreatWarningAsReject;
          }
          catch (System.Exception ex)
          {
            CogQBMessages.CogQBShowOKMessage(ex.Message);
            return;
          }
        }

        CogIODiscreteOutputLink cogIOConfigSelectFieldToMonitor = new CogIODiscreteOutputLink(job, Subject as CogIODiscreteDevice, selectedItem.Line, toolPropertyPath, treatWarningAsReject);
        // Changes are applied only on OK and when the owner names an existing job.
        if (cogIOConfigSelectFieldToMonitor.ShowDialog(this) == DialogResult.OK && job != null)
        {
          if (cogIOConfigSelectFieldToMonitor.LinkID != CogIODiscreteOutputLink.OutputLinkID.NoChange)
          {
            FieldToOutput(job, selectedItem, cogIOConfigSelectFieldToMonitor.LinkID, cogIOConfigSelectFieldToMonitor.PropertyName, cogIOConfigSelectFieldToMonitor.PreviousProperty, cogIOConfigSelectFieldToMonitor.TreatWarningAsReject);

            // A newly bound tool property is also added to the job's real-time queue; slot fields
            // are not.
            if (cogIOConfigSelectFieldToMonitor.PropertyName != string.Empty && !IsPulseName(cogIOConfigSelectFieldToMonitor.PropertyName) &&
                 cogIOConfigSelectFieldToMonitor.PropertyName != _pulsedJobRunningString && cogIOConfigSelectFieldToMonitor.PropertyName != _levelJobRunningString &&
                   cogIOConfigSelectFieldToMonitor.LinkID == CogIODiscreteOutputLink.OutputLinkID.ToolProperty)
            {
              CogIOHelper.AddRealTimeQueueLink(job, cogIOConfigSelectFieldToMonitor.PropertyName, cogIOConfigSelectFieldToMonitor.PropertyName, _titleString);
            }
          }
          else
          {
            // NoChange on a tool-property binding still updates its warning-as-reject flag.
            if (cogIOConfigSelectFieldToMonitor.PreviousProperty == CogIODiscreteOutputLink.OutputLinkID.ToolProperty)
            {
              CogIODiscreteElement element = GetIOElement(job, selectedItem.Line);
              if (element != null)
              {
                element.TreatWarningAsReject = cogIOConfigSelectFieldToMonitor.TreatWarningAsReject;
              }
            }
          }
        }
        cogIOConfigSelectFieldToMonitor.Dispose();
      }
    }

    /// <summary>
    /// Frame grabbers set the output side of the line. Any other device is treated as an GALSAREN board.
    /// </summary>
    private void SetPulseWidth(CogIODevice device, int line, int pulse)
    {
      CogIOFrameGrabber fg = device as CogIOFrameGrabber;
      if (fg != null)
      {
        fg.SetLinePulseWidth(line, pulse, false);
        return;
      }

      CogIOMCB galsaren = device as CogIOMCB;
      galsaren.SetLinePulseWidth(line, pulse);
    }

    /// <summary>
    /// When the edited field is the heartbeat or a pulsed running line, the new width is written to
    /// the heartbeat line and to every job's pulsed running line, so all of them keep one width;
    /// other fields change nothing.
    /// </summary>
    protected void SynchronizeHeartbeatPulses(string field, int pulse)
    {
      if (field == _heartbeatString || field == _pulsedJobRunningString)
      {
        if (JobManager.IOHeartbeat != null)
        {
          SetPulseWidth(JobManager.IODeviceList.GetDiscreteDevice(JobManager.IOHeartbeat.DeviceName, JobManager.IOHeartbeat.DeviceIndex), JobManager.IOHeartbeat.OutputLine, pulse);
        }

        for (int i = 0; i < JobManager.JobCount; ++i)
        {
          CogJob job = JobManager.Job(i);

          if (job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo != null)
          {
            SetPulseWidth(JobManager.IODeviceList.GetDiscreteDevice(job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo.DeviceName, job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo.DeviceIndex), job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo.OutputLine, pulse);
          }
        }
      }
    }

    /// <summary>
    /// The pulse width is editable only on output lines bound to a pulsed field; anything else gets
    /// a message.
    /// </summary>
    private void HandlePulseWidthField(CogIOListViewItem selectedItem, CogIOLineStatus lineStatus)
    {
      if (IsInputLine(lineStatus))
      {
        CogQBMessages.CogShowOKMessage(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkIOConfigDiscreteDevicePulseWidth"), _titleString);
        return;
      }

      if (!IsPulseName(selectedItem.SubItems[InputOrOutputField].Text))
      {
        CogQBMessages.CogShowOKMessage(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkcogListView1_MouseDownField"), _titleString);
        return;
      }

      // The editor starts at the cell's width, or at 5 when the cell is empty; values must lie
      // within the designer range of 5 to 6000.
      if (selectedItem.SubItems[PulseWidthField].Text.Length > 0)
        pulseWidthNumericUpDown.Value = Convert.ToInt32(selectedItem.SubItems[PulseWidthField].Text);
      else
        pulseWidthNumericUpDown.Value = 5;
      SetActiveViewItem(false, PulseWidthField, selectedItem);
    }

    /// <summary>
    /// Inputs always get the level labels; outputs get edge labels only when their field is a pulse
    /// name.
    /// </summary>
    private void HandlePolarityField(CogIOListViewItem selectedItem, CogIOLineStatus lineStatus)
    {
      if (!IsLineEnabled(lineStatus))
      {
        System.Windows.Forms.MessageBox.Show(this, CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), (IsInputLine(lineStatus) ? "RkIOConfigDiscreteDeviceInputLine" : "RkIOConfigDiscreteDeviceOutputLine")), CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkcogListView1_MouseDownIOExplorer"));
        return;
      }
      FillPolarityComboBox(IsInputLine(lineStatus) ? false : IsPulseName(selectedItem.SubItems[InputOrOutputField].Text));
      polarityComboBox.SelectedItem = selectedItem.SubItems[PolarityField].Text;
      SetActiveViewItem(false, PolarityField, selectedItem);
    }

    /// <summary>
    /// Disabled lines keep no description, since FillDescription clears it; enabled ones open the
    /// text box.
    /// </summary>
    private void HandleDescriptionField(CogIOListViewItem selectedItem, CogIOLineStatus lineStatus)
    {
      if (!IsLineEnabled(lineStatus))
      {
        System.Windows.Forms.MessageBox.Show(this, CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), (IsInputLine(lineStatus) ? "RkIOConfigDiscreteDeviceInputLine" : "RkIOConfigDiscreteDeviceOutputLine")), CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkcogListView1_MouseDownIOExplorer"));
        return;
      }

      textBox1.Text = selectedItem.SubItems[DescriptionField].Text;
      SetActiveViewItem(false, DescriptionField, selectedItem);
    }

    /// <summary>
    /// Records the row and column being edited. The editors' commit handlers read
    /// ActiveListViewItem back, so it must be set before the editor opens.
    /// </summary>
    private void SetActiveViewItem(bool mouseUp, int col, CogIOListViewItem item)
    {
      cogListView1.ActiveListViewItem.MouseUp = mouseUp;
      cogListView1.ActiveListViewItem.Column = col;
      cogListView1.ActiveListViewItem.ViewItem = item;
    }

    /// <summary>
    /// Starts a cell edit for a left click in details view. Edits are refused while jobs run or IO
    /// is enabled, and any error is shown as a message.
    /// </summary>
    private void cogListView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      try
      {
        msgLabel.Visible = false;

        // Bindings change only while jobs are idle and IO is disabled.
        if (JobManager.JobsRunningState != CogJobsRunningStateConstants.Idle || JobManager.IOEnable)
          return;

        if (!this.Enabled)
          return;

        if (e.Button == MouseButtons.Right)
          return;

        if (cogListView1.View != System.Windows.Forms.View.Details)
          return;

        // Any open editor is closed before the new hit test.
        cogListView1.RemoveEmbeddedControl();
        cogListView1.FullRowSelect = true;
        int col;
        int line;
        CogIOListViewItem item;

        if (cogListView1.HitTest(e.X, e.Y, out line, out col, out item))
        {
          // The input flag from the label matters only for 8600 devices, which report status per
          // side.
          CogIOLineStatus lineStatus = GetLineStatus(item.Line, IsInputLine(item));

          // The line label column is not editable.
          if (col == LineNumberField)
          {
            return;
          }

          // An unused bidirectional line must first get a usage; only the usage column is open.
          if ((lineStatus == CogIOLineStatus.kBiDirectional_Unused) && (col != UsageField) && (col > 0))
          {
            System.Windows.Forms.MessageBox.Show(this, CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkcogListView1_MouseDownSelect"), CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkcogListView1_MouseDownIOExplorer"));
            return;
          }

          // A negative line means the hit test found no line.
          if (line < 0)
          {
            return;
          }

          if (col == UsageField)
          {
            HandleUsageField(item);
          }
          else if (col == DescriptionField)
          {
            HandleDescriptionField(item, lineStatus);
          }
          else if (col == OwnerNameField)
          {
            HandleOwnerField(item, lineStatus);
          }
          else if (col == InputOrOutputField)
          {
            HandleField(item, lineStatus);
          }
          else if (col == PulseWidthField)
          {
            HandlePulseWidthField(item, lineStatus);
          }
          else if (col == PolarityField)
          {
            HandlePolarityField(item, lineStatus);
          }
        }
      }
      catch (System.Exception ex)
      {
        CogQBMessages.CogShowOKMessage(ex.Message, _titleString);
      }
    }

    /// <summary>
    /// Sorts by the clicked column. The order flips on every click, even when the column changes:
    /// ascending, then click column 3, gives descending by column 3.
    /// </summary>
    private void cogListView1_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
    {
      cogListView1.RemoveEmbeddedControl();

      cogListView1.ClearSortIcons(2, BaseImageList.Handle);
      ColumnSorter.Order = (ColumnSorter.Order == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
      cogListView1.ShowSortIcon(e.Column, (ColumnSorter.Order == SortOrder.Ascending) ? 0 : 1, true, BaseImageList.Handle);
      ColumnSorter.SortColumn = e.Column;

      cogListView1.Sort();
    }

    /// <summary>
    /// Maps field text back to a slot id. Heartbeat text gives NoChange, and any text not in the
    /// list, such as a tool-property path, gives ToolProperty.
    /// </summary>
    private CogIODiscreteOutputLink.OutputLinkID FindOutputLinkID(string name)
    {
      if (name == this._heartbeatString)
        return CogIODiscreteOutputLink.OutputLinkID.NoChange;

      if (name == this._levelJobRunningString)
        return CogIODiscreteOutputLink.OutputLinkID.LevelJobRunning;

      if (name == this._pulsedJobRunningString)
        return CogIODiscreteOutputLink.OutputLinkID.PulsedJobRunning;

      if (name == this._acqCompleteString)
        return CogIODiscreteOutputLink.OutputLinkID.AcqComplete;

      if (name == this._dataReadyString)
        return CogIODiscreteOutputLink.OutputLinkID.DataReady;

      if (name == this._movePartString)
        return CogIODiscreteOutputLink.OutputLinkID.MovePart;

      return CogIODiscreteOutputLink.OutputLinkID.ToolProperty;
    }

    /// <summary>
    /// Reads the output-side width from frame grabbers; any other device is treated as a CogIOMCB.
    /// </summary>
    private int ReturnHeartbeatPulse(CogIODevice device, int line)
    {
      CogIOFrameGrabber fg = device as CogIOFrameGrabber;
      if (fg != null)
      {
        return fg.GetLinePulseWidth(line, false);
      }

      CogIOMCB galsaren = device as CogIOMCB;
      return galsaren.GetLinePulseWidth(line);
    }

    /// <summary>
    /// Returns the width shared by pulsed lines: the heartbeat's when set, else the first job with
    /// a pulsed running line, else -1; callers act only on results above 0.
    /// </summary>
    private int FindCurrentHeartbeatPulseWidth()
    {
      if (JobManager.IOHeartbeat != null)
      {
        return ReturnHeartbeatPulse(JobManager.IODeviceList.GetDiscreteDevice(JobManager.IOHeartbeat.DeviceName, JobManager.IOHeartbeat.DeviceIndex), JobManager.IOHeartbeat.OutputLine);
      }

      for (int i = 0; i < JobManager.JobCount; ++i)
      {
        CogJob job = JobManager.Job(i);

        if (job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo != null)
        {
          return ReturnHeartbeatPulse(JobManager.IODeviceList.GetDiscreteDevice(job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo.DeviceName, job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo.DeviceIndex), job.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo.OutputLine);
        }
      }

      return -1;
    }

    /// <summary>
    /// Rebuilds the list on each drop-down, so job additions and renames show up.
    /// </summary>
    private void OwnerComboBox_DropDown(object sender, EventArgs e)
    {
      UpdateOwnerComboBox();
    }

    /// <summary>
    /// Changes the owner of an output line. The old owner's binding is removed and the line is
    /// re-enabled for the new owner, and the field editor follows the owner kind. The new owner
    /// text is written last.
    /// </summary>
    private void OwnerComboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
    {
      CogIOListViewItem item = ListView.ActiveListViewItem.ViewItem as CogIOListViewItem;
      if (item == null)
      {
        return;
      }

      string newOwner = ownerComboBox.SelectedItem as string;
      // An application owner uses the two-item field editor.
      if (newOwner == _applicationString)
      {
        (item.SubItems[InputOrOutputField] as CogIOListViewSubItem).control = fieldComboBox;

        if (item.SubItems[OwnerNameField].Text != _applicationString)
        {
          CogJob preOwner = FindJob(item.SubItems[OwnerNameField].Text);
          if (preOwner != null)
          {
            if (item.SubItems[InputOrOutputField].Text != string.Empty)
            {
              // Removing the binding disables the line, so it is enabled again for the new owner;
              // the field text is re-read.
              RemoveLine(preOwner, item, FindOutputLinkID(item.SubItems[InputOrOutputField].Text));
              RefreshRow(item);
              EnableOutputLine(Subject as CogIODiscreteDevice, item.Line, true);
              RefreshRow(item);
            }
          }
        }
      }
      else if (item.SubItems[OwnerNameField].Text == _applicationString)
      {
        CogIOOutputLineInfo info = null;

        // An application-owned output is either the heartbeat line or the level-running line; the
        // matching slot is cleared and its line disabled.
        if (IsHeartbeatLine(item.Line))
        {
          info = JobManager.IOHeartbeat;
          JobManager.IOHeartbeat = null;
        }
        else
        {
          info = JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo;
          JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo = null;
        }
        EnableNonToolPropertyLine(info, false);
        // If the cleared slot held this line, it was just disabled, so it is enabled again here.
        EnableOutputLine(Subject as CogIODiscreteDevice, item.Line, true);
        RefreshRow(item);
      }
      else
      {
        (item.SubItems[InputOrOutputField] as CogIOListViewSubItem).control = null;
        // Job-to-job change: the old job's binding of this line is removed before the owner text
        // changes.
        CogJob preOwner = FindJob(item.SubItems[OwnerNameField].Text);
        if (preOwner != null)
        {
          if (item.SubItems[InputOrOutputField].Text != string.Empty)
          {
            RemoveLine(preOwner, item, FindOutputLinkID(item.SubItems[InputOrOutputField].Text));
            RefreshRow(item);
            EnableOutputLine(Subject as CogIODiscreteDevice, item.Line, true);
            RefreshRow(item);
          }
        }
      }
      // The field column keeps the old text until RefreshRow runs; the new owner starts with no
      // field of its own.
      item.SubItems[OwnerNameField].Text = newOwner;

      ListView.RemoveEmbeddedControl();
    }

    /// <summary>
    /// Both branches read DeviceIndex, from a CogIOMCB or from a discrete device.
    /// </summary>
    private int GetDeviceIndex()
    {
      if (IsGALSAREN)
      {
        return (Subject as CogIOMCB).DeviceIndex;
      }
      return (Subject as CogIODiscreteDevice).DeviceIndex;
    }
    /// <summary>
    /// True when the job manager's level-running slot names this device, index and line.
    /// </summary>
    private bool IsAppRunningLevelLine(int line)
    {
      if (JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo == null)
      {
        return false;
      }

      return
        JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo.DeviceName == Subject.DeviceName &&
        JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo.DeviceIndex == GetDeviceIndex() &&
        line == JobManager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo.OutputLine;
    }

    /// <summary>
    /// True when the heartbeat slot names this device, index and line.
    /// </summary>
    private bool IsHeartbeatLine(int line)
    {
      if (JobManager.IOHeartbeat == null)
      {
        return false;
      }
      return
        JobManager.IOHeartbeat.DeviceName == Subject.DeviceName &&
        JobManager.IOHeartbeat.DeviceIndex == GetDeviceIndex() &&
        line == JobManager.IOHeartbeat.OutputLine;
    }

    /// <summary>
    /// Returns null when the job has no entry for this device, else the element on the row's line.
    /// </summary>
    private CogIODiscreteElement GetElement(CogJob job, CogIOListViewItem item)
    {
      if (IsGALSAREN)
      {
        CogIOMCB device = Subject as CogIOMCB;
        CogIODiscreteInfo info = job.IOInfoList.DiscreteInfoList.GetCogIODiscreteInfo(device.DeviceName, device.DeviceIndex);
        if (info == null)
        {
          return null;
        }
        return GetIOElement(job, item.Line);
      }
      else
      {
        CogIOFrameGrabber device = Subject as CogIOFrameGrabber;
        CogIODiscreteInfo info = job.IOInfoList.DiscreteInfoList.GetCogIODiscreteInfo(device.DeviceName, device.DeviceIndex);
        if (info == null)
        {
          return null;
        }
        return GetIOElement(job, item.Line);
      }
      
    }

    /// <summary>
    /// Enter or Escape closes the description editor.
    /// </summary>
    private void textBox1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
      {
        cogListView1.RemoveEmbeddedControl();
      }
    }

    /// <summary>
    /// Enter or Escape closes the pulse-width editor.
    /// </summary>
    private void pulseWidthNumericUpDown_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
      {
        cogListView1.RemoveEmbeddedControl();
      }
    }

    /// <summary>
    /// Returns a new binding for the given line. The old binding's input line is disabled only when
    /// it names a different device or line, so a reassignment to the same line keeps it enabled.
    /// </summary>
    private CogIOInputLineInfo ReplaceCogIOInputLineInfo(CogIOInputLineInfo inputLine, string devName, int devIndex, int line)
    {
      if (inputLine != null)
      {
        if (inputLine.DeviceIndex != devIndex || 
          inputLine.DeviceName != devName || 
          inputLine.InputLine != line)
        {
          EnableInputLine(inputLine, false);
        }
      }
      return new CogIOInputLineInfo(devName, devIndex, line);
    }

    /// <summary>
    /// Clears the application slot named by command. OnLine and EStop also turn input monitoring
    /// off; SetApplicationInputCommand turns it back on in its finally block.
    /// </summary>
    private void ResetApplicationInputCommandLine( CogIOInputLineInfoList inputList, string command)
    {
      if (command.Equals(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkIOConfigDiscreteDeviceOnLine")))
      {
        ChangeInputMonitorMode(false);
        inputList.OnLine = null;
      }
      else if (command.Equals(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkIOConfigDiscreteDeviceEStop")))
      {
        ChangeInputMonitorMode(false);
        inputList.EStop = null;
      }
      else if (command.Equals(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkIOConfigDiscreteDeviceRunOnce")))
      {
        inputList.RunOnce = null;
      }
      else if (command.Equals(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkIOConfigDiscreteDeviceRunContinuously")))
      {
        inputList.RunContinuously = null;
      }
    }

    /// <summary>
    /// Shows the wait cursor while IOPostLoadSetup runs, restoring it even when the call throws;
    /// with no manager only the cursor changes.
    /// </summary>
    private void ChangeInputMonitorMode( bool state)
    {
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        if (JobManager != null)
          JobManager.IOPostLoadSetup(state);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }

    /// <summary>
    /// Clears the old command's slot only when there was one and it differs from the new command,
    /// so the slot just assigned is never cleared.
    /// </summary>
    private void ResetOldApplicationInputLine( CogIOInputLineInfoList iList, string newCommand, string oldCommand)
    {
      if (oldCommand != string.Empty && oldCommand != newCommand)
      {
        ResetApplicationInputCommandLine(iList, oldCommand); 
      }
    }

    private void SetApplicationInputCommand( string command, string oldCommand, string devName, int devIndex, int line)
    {
      try
      {
        ChangeInputMonitorMode(false);

        CogIOInputLineInfoList infoList = JobManager.IOInfoList.DiscreteInfoList.InputLineInfoList;

        if (command.Equals(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkIOConfigDiscreteDeviceOnLine")))
        {
          // CancelApplicationSelection returns true both when the slot already names this line and
          // when the user cancels; the slot is replaced only on false.
          if (infoList.OnLine != null)
          {
            if ((CancelApplicationSelection( infoList.OnLine, CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkIOConfigDiscreteDeviceOnLine"), devName, devIndex, line) == false))
            {
              infoList.OnLine = ReplaceCogIOInputLineInfo(infoList.OnLine, devName, devIndex, line);
            }

            ResetOldApplicationInputLine(infoList, command, oldCommand);
          }
          else
          {
            // The slot was free, so only the row's previous command needs clearing.
            if (oldCommand != string.Empty)
            {
              ResetApplicationInputCommandLine(infoList, oldCommand);
            }

            infoList.OnLine = new CogIOInputLineInfo(devName, devIndex, line);
          }
        }
        else if (command.Equals(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkIOConfigDiscreteDeviceEStop")))
        {
          if (infoList.EStop != null)
          {
            if ((CancelApplicationSelection( infoList.EStop, CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkIOConfigDiscreteDeviceEStop"), devName, devIndex, line) == false))
            {
              infoList.EStop = ReplaceCogIOInputLineInfo(infoList.EStop, devName, devIndex, line);
            }

            ResetOldApplicationInputLine(infoList, command, oldCommand);
          }
          else
          {
            if (oldCommand != string.Empty)
            {
              ResetApplicationInputCommandLine(infoList, oldCommand);
            }
            infoList.EStop = new CogIOInputLineInfo(devName, devIndex, line);
          }
        }
        else if (command.Equals(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkIOConfigDiscreteDeviceRunOnce")))
        {
          if (infoList.RunOnce != null)
          {
            if ((CancelApplicationSelection( infoList.RunOnce, CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkIOConfigDiscreteDeviceRunOnce"), devName, devIndex, line) == false))
            {
              infoList.RunOnce = ReplaceCogIOInputLineInfo(infoList.RunOnce, devName, devIndex, line);
            }

            ResetOldApplicationInputLine( infoList, command, oldCommand);
          }
          else
          {
            if (oldCommand != string.Empty)
            {
              ResetApplicationInputCommandLine(infoList, oldCommand);
            }

            infoList.RunOnce = new CogIOInputLineInfo(devName, devIndex, line);
          }
        }
        else if (command.Equals(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkIOConfigDiscreteDeviceRunContinuously")))
        {
          if (infoList.RunContinuously != null)
          {
            if ((CancelApplicationSelection( infoList.RunContinuously, CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkIOConfigDiscreteDeviceRunContinuously"), devName, devIndex, line) == false))
            {
              infoList.RunContinuously = ReplaceCogIOInputLineInfo(infoList.RunContinuously, devName, devIndex, line);
            }

            ResetOldApplicationInputLine(infoList, command, oldCommand);
          }
          else
          {
            if (oldCommand != string.Empty)
            {
              ResetApplicationInputCommandLine(infoList, oldCommand);
            }

            infoList.RunContinuously = new CogIOInputLineInfo(devName, devIndex, line);
          }
        }
      }
      finally
      {
        ChangeInputMonitorMode(true);
      }
    }

    /// <summary>
    /// Stores RunOnce or RunContinuously on a job; any other command is ignored.
    /// </summary>
    private void AssignInputCommandToJob( CogJob job, string devName, int devIndex, int line, string command)
    {
      if (command.Equals(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkIOConfigDiscreteDeviceRunOnce")))
      {
        job.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce = new CogIOInputLineInfo(devName, devIndex, line);
      }
      else if (command.Equals(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkIOConfigDiscreteDeviceRunContinuously")))
      {
        job.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously = new CogIOInputLineInfo(devName, devIndex, line);
      }
    }

    /// <summary>
    /// Assigns the command to each named job.
    /// </summary>
    private void AssignInputCommandToCogJobs(string[] jobNames, string devName, int devIndex, int line, string command)
    {
      for (int i = jobNames.Length - 1; i > -1; --i)
      {
        AssignInputCommandToJob(FindJob(jobNames[i]), devName, devIndex, line, command);
      }
    }

    /// <summary>
    /// Lists the named jobs that already hold the command, one line per job with device, index and
    /// line. A non-empty result ends with a line break.
    /// </summary>
    private string FindJobsAndDevicesUsingInputCommand( string[] jobNames, string command)
    {
      string results = "";
      CogIOInputLineInfo ili;

      for (int i = 0; i < JobManager.JobCount; ++i)
      {
        CogJob job = JobManager.Job(i);

        for (int j = 0; j < jobNames.Length; ++j)
        {
          if (job.Name == jobNames[j])
          {
            ili = CogIOHelper.GetCogJobInputCommandInfo(job, command);
            if (ili != null)
            {
              // Each entry starts on a new line: job name, then device name and index, then the
              // localized line word and number.
              results += "\r\n" +
                job.Name +
                " (" + ili.DeviceName + " - " +
                ili.DeviceIndex.ToString() + ", " + CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"Rkline") + " " +
                ili.InputLine.ToString() + ")";
            }
          }
        }
      }

      if (results != "")
        results += "\r\n";

      return results;
    }

    /// <summary>
    /// Same report for every job of the manager.
    /// </summary>
    private string FindJobsAndDevicesUsingInputCommand(string command)
    {
      string results = "";
      CogIOInputLineInfo ili;

      for (int i = 0; i < JobManager.JobCount; ++i)
      {
        ili = CogIOHelper.GetCogJobInputCommandInfo(JobManager.Job(i), command);
        if (ili != null)
        {
          results += "\r\n" +
            JobManager.Job(i).Name +
            " (" + ili.DeviceName + " - " +
            ili.DeviceIndex.ToString() + ", " + CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"Rkline") + " " +
            ili.InputLine.ToString() + ")";
        }
      }

      if (results != "")
        results += "\r\n";

      return results;
    }

    //check if command is already used by unique Job, if so, break connection, reset
    private bool CheckForCogJobsInputLines(string[] jobNames, string command, string devName, int devIndex, int line)
    {
      // An empty report means no listed job holds the command, so nothing is asked or removed.
      string results = FindJobsAndDevicesUsingInputCommand(jobNames, command);
      if (results != string.Empty)
      {
        if (System.Windows.Forms.MessageBox.Show(this, string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkInputCommandUsedByOtherJobs"), command, results, cogListView1.ActiveListViewItem.ViewItem.SubItems[OwnerNameField].Text, devName, devIndex.ToString(), line.ToString()), CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkAddColumnHeadersField"), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
        {
          return false;
        }

        // remove uses of the command
        // this also disables input line for CogJobs
        for (int i = 0; i < jobNames.Length; ++i)
        {
          CogJob job = FindJob(jobNames[i]);
          CogIOInputLineInfo info = CogIOHelper.GetCogJobInputCommandInfo(job, command);
          if (info != null)
          {
            CogIOHelper.RemoveInputLineFromCogJob(job, command);
            if (!CogIOHelper.InputLineStillUsed( job, info.DeviceName, info.DeviceIndex, info.InputLine))
            {
              EnableInputLine(info, false);
            }
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Binds a job command to a line for every job in the row's comma-joined owner text. Jobs
    /// already using the command elsewhere are confirmed and cleared, and an application slot
    /// holding it elsewhere is confirmed, disabled and cleared. The line's old job bindings are
    /// then replaced. Returns false, changing nothing further, on cancel.
    /// </summary>
    private bool SetIndividualJobInputCommand(string command, string devName, int devIndex, int line)
    {
      string[] names = cogListView1.ActiveListViewItem.ViewItem.SubItems[OwnerNameField].Text.Split(new char[] { ',' });

      CogIOInputLineInfoList iList = JobManager.IOInfoList.DiscreteInfoList.InputLineInfoList;

      if (command.Equals(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkIOConfigDiscreteDeviceRunOnce")))
      {
        if (!CheckForCogJobsInputLines(names, command, devName, devIndex, line))
          return false;

        // An application slot already on this very line also makes CancelApplicationSelection
        // return true, which ends the call with false.
        if (iList.RunOnce != null)
        {
          if (CancelApplicationSelection( iList.RunOnce, command, devName, devIndex, line, cogListView1.ActiveListViewItem.ViewItem.SubItems[OwnerNameField].Text))
          {
            return false;
          }

          EnableInputLine(iList.RunOnce, false);
          iList.RunOnce = null;
        }
      }
      else if (command.Equals(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkIOConfigDiscreteDeviceRunContinuously")))
      {
        if (!CheckForCogJobsInputLines(names, command, devName, devIndex, line))
          return false;

        if (iList.RunContinuously != null)
        {
          if (CancelApplicationSelection( iList.RunContinuously, command, devName, devIndex, line, cogListView1.ActiveListViewItem.ViewItem.SubItems[OwnerNameField].Text))
          {
            return false;
          }

          EnableInputLine(iList.RunContinuously, false);
          iList.RunContinuously = null;
        }
      }

      // Existing input bindings of this line are removed from the listed jobs before the new
      // command is assigned, so each job has one binding for the line.
      RemoveJobsInputLine(cogListView1.ActiveListViewItem.ViewItem.SubItems[OwnerNameField].Text, line);
      AssignInputCommandToCogJobs(names, devName, devIndex, line, command);

      return true;
    }

    /// <summary>
    /// Decides whether moving an application command should stop. Null means no conflict (false),
    /// the same device, index and line means nothing to move (true), otherwise the user decides and
    /// Cancel gives true. This overload also names the requesting jobs.
    /// </summary>
    private bool CancelApplicationSelection(CogIOInputLineInfo info, string signalName, string devName, int devIndex, int lineNumber, string jobNames)
    {
      if (info == null)
        return false;

      if (info.DeviceIndex == devIndex && 
        info.DeviceName == devName && 
        info.InputLine == lineNumber)
      {
        return true;
      }
      return System.Windows.Forms.MessageBox.Show(this, string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkInputCommandUsedByApplication"), signalName, info.DeviceName, info.DeviceIndex.ToString(), info.InputLine, jobNames, devName, devIndex.ToString(), lineNumber), CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkAddColumnHeadersField"), MessageBoxButtons.OKCancel) == DialogResult.Cancel;
    }

    /// <summary>
    /// Same rule as the other overload, with a message that names the target device and line
    /// instead of jobs.
    /// </summary>
    private bool CancelApplicationSelection(CogIOInputLineInfo info, string signalName, string devName, int devIndex, int lineNumber)
    {
      if (info == null)
        return false;

      if (info.DeviceIndex == devIndex && 
        info.DeviceName == devName && 
        info.InputLine == lineNumber)
      {
        return true;
      }
      return System.Windows.Forms.MessageBox.Show(this, string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkCompareCommandStringMessge"), signalName, info.DeviceName, info.DeviceIndex.ToString(), info.InputLine, devName + " - " + devIndex.ToString(), lineNumber), CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkAddColumnHeadersField"), MessageBoxButtons.OKCancel) == DialogResult.Cancel;
    }

    /// <summary>
    /// Applies a new input command to the active row. The same selection just closes the editor.
    /// Application owners take the command from any jobs using it, after confirmation; job owners
    /// go through SetIndividualJobInputCommand. Cancels close the editor without changes.
    /// </summary>
    private void inputCmdComboBox_SelectionChangeCommitted(object sender, EventArgs e)
    {
      CogIOListViewItem item = ListView.ActiveListViewItem.ViewItem as CogIOListViewItem;
      if (item == null)
      {
        return;
      }

      string newSelection = (string)inputCmdComboBox.SelectedItem;
      string preSelect = cogListView1.ActiveListViewItem.ViewItem.SubItems[InputOrOutputField].Text;
      if (preSelect == newSelection)
      {
        cogListView1.RemoveEmbeddedControl();
        return;
      }

      // The owner text decides between the application and the job path.
      if (cogListView1.ActiveListViewItem.ViewItem.SubItems[OwnerNameField].Text.StartsWith(_applicationString))
      {
        string results = CogIOHelper.FindJobsUsingInputCommand(JobManager, newSelection);

        if (results != string.Empty)
        {
          results = FindJobsAndDevicesUsingInputCommand(newSelection);

          if (System.Windows.Forms.MessageBox.Show(this, string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkInputCommandUsedByOtherJobs"), newSelection, results, _applicationString, Subject.DeviceName, (Subject as CogIODiscreteDevice).DeviceIndex, item.Line), CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),"RkAddColumnHeadersField"), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
          {
            cogListView1.RemoveEmbeddedControl();
            return;
          }

          // After confirmation, the jobs holding the command lose it before the application takes
          // it.
          CogIOHelper.ResetJobsUsingInputLine(JobManager, newSelection);
        }

        SetApplicationInputCommand(newSelection, preSelect, Subject.DeviceName, (Subject as CogIODiscreteDevice).DeviceIndex, item.Line);
      }
      else
      {
        if (!SetIndividualJobInputCommand(newSelection, Subject.DeviceName, (Subject as CogIODiscreteDevice).DeviceIndex, item.Line))
        {
          cogListView1.RemoveEmbeddedControl();
          return;
        }
      }

      cogListView1.ActiveListViewItem.ViewItem.SubItems[InputOrOutputField].Text = newSelection;
      cogListView1.RemoveEmbeddedControl();
      // All rows are refreshed, because other lines may have lost the command.
      RefreshAllItems();
    }

    /// <summary>
    /// Escape closes the open combo editor.
    /// </summary>
    private void ComboBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      Keys key = e.KeyCode;
      if (key == Keys.Escape)
      {
        cogListView1.RemoveEmbeddedControl();
      }
    }

    #endregion

    #region Disposal

    /// <summary>
    /// boldFont is disposed before the base class.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      boldFont.Dispose();
      base.Dispose(disposing);
    }

    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Builds the list view and the designer-made editors. The editor instances are shared and
    /// embedded into cells on demand. The owner list items here are placeholders, replaced by job
    /// names when UpdateOwnerComboBox runs with jobs, and the pulse-width editor is limited to 5 to
    /// 6000 in steps of 5.
    /// </summary>
    private void InitializeComponent()
    {
      this.cogListView1 = new Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIOListView();
      this.ownerComboBox = new System.Windows.Forms.ComboBox();
      this.textBox1 = new System.Windows.Forms.TextBox();
      this.polarityComboBox = new System.Windows.Forms.ComboBox();
      this.ownerListBox = new System.Windows.Forms.CheckedListBox();
      this.biDirectionComboBox = new System.Windows.Forms.ComboBox();
      this.pulseWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
      ((System.ComponentModel.ISupportInitialize)(this.pulseWidthNumericUpDown)).BeginInit();
      this.SuspendLayout();
      // 
      // cogListView1
      // 
      this.cogListView1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cogListView1.FullRowSelect = true;
      this.cogListView1.GridLines = true;
      this.cogListView1.HideSelection = false;
      this.cogListView1.Location = new System.Drawing.Point(0, 0);
      this.cogListView1.MultiSelect = false;
      this.cogListView1.Name = "cogListView1";
      this.cogListView1.Size = new System.Drawing.Size(494, 412);
      this.cogListView1.TabIndex = 14;
      this.cogListView1.UseCompatibleStateImageBehavior = false;
      this.cogListView1.View = System.Windows.Forms.View.Details;
      this.cogListView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cogListView1_MouseUp);
      this.cogListView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.cogListView1_ColumnClick);
      this.cogListView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cogListView1_MouseDown);
      // 
      // ownerComboBox
      // 
      this.ownerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ownerComboBox.Location = new System.Drawing.Point(97, 132);
      this.ownerComboBox.Name = "ownerComboBox";
      this.ownerComboBox.Size = new System.Drawing.Size(121, 21);
      this.ownerComboBox.TabIndex = 18;
      this.ownerComboBox.Visible = false;
      this.ownerComboBox.SelectionChangeCommitted += new System.EventHandler(this.OwnerComboBox_SelectionChangeCommitted);
      this.ownerComboBox.DropDown += new System.EventHandler(this.OwnerComboBox_DropDown);
      // 
      // textBox1
      // 
      this.textBox1.Location = new System.Drawing.Point(251, 236);
      this.textBox1.Name = "textBox1";
      this.textBox1.Size = new System.Drawing.Size(100, 20);
      this.textBox1.TabIndex = 21;
      this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.textBox1.WordWrap = false;
      this.textBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyUp);
      // 
      // polarityComboBox
      // 
      this.polarityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.polarityComboBox.Location = new System.Drawing.Point(187, 196);
      this.polarityComboBox.Name = "polarityComboBox";
      this.polarityComboBox.Size = new System.Drawing.Size(121, 21);
      this.polarityComboBox.TabIndex = 22;
      this.polarityComboBox.SelectionChangeCommitted += new System.EventHandler(this.PolarityComboBox_SelectionChangeCommitted);
      // 
      // ownerListBox
      // 
      this.ownerListBox.Items.AddRange(new object[] {
            "CogJob1",
            "CogJob2",
            "CogJob3",
            "CogJob4"});
      this.ownerListBox.Location = new System.Drawing.Point(187, 70);
      this.ownerListBox.Name = "ownerListBox";
      this.ownerListBox.Size = new System.Drawing.Size(191, 244);
      this.ownerListBox.TabIndex = 23;
      this.ownerListBox.ThreeDCheckBoxes = true;
      // 
      // biDirectionComboBox
      // 
      this.biDirectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.biDirectionComboBox.Location = new System.Drawing.Point(180, 124);
      this.biDirectionComboBox.Name = "biDirectionComboBox";
      this.biDirectionComboBox.Size = new System.Drawing.Size(121, 21);
      this.biDirectionComboBox.TabIndex = 24;
      this.biDirectionComboBox.SelectionChangeCommitted += new System.EventHandler(this.BiDirectionChangeCommitted);
      // 
      // pulseWidthNumericUpDown
      // 
      this.pulseWidthNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
      this.pulseWidthNumericUpDown.Location = new System.Drawing.Point(128, 126);
      this.pulseWidthNumericUpDown.Maximum = new decimal(new int[] {
            6000,
            0,
            0,
            0});
      this.pulseWidthNumericUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
      this.pulseWidthNumericUpDown.Name = "pulseWidthNumericUpDown";
      this.pulseWidthNumericUpDown.Size = new System.Drawing.Size(120, 20);
      this.pulseWidthNumericUpDown.TabIndex = 25;
      this.pulseWidthNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.pulseWidthNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
      // 
      // CogIOConfigDiscreteDevice
      // 
      this.Controls.Add(this.cogListView1);
      this.Controls.Add(this.ownerComboBox);
      this.Controls.Add(this.textBox1);
      this.Controls.Add(this.polarityComboBox);
      this.Controls.Add(this.biDirectionComboBox);
      this.Controls.Add(this.ownerListBox);
      this.Controls.Add(this.pulseWidthNumericUpDown);
      this.Name = "CogIOConfigDiscreteDevice";
      this.Size = new System.Drawing.Size(494, 412);
      ((System.ComponentModel.ISupportInitialize)(this.pulseWidthNumericUpDown)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

  }
}
