/*
 * A WinForms user control for editing the line-scan encoder settings of an acquisition subject,
 * meaning the Subject it inherits from its base class. LineScanTab refreshes the whole panel: it
 * reads the subject's ICogAcqSettingInfo to decide which controls are visible and enabled, and it
 * loads the current step, resolution and counter values. Edits made in the UI either run a Handle*
 * method at once or, while the subject is in use, are queued on mPropertyProvider.DelegateQueue.
 * ValuesChanged carries changes made on the subject back into the controls. A timer polls the live
 * encoder count into a label, and several checkboxes are bound to subject properties through
 * mPropertyProvider paths, so no handlers for them appear here.
 */
#region Using directives

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation.Resources;

#endregion

namespace Cognex.VisionPro
{
/// <summary>
/// Hosted by a CogAcqFifoCtlV2 parent, which supplies IsValidFifo and the tooltip service used
/// throughout.
/// </summary>
public class CogAcqLineScanEdit : CogAcqLineScanEditBase 
{
  /// <summary>
  /// Owning control, passed to the constructor and null when the default constructor is used; only
  /// SetToolTips checks it for null before use.
  /// </summary>
  private CogAcqFifoCtlV2 m_parent;

  /// <summary>
  /// Container that owns timer1, because the timer is constructed with it, so disposing it in
  /// Dispose also disposes the timer.
  /// </summary>
  private System.ComponentModel.IContainer components;		
  private System.Windows.Forms.GroupBox grpEncoderCounter;
  private System.Windows.Forms.Label lblEncoderCounter;
  private System.Windows.Forms.Button cmdEncoderCounterReset;
  private System.Windows.Forms.CheckBox chkUpdateDynamically;
  private System.Windows.Forms.Label lblUpdateIntervalMs;
  private Implementation.CogNumericUpDown numEncoderUpdateInterval;
  private System.Windows.Forms.Label lblEncoderCount;
  private System.Windows.Forms.Label lblUpdateInterval;
  private System.Windows.Forms.GroupBox grpEncoderSettings;
  private Implementation.CogNumericUpDown numStartAcqOnEncoderCount;
  private System.Windows.Forms.CheckBox chkPositiveAcquireDirection;
  private System.Windows.Forms.GroupBox grpStepsPerLine;
  private Implementation.CogNumericUpDown numSteps;
  private System.Windows.Forms.Label lblSteps;
  private System.Windows.Forms.Label lblResolution;
  private System.Windows.Forms.ComboBox cboResolution;
  private System.Windows.Forms.CheckBox chkIgnoreBECBA;
  private System.Windows.Forms.CheckBox chkUseSingleChannel;
  private System.Windows.Forms.Label lblStartOnCount;
  private System.Windows.Forms.CheckBox chkIgnoreTooFastEncoder;
  private System.Windows.Forms.CheckBox chkUseTestEncoder;
  /// <summary>
  /// Polls CurrentEncoderCount into lblEncoderCount while chkUpdateDynamically is checked; its
  /// Interval follows numEncoderUpdateInterval, which defaults to 100 ms with a minimum of 1.
  /// </summary>
  private System.Windows.Forms.Timer timer1;

  /// <summary>
  /// Not in use, no delegate queuing and no parent, so SetToolTips does nothing for an instance
  /// built this way.
  /// </summary>
  public CogAcqLineScanEdit() : this(false, false, null)
  {
  }

  /// <summary>
  /// The base receives false for the in-use flag, and SubjectInUse is assigned from the argument
  /// afterwards; InitializeComponent must run first because localize and SetToolTips write to the
  /// controls it creates.
  /// </summary>
  public CogAcqLineScanEdit(bool subjectInUse, bool enableDelegateQueuing, CogAcqFifoCtlV2 parent): base(false,enableDelegateQueuing)
  {
    // This call is required by the Windows.Forms Designer.
    InitializeComponent();
    SubjectInUse = subjectInUse;
    // Set parent
    m_parent = parent;

    // localize
    localize();

    // tooltips
    SetToolTips();
  }


