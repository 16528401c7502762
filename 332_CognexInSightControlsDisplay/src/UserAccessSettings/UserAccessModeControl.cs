/*
 * Lets the user pick the user access mode with two radio buttons on a wizard page. The control is
 * the view for a controller: Mode, ModeChanged, InSight and Settings pass straight through to it,
 * and button changes are reported to it. The controller pushes checked state, enabled state, wait
 * cursor and restart message back through the view interface.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Explorer.Resources;

namespace Cognex.InSight.Controls.Display.UserAccessSettings
{
  internal class UserAccessModeControl : UserControl, IWizardControl, IUserAccessModeView
  {
    // Controller bound to the data model (through the InSight and Settings properties)
    private readonly UserAccessModeController mController;

    private IContainer components;
    private Cognex.InSight.Controls.UI.RadioButton rbtEnableClassic;
    private Cognex.InSight.Controls.UI.RadioButton rbtEnableCognexDirectory;
    private System.Windows.Forms.Label labelRestartMessage;

    public UserAccessModeControl()
    {
      InitializeComponent();

      // The controller keeps this control as its view, so the buttons and label built above must
      // exist before it can call SetMode or ModeEnabled.
      mController = new UserAccessModeController(this);
    }

    public UserAccessMode Mode
    {
      get => mController.Mode;
      set => mController.Mode = value;
    }

    public event EventHandler ModeChanged
    {
      add => mController.ModeChanged += value;
      remove => mController.ModeChanged -= value;
    }

    public Cognex.InSight.SolmetorInSight InSight
    {
      get => mController.InSight;
      set => mController.InSight = value;
    }

    internal UserAccessSettings Settings
    {
      get => mController.Settings;
      set => mController.Settings = value;
    }

    /// <summary>
    /// Called by ShowDateTimeDialog; while unset, that call does nothing.
    /// </summary>
    public Action OpenDateTimeDialog { get; set; }

    bool IWizardControl.Visible
    {
      get => Visible;
      set => Visible = value;
    }

    void IWizardControl.BeginEdit() => mController.OnBeginEdit();

    void IWizardControl.EndEdit() => mController.OnEndEdit();

    bool IUserAccessModeView.ModeEnabled
    {
      set
      {
        rbtEnableClassic.Enabled = value;
        rbtEnableCognexDirectory.Enabled = value;
      }
    }

    /// <summary>
    /// Title and message swap places here, because SolmetorMessageBox.Show takes the message first;
    /// the owner is the hosting form.
    /// </summary>
    SolmetorDialogResult IUserAccessModeView.ShowMessageBox(string title, string message, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icons) =>
      SolmetorMessageBox.Show(ParentForm, message, title, buttons, icons);

    public void ShowDateTimeDialog()
    {
      OpenDateTimeDialog?.Invoke();
    }

    void IUserAccessModeView.SetMode(UserAccessMode mode)
    {
      // Legacy checks rbtEnableClassic and any other mode checks rbtEnableCognexDirectory, so
      // exactly one button is set.
      var cognexEnabled = mode == UserAccessMode.Legacy;
      rbtEnableClassic.Checked = cognexEnabled;
      rbtEnableCognexDirectory.Checked = !cognexEnabled;
    }

    bool IUserAccessModeView.WaitCursor
    {
      set
      {
        Cursor = value ? Cursors.WaitCursor : Cursors.Default;
      }
    }

    string IUserAccessModeView.RestartMessage
    {
      set
      {
        labelRestartMessage.Text = value;
      }
    }

    /// <summary>
    /// Both buttons share this handler; whichever one raised it, the mode comes from
    /// rbtEnableClassic: checked gives Legacy, otherwise Directory.
    /// </summary>
    private void Mode_CheckedChanged(object sender, EventArgs e)
    {
      // View handles its widgets state and routes all state change notifications to the controller
      mController.OnModeChanged(rbtEnableClassic.Checked ? UserAccessMode.Legacy : UserAccessMode.Directory);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// The position, text and size of each widget come from the resource file under its name, and
    /// layout stays suspended until all three widgets are added.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(UserAccessModeControl));
      rbtEnableClassic = new Cognex.InSight.Controls.UI.RadioButton();
      rbtEnableCognexDirectory = new Cognex.InSight.Controls.UI.RadioButton();
      labelRestartMessage = new System.Windows.Forms.Label();
      SuspendLayout();
      // 
      // rbtEnableClassic
      // 
      resources.ApplyResources(rbtEnableClassic, "rbtEnableClassic");
      rbtEnableClassic.Name = "rbtEnableClassic";
      rbtEnableClassic.TabStop = true;
      rbtEnableClassic.CheckedChanged += new EventHandler(Mode_CheckedChanged);
      // 
      // rbtEnableCognexDirectory
      // 
      resources.ApplyResources(rbtEnableCognexDirectory, "rbtEnableCognexDirectory");
      rbtEnableCognexDirectory.Name = "rbtEnableCognexDirectory";
      rbtEnableCognexDirectory.TabStop = true;
      rbtEnableCognexDirectory.CheckedChanged += new EventHandler(Mode_CheckedChanged);
      // 
      // labelRestartMessage
      // 
      resources.ApplyResources(labelRestartMessage, "labelRestartMessage");
      labelRestartMessage.Name = "labelRestartMessage";
      // 
      // UserAccessModeControl
      // 
      this.AutoScaleMode = AutoScaleMode.Inherit;
      resources.ApplyResources(this, "$this");
      this.BorderStyle = BorderStyle.Fixed3D;
      this.Controls.Add(labelRestartMessage);
      this.Controls.Add(rbtEnableCognexDirectory);
      this.Controls.Add(rbtEnableClassic);
      this.MinimumSize = new System.Drawing.Size(400, 62);
      this.Name = "UserAccessModeControl";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