  /// <summary>
  /// Rebuilds visibility, enablement and values from the current Subject; any exception, including
  /// the NotSupportedException below, ends in a message box instead of propagating.
  /// </summary>
  public override void LineScanTab()
  {
    AssertSafe();
    try
    {
      grpEncoderSettings.Enabled = m_parent.IsValidFifo;

      // Subjects that own range-image parameters are rejected here, and the catch at the end turns
      // this into a localized error message.
      if (Subject != null && Subject.OwnedRangeImageParams != null)
      {
          throw new System.NotSupportedException();
      }
      else   // Normal video source configuration
      {
        lblStartOnCount.Visible = true;
        numStartAcqOnEncoderCount.Visible = true;
        numStartAcqOnEncoderCount.Enabled = this.EnableStartAcqOnEncoderCount;
        chkIgnoreBECBA.Visible = true;

        grpEncoderCounter.Visible = true;

        // Encoder set up fields

        numSteps.ValueChanged -= new System.EventHandler(this.numSteps_ValueChanged);
        // The ValueChanged handler is detached around this step so that any Value change caused by
        // setting Maximum is not written back to the subject.
        numSteps.Maximum = 4095;
        this.m_parent.SetToolTip(numSteps, "RkNumStepsSetupToolTip");
        this.m_parent.SetToolTip(lblSteps, "RkNumStepsSetupToolTip");
        numSteps.ValueChanged += new System.EventHandler(this.numSteps_ValueChanged);

        // Moves both lower checkboxes down by the counter group's height when the test-encoder box
        // starts above that group's bottom edge; with the designer layout 197 is not less than 119
        // + 72 = 191, so nothing moves, and after one shift the test normally fails, which keeps
        // repeated calls from shifting again.
        if (chkUseTestEncoder.Location.Y < grpEncoderCounter.Height + grpEncoderCounter.Location.Y)
        {
            chkUseTestEncoder.Location = new Point(chkUseTestEncoder.Location.X, chkUseTestEncoder.Location.Y + grpEncoderCounter.Height);
            chkIgnoreTooFastEncoder.Location = new Point(chkIgnoreTooFastEncoder.Location.X, chkIgnoreTooFastEncoder.Location.Y + grpEncoderCounter.Height);
        }

        // A null Subject gives a null settings; a subject that does not implement the interface
        // throws InvalidCastException, which is caught below.
        ICogAcqSettingInfo settings = (ICogAcqSettingInfo)this.Subject;
        bool isPresent;
        // Two forms of test follow: some controls are shown when settings is null or reports the
        // setting as not present, others only when settings is non-null and reports it present, so
        // the two forms give opposite results when settings is null.
        isPresent = (settings == null || settings.IsPresent((int)CogAcqSettingConstants.AcquireMotionFilterWindow) == false);
        grpStepsPerLine.Visible = isPresent;
        if (isPresent == true)
        {
            int acqMotionFilterWindow; int acqMotionFilterWindowLevel;
            // Only the first out value is shown; HandleNumStepsValueChanged passes the second back
            // unchanged when it writes.
            Subject.OwnedLineScanParams.GetStepsPerLine(out acqMotionFilterWindow, out acqMotionFilterWindowLevel);

            numSteps.Enabled = true;
            // The handler is attached again at this point, so this assignment fires
            // numSteps_ValueChanged; HandleNumStepsValueChanged then finds the value equal and
            // writes nothing. A value outside 1 to 4095 throws and is reported by the catch.
            numSteps.Value = acqMotionFilterWindow; 
        }

        // Check to see if the control should show the Positive Acquire Direction control.
        isPresent = (settings == null || settings.IsPresent((int)CogAcqSettingConstants.AcquireDirection) == false);
        chkPositiveAcquireDirection.Visible = isPresent;

        // the control shows the start on count.  Check to see if it should also show the start on count control.
        isPresent = (settings != null && settings.IsPresent((int)CogAcqSettingConstants.StartAcqOnEncoderCount) == true);
        numStartAcqOnEncoderCount.Visible = isPresent;
        lblStartOnCount.Visible = isPresent;

        // the control shows the Ignore BECBA.  Check to see if it should also show the Ignore BECBA control.
        isPresent = (settings != null && settings.IsPresent((int)CogAcqSettingConstants.IgnoreBackwardsMotionBetweenAcquires) == true);
        chkIgnoreBECBA.Visible = isPresent;

        // the control shows the Resolution control.  Check to see if it should also show the Resolution control.
        isPresent = (settings != null && settings.IsPresent((int)CogAcqSettingConstants.EncoderResolution) == true);
        lblResolution.Visible = isPresent;
        cboResolution.Visible = isPresent;
        if (isPresent == true)
        {
            // Replaces the designer's items with localized strings;
            // HandleResolutionSelectionChangeCommitted compares against these same strings, so the
            // two lists must stay identical. If EncoderResolution matches none of the three
            // checks, SelectedIndex stays at -1 after the Clear.
            cboResolution.Items.Clear();
            cboResolution.Items.AddRange(new object[] { CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.cboResolution0GUI),
                                                          CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.cboResolution1GUI),
                                                          CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.cboResolution2GUI)});
            if (Subject.OwnedLineScanParams.EncoderResolution == CogEncoderResolutionConstants.ONEX)
            {
                cboResolution.SelectedIndex = 0;
            }
            if (Subject.OwnedLineScanParams.EncoderResolution == CogEncoderResolutionConstants.TWOX)
            {
                cboResolution.SelectedIndex = 1;
            }
            if (Subject.OwnedLineScanParams.EncoderResolution == CogEncoderResolutionConstants.FOURX)
            {
                cboResolution.SelectedIndex = 2;
            }
        }

        // the control shows the Single Channel Encoder control.  Check to see if it should also show the Use Single Channel control.
        isPresent = (settings != null && settings.IsPresent((int)CogAcqSettingConstants.UseSingleChannel) == true);
        chkUseSingleChannel.Visible = isPresent;
        // Runs after the single-channel box's visibility is set so that resolution and start-count
        // enablement reflect its current checked state.
        SingleChannelEnables();

        // the control shows Encoder Counter.  Check to see if it should also show Encoder Counter.
        isPresent = (settings == null || settings.IsPresent((int)CogAcqSettingConstants.CurrentEncoderCount) == false);
        // Non-short-circuit & on two bools: the group is shown only when the FIFO is valid and the
        // test above passed.
        grpEncoderCounter.Visible = m_parent.IsValidFifo & isPresent;

        if (isPresent == true)
        {
            grpEncoderCounter.Enabled = m_parent.IsValidFifo;

            // The control shows the ResetCounter.  Check to see if it should also show the ResetCounter control.
            isPresent = (settings == null || settings.IsPresent((int)CogAcqSettingConstants.LineScanResetCounter) == false);
            cmdEncoderCounterReset.Visible = isPresent;

            chkUpdateDynamically.Enabled = true;
            numEncoderUpdateInterval.Enabled = true;
            // Clears any count left from a previous subject; timer ticks fill it again.
            lblEncoderCount.Text = "";
        }

        isPresent = (settings == null || settings.IsPresent((int)CogAcqSettingConstants.Testencoder) == false);
        chkUseTestEncoder.Visible = isPresent;

        chkUseTestEncoder.Enabled = m_parent.IsValidFifo;
        // Unlike the test-encoder box, this box is shown only when settings exists and reports the
        // setting present.
        chkIgnoreTooFastEncoder.Visible = (settings != null && settings.IsPresent((int)CogAcqSettingConstants.IgnoreTooFastEncoder));
        chkIgnoreTooFastEncoder.Enabled = m_parent.IsValidFifo;
      }
    }
    catch (Exception exc)
    {
      // The localized LineScanTab resource is used as a format template with the exception message
      // as its argument.
      displayMessage(String.Format(CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.LineScanTab), exc.Message));
    }
  }

  /// <summary>
  /// Each of the four Handle* routes follows this rule: act at once when the subject is idle, queue
  /// the handler when it is in use and queuing is on, and otherwise throw NotSupportedException out
  /// of the event handler.
  /// </summary>
  private void numSteps_ValueChanged(object sender, System.EventArgs e)
  {
    if (SubjectInUse == false)
    {
      HandleNumStepsValueChanged();
    }
    else
    {
      if (EnableDelegateQueuing)
      {
        mPropertyProvider.DelegateQueue.Enqueue(
          new Implementation.DelegateQueueItem(
          new System.Windows.Forms.MethodInvoker(this.HandleNumStepsValueChanged), null));
      }
      else
      {
        throw new System.NotSupportedException();
      }                                                               
    }
  }

  private void cboResolution_SelectionChangeCommitted(object sender, System.EventArgs e)
  {
      if (SubjectInUse == false)
      {
          HandleResolutionSelectionChangeCommitted();
      }
      else
      {
          if (EnableDelegateQueuing)
          {
              mPropertyProvider.DelegateQueue.Enqueue(
                new Implementation.DelegateQueueItem(
                new System.Windows.Forms.MethodInvoker(this.HandleResolutionSelectionChangeCommitted), null));
          }
          else
          {
              throw new System.NotSupportedException();
          }
      }
  }

  private void chkUpdateDynamically_CheckedChanged(object sender, System.EventArgs e)
  {
    if (SubjectInUse == false)
    {
      HandleUpdateDynamicallyCheckedChanged();
    }
    else
    {
      if (EnableDelegateQueuing)
      {
        mPropertyProvider.DelegateQueue.Enqueue(
          new Implementation.DelegateQueueItem(
          new System.Windows.Forms.MethodInvoker(this.HandleUpdateDynamicallyCheckedChanged), null));
      }
      else
      {
        throw new System.NotSupportedException();
      }                                                               
    }
  }

  private void cmdEncoderCounterReset_Click(object sender, System.EventArgs e)
  {
    if (SubjectInUse == false)
    {
      HandleEncoderCounterResetClick();
    }
    else
    {
      if (EnableDelegateQueuing)
      {
        mPropertyProvider.DelegateQueue.Enqueue(
          new Implementation.DelegateQueueItem(
          new System.Windows.Forms.MethodInvoker(this.HandleEncoderCounterResetClick), null));
      }
      else
      {
        throw new System.NotSupportedException();
      }                                                               
    }
  }

  /// <summary>
  /// True only when the FIFO is valid, trigger and profile-camera params both exist, the trigger
  /// model is Auto or Semi, and the camera mode is ContinuousScan; for example, an Auto trigger
  /// with any other camera mode gives false. Subject itself is dereferenced without a check here.
  /// </summary>
  private bool EnableStartAcqOnEncoderCount
  {
      get
      {
          if (!m_parent.IsValidFifo || Subject.OwnedTriggerParams == null || Subject.OwnedProfileCameraParams == null)
          {
              return false;
          }
          else
          {
          return ((Subject.OwnedTriggerParams.TriggerModel == CogAcqTriggerModelConstants.Auto ||
                  Subject.OwnedTriggerParams.TriggerModel == CogAcqTriggerModelConstants.Semi)
                  &&
                      Subject.OwnedProfileCameraParams.CameraMode == CogAcqCameraModeConstants.ContinuousScan);
          }
      }
   }

   /// <summary>
   /// Changes only Enabled; visibility decided by LineScanTab is left as it is.
   /// </summary>
   public override void EnableLineScan(Boolean status)
   {
       grpEncoderSettings.Enabled = status;
       grpEncoderCounter.Enabled = status;
       chkUseTestEncoder.Enabled = status;
       chkIgnoreTooFastEncoder.Enabled = status;
   }

   /// <summary>
   /// Ticking single channel disables the resolution combo and the start-count box; GigE transport
   /// subjects return early and leave their enablement unchanged.
   /// </summary>
   private void SingleChannelEnables()
   {
       if (Subject != null && Subject.OwnedGigEVisionTransportParams != null)
       {
           return;     // Always AB
       }
       bool singleChannel = chkUseSingleChannel.Checked;
       cboResolution.Enabled = !singleChannel;
       // Subject != null is evaluated before EnableStartAcqOnEncoderCount, so the short-circuit
       // keeps that property from dereferencing a null Subject.
       numStartAcqOnEncoderCount.Enabled = !singleChannel && Subject != null && this.EnableStartAcqOnEncoderCount;
   }


   /// <summary>
   /// Only adjusts enablement and is never queued; the subject write for this checkbox goes through
   /// its mPropertyProvider binding.
   /// </summary>
   private void chkUseSingleChannel_CheckedChanged(object sender, System.EventArgs e)
   {
       SingleChannelEnables();
   }

   #region Event handlers with UI setting and CTQ callback

   /// <summary>
   /// Applied directly, not queued, because it only changes the polling rate; the control's minimum
   /// of 1 keeps the interval above zero, which Timer.Interval requires.
   /// </summary>
   private void numEncoderUpdateInterval_ValueChanged(object sender, System.EventArgs e)
   {
     try
     {
       timer1.Interval = Convert.ToInt32(numEncoderUpdateInterval.Value);
     }
     catch (Exception exc)
     {
       displayMessage(String.Format(CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.NumEncoderUpdateInterval), exc.Message));
     }
   }
   #endregion
    #region GUI event handlers, to be queued if subject in use

   /// <summary>
   /// Reads the current steps and level pair and writes only when the steps differ, keeping the
   /// level; for example, subject (5, 2) with numSteps at 8 calls SetStepsPerLine(8, 2). The
   /// equality check stops echoes when LineScanTab or ValuesChanged set numSteps themselves.
   /// </summary>
   private void HandleNumStepsValueChanged()
   {
     AssertSafe();
     if (Subject == null || Subject.OwnedLineScanParams == null)
     {
       return;
     }

     try
     {
       int acqMotionFilterWindow; int acqMotionFilterWindowLevel;
       Subject.OwnedLineScanParams.GetStepsPerLine(out acqMotionFilterWindow, out acqMotionFilterWindowLevel);
       if (acqMotionFilterWindow != numSteps.Value)
       {
           Subject.OwnedLineScanParams.SetStepsPerLine((int)numSteps.Value, acqMotionFilterWindowLevel);
       }
     }
     catch (Exception exc)
     {
       // if we've been disposed, do nothing
       if (Subject == null)
       {
         return;
       }
       displayMessage(String.Format(CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.NumSteps), exc.Message));
     }
   }


   /// <summary>
   /// Pauses the timer so no tick reads the counter during the reset, then restores the timer's
   /// earlier state whether the reset succeeds or throws. Without a subject it stops polling and
   /// clears the label.
   /// </summary>
   private void HandleEncoderCounterResetClick()
   {
     AssertSafe();
     if (Subject == null || Subject.OwnedLineScanParams == null)
     {
       timer1.Enabled = false;
       lblEncoderCount.Text = "";
       return;
     }

     bool timeEnabled = timer1.Enabled;
     try
     {
       timer1.Enabled = false;
       Subject.OwnedLineScanParams.ResetCounter();
       lblEncoderCount.Text = "";
       timer1.Enabled = timeEnabled;
     }
     catch (Exception exc)
     {
       timer1.Enabled = timeEnabled;
       displayMessage(String.Format(CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.CmdEncoderCounterReset_Click), exc.Message));
     }
   }


   /// <summary>
   /// Polling follows the checkbox; unchecking also clears the label so no frozen count stays on
   /// screen.
   /// </summary>
   private void HandleUpdateDynamicallyCheckedChanged()
   {
     AssertSafe();
     if (Subject == null || Subject.OwnedLineScanParams == null)
     {
       timer1.Enabled = false;
       return;
     }

     timer1.Enabled = chkUpdateDynamically.Checked;
     if (chkUpdateDynamically.Checked == false)
     {
       lblEncoderCount.Text = "";
     }
   }

   #endregion
   
   #region helper methods

   /// <summary>
   /// The message box is owned by this control and always uses the same caption.
   /// </summary>
   private void displayMessage(string msg)
   {
     System.Windows.Forms.MessageBox.Show(this, msg, "CogAcqLineScan");
   }

   /// <summary>
   /// Replaces the designer's "~"-prefixed placeholder texts with localized strings; the resolution
   /// combo items are localized separately in LineScanTab.
   /// </summary>
   public void localize()
   {
     // encoder settings
     grpEncoderSettings.Text = CogLocalizer.GetString(
       typeof(CogControlsResourceKeys), CogControlsResourceKeys.grpEncoderSettingsGUI);
     grpStepsPerLine.Text = CogLocalizer.GetString(
       typeof(CogControlsResourceKeys), CogControlsResourceKeys.grpStepsPerLineGUI);
     lblSteps.Text = CogLocalizer.GetString(
       typeof(CogControlsResourceKeys), CogControlsResourceKeys.lblStepsGUI);
     chkPositiveAcquireDirection.Text = CogLocalizer.GetString(
       typeof(CogControlsResourceKeys), CogControlsResourceKeys.chkPositiveAcquireDirectionGUI);

     // encoder counter
     grpEncoderCounter.Text = CogLocalizer.GetString(
       typeof(CogControlsResourceKeys), CogControlsResourceKeys.grpEncoderCounterGUI);
     chkUpdateDynamically.Text = CogLocalizer.GetString(
       typeof(CogControlsResourceKeys), CogControlsResourceKeys.chkUpdateDynamicallyGUI);
     lblUpdateInterval.Text = CogLocalizer.GetString(
       typeof(CogControlsResourceKeys), CogControlsResourceKeys.lblUpdateIntervalGUI);
     cmdEncoderCounterReset.Text = CogLocalizer.GetString(
       typeof(CogControlsResourceKeys), CogControlsResourceKeys.cmdEncoderCounterResetGUI);
     lblEncoderCounter.Text = CogLocalizer.GetString(
       typeof(CogControlsResourceKeys), CogControlsResourceKeys.lblEncoderCounterGUI);

     chkUseTestEncoder.Text = CogLocalizer.GetString(
         typeof(CogControlsResourceKeys), CogControlsResourceKeys.z_chkUseTestEncoderGUI);

     chkUseSingleChannel.Text = CogLocalizer.GetString(
         typeof(CogControlsResourceKeys), CogControlsResourceKeys.chkUseSingleChannelGUI);
     chkIgnoreBECBA.Text = CogLocalizer.GetString(
         typeof(CogControlsResourceKeys), CogControlsResourceKeys.chkIgnoreBECBAGUI);
     lblStartOnCount.Text = CogLocalizer.GetString(
         typeof(CogControlsResourceKeys), CogControlsResourceKeys.z_lblStartOnCountGUI);

     lblResolution.Text = CogLocalizer.GetString(
         typeof(CogControlsResourceKeys), CogControlsResourceKeys.z_lblEncoderResolutionGUI);

     chkIgnoreTooFastEncoder.Text = CogLocalizer.GetString(
     typeof(CogControlsResourceKeys), CogControlsResourceKeys.chkIgnoreTooFastEncoder);
   }

   /// <summary>
   /// Registers a resource key per control with the parent; numSteps and lblSteps get their key set
   /// again in every LineScanTab call.
   /// </summary>
   public void SetToolTips()
   {
      if (m_parent == null)
      {
         return;
      }
      m_parent.SetToolTip(lblSteps, "RkNumStepsSetupToolTip");
      m_parent.SetToolTip(lblUpdateInterval, "RkLblUpdateInterval");
      m_parent.SetToolTip(lblEncoderCount, "RkLblEncoderCount");
      m_parent.SetToolTip(lblEncoderCounter, "RkLblEncoderCounter");
      m_parent.SetToolTip(cmdEncoderCounterReset, "RkCmdEncoderCounterReset");
      m_parent.SetToolTip(chkIgnoreBECBA, "RkChkIgnoreBECBA");
      m_parent.SetToolTip(cboResolution, "RkCboResolution");
      m_parent.SetToolTip(numStartAcqOnEncoderCount, "RkNumStartAcqOnEncoderCount");
      m_parent.SetToolTip(numSteps, "RkNumStepsSetupToolTip");
      m_parent.SetToolTip(numEncoderUpdateInterval, "RkNumEncoderUpdateIntervalSetupToolTip");
      m_parent.SetToolTip(chkPositiveAcquireDirection, "RkChkPositiveAcquireDirection");
      m_parent.SetToolTip(chkUseTestEncoder, "RkChkUseTestEncoder");
      m_parent.SetToolTip(chkUpdateDynamically, "RkChkUpdateDynamicallySetupToolTip");
      m_parent.SetToolTip(chkUseSingleChannel, "RkChkUseSingleChannel");
      m_parent.SetToolTip(chkIgnoreTooFastEncoder, "RkTipIgnoreTooFastEncoder");
   }


   /// <summary>
   /// Maps the selected localized text back to the enum, checking 4x first; a null or unmatched
   /// selection writes nothing. Subject and its line-scan params are used without a null check.
   /// </summary>
   private void HandleResolutionSelectionChangeCommitted()
   {
       AssertSafe();

       string selectedResolution = cboResolution.SelectedItem as string;

       if (selectedResolution == CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.cboResolution2GUI))
       {
           Subject.OwnedLineScanParams.EncoderResolution = CogEncoderResolutionConstants.FOURX;
           return;
       }
       if (selectedResolution == CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.cboResolution1GUI))
       {
           Subject.OwnedLineScanParams.EncoderResolution = CogEncoderResolutionConstants.TWOX;
           return;
       }
       if (selectedResolution == CogLocalizer.GetString(typeof(CogControlsResourceKeys), CogControlsResourceKeys.cboResolution0GUI))
       {
           Subject.OwnedLineScanParams.EncoderResolution = CogEncoderResolutionConstants.ONEX;
       }
   }
   #endregion
                                          

   #region response to subject change

   /// <summary>
   /// StateFlags is compared with ==, so only events whose flags equal a single listed constant are
   /// handled; an event that combines several flags matches none of these branches.
   /// </summary>
   public override void ValuesChanged(object sender, CogChangedEventArgs e)
   {
     if (e.StateFlags == (long)CogAcqLineScanParamsFlags.STEPS_PER_LINE_CHANGED)
     {
       int acqMotionFilterWindow; int acqMotionFilterWindowLevel;
       Subject.OwnedLineScanParams.GetStepsPerLine(out acqMotionFilterWindow, out acqMotionFilterWindowLevel);
       // This fires numSteps_ValueChanged, and HandleNumStepsValueChanged then sees equal values
       // and does not write back.
       numSteps.Value = acqMotionFilterWindow;
       return;
     }

     if (e.StateFlags == (long)CogAcqLineScanParamsFlags.ENCODER_RESOLUTION_CHANGED || 
         e.StateFlags == (long)CogAcqParamsFlags.USE_SINGLE_CHANNEL_CHANGED ||
         e.StateFlags == (long)CogAcqParamsFlags.ALL_VALUES_CHANGED)
     {
         // For USE_SINGLE_CHANNEL_CHANGED and ALL_VALUES_CHANGED the block makes no change; only a
         // resolution change updates the combo.
         if (e.StateFlags == (long)CogAcqLineScanParamsFlags.ENCODER_RESOLUTION_CHANGED && Subject.OwnedLineScanParams != null)
         { 
         // Uses the enum's integer value directly as the index, whereas LineScanTab maps ONEX,
         // TWOX and FOURX to 0, 1 and 2 explicitly.
         cboResolution.SelectedIndex = (int)Subject.OwnedLineScanParams.EncoderResolution;
         }
     }
   }
   #endregion

   /// <summary>
   /// Runs on the UI thread once per interval, 100 ms by default, while polling is on.
   /// </summary>
   private void timer1_Tick(object sender, System.EventArgs e)
   {
     lblEncoderCount.Text = Subject.OwnedLineScanParams.CurrentEncoderCount.ToString();
   }

   /// <summary> 
   /// Clean up any resources being used.
   /// </summary>
   protected override void Dispose( bool disposing )
   {
     // Only when disposing managed resources is the container released, which also disposes
     // timer1.
     if( disposing )
     {
       if(components != null)
       {
         components.Dispose();
       }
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
      this.grpEncoderCounter = new System.Windows.Forms.GroupBox();
      this.lblEncoderCounter = new System.Windows.Forms.Label();
      this.cmdEncoderCounterReset = new System.Windows.Forms.Button();
      this.chkUpdateDynamically = new System.Windows.Forms.CheckBox();
      this.lblUpdateIntervalMs = new System.Windows.Forms.Label();
      this.numEncoderUpdateInterval = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblEncoderCount = new System.Windows.Forms.Label();
      this.lblUpdateInterval = new System.Windows.Forms.Label();
      this.grpEncoderSettings = new System.Windows.Forms.GroupBox();
      this.numStartAcqOnEncoderCount = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.chkPositiveAcquireDirection = new System.Windows.Forms.CheckBox();
      this.grpStepsPerLine = new System.Windows.Forms.GroupBox();
      this.numSteps = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblSteps = new System.Windows.Forms.Label();
      this.lblResolution = new System.Windows.Forms.Label();
      this.cboResolution = new System.Windows.Forms.ComboBox();
      this.chkIgnoreBECBA = new System.Windows.Forms.CheckBox();
      this.chkUseSingleChannel = new System.Windows.Forms.CheckBox();
      this.lblStartOnCount = new System.Windows.Forms.Label();
      this.chkIgnoreTooFastEncoder = new System.Windows.Forms.CheckBox();
      this.chkUseTestEncoder = new System.Windows.Forms.CheckBox();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.grpEncoderCounter.SuspendLayout();
      this.grpEncoderSettings.SuspendLayout();
      this.grpStepsPerLine.SuspendLayout();
      this.SuspendLayout();
      // 
      // grpEncoderCounter
      // 
      this.grpEncoderCounter.Controls.Add(this.lblEncoderCounter);
      this.grpEncoderCounter.Controls.Add(this.cmdEncoderCounterReset);
      this.grpEncoderCounter.Controls.Add(this.chkUpdateDynamically);
      this.grpEncoderCounter.Controls.Add(this.lblUpdateIntervalMs);
      this.grpEncoderCounter.Controls.Add(this.numEncoderUpdateInterval);
      this.grpEncoderCounter.Controls.Add(this.lblEncoderCount);
      this.grpEncoderCounter.Controls.Add(this.lblUpdateInterval);
      this.grpEncoderCounter.Location = new System.Drawing.Point(4, 119);
      this.grpEncoderCounter.Name = "grpEncoderCounter";
      this.grpEncoderCounter.Size = new System.Drawing.Size(541, 72);
      this.grpEncoderCounter.TabIndex = 4;
      this.grpEncoderCounter.TabStop = false;
      this.grpEncoderCounter.Text = "~Encoder Counter";
      // 
      // lblEncoderCounter
      // 
      this.lblEncoderCounter.AutoSize = true;
      this.lblEncoderCounter.Location = new System.Drawing.Point(214, 50);
      this.lblEncoderCounter.Name = "lblEncoderCounter";
      this.lblEncoderCounter.Size = new System.Drawing.Size(97, 13);
      this.lblEncoderCounter.TabIndex = 33;
      this.lblEncoderCounter.Text = "~Encoder Counter:";
      // 
      // cmdEncoderCounterReset
      // 
      this.cmdEncoderCounterReset.AutoSize = true;
      this.cmdEncoderCounterReset.Location = new System.Drawing.Point(8, 46);
      this.cmdEncoderCounterReset.Name = "cmdEncoderCounterReset";
      this.cmdEncoderCounterReset.Size = new System.Drawing.Size(96, 23);
      this.cmdEncoderCounterReset.TabIndex = 32;
      this.cmdEncoderCounterReset.Text = "~Reset";
      this.cmdEncoderCounterReset.Click += new System.EventHandler(this.cmdEncoderCounterReset_Click);
      // 
      // chkUpdateDynamically
      // 
      this.chkUpdateDynamically.AutoSize = true;
      this.chkUpdateDynamically.Location = new System.Drawing.Point(8, 22);
      this.chkUpdateDynamically.Name = "chkUpdateDynamically";
      this.chkUpdateDynamically.Size = new System.Drawing.Size(127, 17);
      this.chkUpdateDynamically.TabIndex = 31;
      this.chkUpdateDynamically.Text = "~Update Dynamically";
      this.chkUpdateDynamically.CheckedChanged += new System.EventHandler(this.chkUpdateDynamically_CheckedChanged);
      // 
      // lblUpdateIntervalMs
      // 
      this.lblUpdateIntervalMs.Location = new System.Drawing.Point(444, 20);
      this.lblUpdateIntervalMs.Name = "lblUpdateIntervalMs";
      this.lblUpdateIntervalMs.Size = new System.Drawing.Size(24, 16);
      this.lblUpdateIntervalMs.TabIndex = 30;
      this.lblUpdateIntervalMs.Text = "ms";
      this.lblUpdateIntervalMs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numEncoderUpdateInterval
      // 
      this.numEncoderUpdateInterval.Location = new System.Drawing.Point(364, 20);
      this.numEncoderUpdateInterval.Minimum = new decimal(new int[] {1,
            0,
            0,
            0});
      this.numEncoderUpdateInterval.Name = "numEncoderUpdateInterval";
      this.numEncoderUpdateInterval.Size = new System.Drawing.Size(72, 20);
      this.numEncoderUpdateInterval.TabIndex = 29;
      this.numEncoderUpdateInterval.Value = new decimal(new int[] {100,
            0,
            0,
            0});
      this.numEncoderUpdateInterval.ValueChanged += new System.EventHandler(this.numEncoderUpdateInterval_ValueChanged);
      // 
      // lblEncoderCount
      // 
      this.lblEncoderCount.Location = new System.Drawing.Point(346, 52);
      this.lblEncoderCount.Name = "lblEncoderCount";
      this.lblEncoderCount.Size = new System.Drawing.Size(110, 12);
      this.lblEncoderCount.TabIndex = 2;
      this.lblEncoderCount.Text = "0";
      this.lblEncoderCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblUpdateInterval
      // 
      this.lblUpdateInterval.AutoSize = true;
      this.lblUpdateInterval.Location = new System.Drawing.Point(214, 22);
      this.lblUpdateInterval.Name = "lblUpdateInterval";
      this.lblUpdateInterval.Size = new System.Drawing.Size(90, 13);
      this.lblUpdateInterval.TabIndex = 0;
      this.lblUpdateInterval.Text = "~Update Interval:";
      // 
      // grpEncoderSettings
      // 
      this.grpEncoderSettings.Controls.Add(this.numStartAcqOnEncoderCount);
      this.grpEncoderSettings.Controls.Add(this.chkPositiveAcquireDirection);
      this.grpEncoderSettings.Controls.Add(this.grpStepsPerLine);
      this.grpEncoderSettings.Controls.Add(this.chkIgnoreBECBA);
      this.grpEncoderSettings.Controls.Add(this.chkUseSingleChannel);
      this.grpEncoderSettings.Controls.Add(this.lblStartOnCount);
      this.grpEncoderSettings.Location = new System.Drawing.Point(4, 3);
      this.grpEncoderSettings.Name = "grpEncoderSettings";
      this.grpEncoderSettings.Size = new System.Drawing.Size(541, 110);
      this.grpEncoderSettings.TabIndex = 3;
      this.grpEncoderSettings.TabStop = false;
      this.grpEncoderSettings.Text = "~Encoder Settings";
      // 
      // numStartAcqOnEncoderCount
      // 
      this.numStartAcqOnEncoderCount.Location = new System.Drawing.Point(402, 62);
      this.numStartAcqOnEncoderCount.Maximum = new decimal(new int[] {65535,
            0,
            0,
            0});
      this.numStartAcqOnEncoderCount.Name = "numStartAcqOnEncoderCount";
      this.mPropertyProvider.SetPath(this.numStartAcqOnEncoderCount, "OwnedLineScanParams.StartAcqOnEncoderCount");
      this.numStartAcqOnEncoderCount.Size = new System.Drawing.Size(72, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numStartAcqOnEncoderCount, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
      this.numStartAcqOnEncoderCount.TabIndex = 36;
      // 
      // chkPositiveAcquireDirection
      // 
      this.chkPositiveAcquireDirection.AutoSize = true;
      this.chkPositiveAcquireDirection.Location = new System.Drawing.Point(8, 58);
      this.chkPositiveAcquireDirection.Name = "chkPositiveAcquireDirection";
      this.mPropertyProvider.SetPath(this.chkPositiveAcquireDirection, "OwnedLineScanParams.AcquireDirectionPositive");
      this.chkPositiveAcquireDirection.Size = new System.Drawing.Size(154, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkPositiveAcquireDirection, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
      this.chkPositiveAcquireDirection.TabIndex = 31;
      this.chkPositiveAcquireDirection.Text = "~Positive Acquire Direction";
      // 
      // grpStepsPerLine
      // 
      this.grpStepsPerLine.Controls.Add(this.numSteps);
      this.grpStepsPerLine.Controls.Add(this.lblSteps);
      this.grpStepsPerLine.Controls.Add(this.lblResolution);
      this.grpStepsPerLine.Controls.Add(this.cboResolution);
      this.grpStepsPerLine.Location = new System.Drawing.Point(112, 10);
      this.grpStepsPerLine.Name = "grpStepsPerLine";
      this.grpStepsPerLine.Size = new System.Drawing.Size(384, 46);
      this.grpStepsPerLine.TabIndex = 2;
      this.grpStepsPerLine.TabStop = false;
      this.grpStepsPerLine.Text = "~Steps Per Line";
      // 
      // numSteps
      // 
      this.numSteps.Location = new System.Drawing.Point(100, 18);
      this.numSteps.Maximum = new decimal(new int[] {4095,
            0,
            0,
            0});
      this.numSteps.Minimum = new decimal(new int[] {1,
            0,
            0,
            0});
      this.numSteps.Name = "numSteps";
      this.numSteps.Size = new System.Drawing.Size(72, 20);
      this.numSteps.TabIndex = 30;
      this.numSteps.Value = new decimal(new int[] {1,
            0,
            0,
            0});
      this.numSteps.ValueChanged += new System.EventHandler(this.numSteps_ValueChanged);
      // 
      // lblSteps
      // 
      this.lblSteps.AutoSize = true;
      this.lblSteps.Location = new System.Drawing.Point(20, 20);
      this.lblSteps.Name = "lblSteps";
      this.lblSteps.Size = new System.Drawing.Size(44, 13);
      this.lblSteps.TabIndex = 0;
      this.lblSteps.Text = "~Steps:";
      // 
      // lblResolution
      // 
      this.lblResolution.AutoSize = true;
      this.lblResolution.Location = new System.Drawing.Point(200, 20);
      this.lblResolution.Name = "lblResolution";
      this.lblResolution.Size = new System.Drawing.Size(67, 13);
      this.lblResolution.TabIndex = 35;
      this.lblResolution.Text = "~Resolution:";
      // 
      // cboResolution
      // 
      this.cboResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboResolution.Items.AddRange(new object[] {
            "1x",
            "2x",
            "4x"});
      this.cboResolution.Location = new System.Drawing.Point(280, 17);
      this.cboResolution.Name = "cboResolution";
      this.cboResolution.Size = new System.Drawing.Size(74, 21);
      this.cboResolution.TabIndex = 34;
      this.cboResolution.SelectionChangeCommitted += new System.EventHandler(this.cboResolution_SelectionChangeCommitted);
      // 
      // chkIgnoreBECBA
      // 
      this.chkIgnoreBECBA.AutoSize = true;
      this.chkIgnoreBECBA.Location = new System.Drawing.Point(212, 85);
      this.chkIgnoreBECBA.Name = "chkIgnoreBECBA";
      this.mPropertyProvider.SetPath(this.chkIgnoreBECBA, "OwnedLineScanParams.IgnoreBackwardsMotionBetweenAcquires");
      this.chkIgnoreBECBA.Size = new System.Drawing.Size(243, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkIgnoreBECBA, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
      this.chkIgnoreBECBA.TabIndex = 33;
      this.chkIgnoreBECBA.Text = "~Ignore Backwards Motion Between Acquires";
      // 
      // chkUseSingleChannel
      // 
      this.chkUseSingleChannel.AutoSize = true;
      this.chkUseSingleChannel.Location = new System.Drawing.Point(8, 85);
      this.chkUseSingleChannel.Name = "chkUseSingleChannel";
      this.mPropertyProvider.SetPath(this.chkUseSingleChannel, "OwnedLineScanParams.UseSingleChannel");
      this.chkUseSingleChannel.Size = new System.Drawing.Size(147, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkUseSingleChannel, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
      this.chkUseSingleChannel.TabIndex = 33;
      this.chkUseSingleChannel.Text = "~Single Channel Encoder";
      this.chkUseSingleChannel.CheckedChanged += new System.EventHandler(this.chkUseSingleChannel_CheckedChanged);
      // 
      // lblStartOnCount
      // 
      this.lblStartOnCount.AutoSize = true;
      this.lblStartOnCount.Location = new System.Drawing.Point(209, 64);
      this.lblStartOnCount.Name = "lblStartOnCount";
      this.lblStartOnCount.Size = new System.Drawing.Size(150, 13);
      this.lblStartOnCount.TabIndex = 35;
      this.lblStartOnCount.Text = "~Start Acq on Encoder Count:";
      // 
      // chkIgnoreTooFastEncoder
      // 
      this.chkIgnoreTooFastEncoder.AutoSize = true;
      this.chkIgnoreTooFastEncoder.Location = new System.Drawing.Point(12, 220);
      this.chkIgnoreTooFastEncoder.Name = "chkIgnoreTooFastEncoder";
      this.mPropertyProvider.SetPath(this.chkIgnoreTooFastEncoder, "OwnedLineScanParams.IgnoreTooFastEncoder");
      this.chkIgnoreTooFastEncoder.Size = new System.Drawing.Size(151, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkIgnoreTooFastEncoder, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
      this.chkIgnoreTooFastEncoder.TabIndex = 36;
      this.chkIgnoreTooFastEncoder.Text = "~Ignore Too Fast Encoder";
      this.chkIgnoreTooFastEncoder.UseVisualStyleBackColor = true;
      // 
      // chkUseTestEncoder
      // 
      this.chkUseTestEncoder.AutoSize = true;
      this.chkUseTestEncoder.Location = new System.Drawing.Point(12, 197);
      this.chkUseTestEncoder.Name = "chkUseTestEncoder";
      this.mPropertyProvider.SetPath(this.chkUseTestEncoder, "OwnedLineScanParams.TestEncoderEnabled");
      this.chkUseTestEncoder.Size = new System.Drawing.Size(119, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkUseTestEncoder, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
      this.chkUseTestEncoder.TabIndex = 35;
      this.chkUseTestEncoder.Text = "~Use Test Encoder";
      // 
      // timer1
      // 
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // CogAcqLineScanEdit
      // 
      this.Controls.Add(this.chkIgnoreTooFastEncoder);
      this.Controls.Add(this.chkUseTestEncoder);
      this.Controls.Add(this.grpEncoderCounter);
      this.Controls.Add(this.grpEncoderSettings);
      this.MinimumSize = new System.Drawing.Size(230, 262);
      this.Name = "CogAcqLineScanEdit";
      this.Size = new System.Drawing.Size(548, 334);
      this.grpEncoderCounter.ResumeLayout(false);
      this.grpEncoderCounter.PerformLayout();
      this.grpEncoderSettings.ResumeLayout(false);
      this.grpEncoderSettings.PerformLayout();
      this.grpStepsPerLine.ResumeLayout(false);
      this.grpStepsPerLine.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

   }
   #endregion
}
}
