/*
 * Wraps an inner scanner-device editor, ctrlDevices, in a user control that the Easy Builder
 * protocol host drives through its commit, dirty-tracking and layout interfaces. Settings and
 * InSight pass straight through to the inner control. Its SettingsChanged and IsValidChanged
 * events are re-raised with this control as sender. The two buttons either act on the inner
 * control's Controller or raise events for the host to handle. Commit sends the controller's
 * settings, and UpdateConnectionStatus can be called from any thread because it moves to the UI
 * thread before touching the label.
 */
using System;
using System.ComponentModel;

using Cognex.Common;
using Cognex.InSight.Controls.Display.Protocols;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.Protocols
{
  /// <summary>
  /// Easy Builder control for MC Protocol scanner device settings.
  /// </summary>
  public partial class MCProtocolScannerDeviceControl :
    System.Windows.Forms.UserControl,
    IEasyBuilderProtocolCommitControl,
    IEasyBuilderProtocolControl,
    Cognex.InSight.Controls.UI.Behavior.IHaveLayoutConstraints
  {
    /// <summary>
    /// Has the same signature as UpdateConnectionStatus, so Invoke can call that method back on the
    /// UI thread.
    /// </summary>
    delegate void UpdateConnectionStatusDelegate(string status);

    public MCProtocolScannerDeviceControl()
    {
      InitializeComponent();

      // These subscriptions must come after InitializeComponent, because ctrlDevices is only
      // created there.
      ctrlDevices.SettingsChanged += ctrlDevices_SettingsChanged;
      ctrlDevices.IsValidChanged += ctrlDevices_IsValidChanged;
    }

    public event EventHandler SettingsReset;
    public event EventHandler TestConnection;
    public event EventHandler SettingsChanged;
    public event ValueEventHandler<bool> IsValidChanged;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SolmetorMCProtocolScannerSettings Settings
    {
      get { return ctrlDevices.Settings; }
      set { ctrlDevices.Settings = value; }
    }

    /// <summary>
    /// The InSight that is queried for device and status information.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SolmetorInSight InSight
    {
      get { return ctrlDevices.InSight; }
      set { ctrlDevices.InSight = value; }
    }

    /// <summary>
    /// Enables and disables the Test Connection button.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool CanTestConnection
    {
      get { return btnTestConnect.Enabled; }
      set { btnTestConnect.Enabled = value; }
    }

    void ctrlDevices_SettingsChanged(object sender, EventArgs e)
    {
      OnSettingsChanged();
    }

    /// <summary>
    /// Passes the inner args object on unchanged and replaces only the sender.
    /// </summary>
    void ctrlDevices_IsValidChanged(object sender, ValueEventArgs<bool> args)
    {
      if (IsValidChanged != null)
        IsValidChanged(this, args);
    }

    /// <summary>
    /// The controller is reset first, so SettingsReset handlers run after the reset has taken
    /// effect.
    /// </summary>
    void btnReset_Click(object sender, EventArgs e)
    {
      ctrlDevices.Controller.Reset();

      OnSettingsReset();
    }

    void btnTestConnect_Click(object sender, EventArgs e)
    {
      OnTestConnection();
    }

    void OnSettingsReset()
    {
      if (SettingsReset != null)
        SettingsReset(this, EventArgs.Empty);
    }

    void OnTestConnection()
    {
      if (TestConnection != null)
        TestConnection(this, EventArgs.Empty);
    }

    /// <summary>
    /// DirtyChanged is raised only while the controller reports Dirty after a change, so a change
    /// that leaves it clean raises SettingsChanged alone. While it stays dirty, DirtyChanged fires
    /// again on every change, not just on the transition.
    /// </summary>
    void OnSettingsChanged()
    {
      if (SettingsChanged != null)
        SettingsChanged(this, EventArgs.Empty);

      if (ctrlDevices.Controller.Dirty)
        OnDirtyChanged();
    }

    void OnDirtyChanged()
    {
      if (DirtyChanged != null)
        DirtyChanged(this, EventArgs.Empty);
    }

    #region IEasyBuilderProtocolCommitControl Members

    /// <summary>
    /// Apply maps to SendSettings(true), and every other commit type passes false.
    /// </summary>
    void IEasyBuilderProtocolCommitControl.Commit(EasyBuilderProtocolCommitType type)
    {
      ctrlDevices.Controller.SendSettings(type == EasyBuilderProtocolCommitType.Apply);
    }

    #endregion

    /// <summary>
    /// Disabling the outer panel disables the whole editor, including both buttons. Passing true
    /// enables it.
    /// </summary>
    public void UpdateEnables(bool offline)
    {
      this.tableLayoutPanel1.Enabled = offline;
    }

    /// <summary>
    /// Unlike the Reset button, this raises no SettingsReset event.
    /// </summary>
    public void Reset()
    {
      ctrlDevices.Controller.Reset();
    }

    /// <summary>
    /// Hands pending edits to the controller. Being internal, it can only be called from within
    /// this assembly.
    /// </summary>
    internal void Flush()
    {
      ctrlDevices.Controller.PushChanges();
    }

    internal void OnControllerTypeChanged()
    {
      ctrlDevices.OnControllerTypeChanged();
    }

    /// <summary>
    /// When called off the UI thread, this method re-enters itself through Invoke, which blocks
    /// until the label has been set.
    /// </summary>
    public void UpdateConnectionStatus(string status)
    {
      if (this.InvokeRequired)
      {
        UpdateConnectionStatusDelegate del = new UpdateConnectionStatusDelegate(UpdateConnectionStatus);
        this.Invoke(del, status);
      }
      else
      {
        lblConnectionStatus.Text = status;
      }
    }

    #region IEasyBuilderProtocolControl Members

    /// <summary>
    /// Explicit implementation, so it is reachable only through the interface. It reports the
    /// controller's Dirty flag.
    /// </summary>
    bool Cognex.InSight.Controls.Display.EZBuilder.IEasyBuilderProtocolControl.Dirty
    {
      get { return ctrlDevices.Controller.Dirty; }
    }

    public event EventHandler DirtyChanged;

    #endregion

    #region IHaveLayoutConstraints Members

    /// <summary>
    /// Asks the host to autosize this control's buttons.
    /// </summary>
    Cognex.InSight.Controls.UI.Behavior.LayoutConstraints Cognex.InSight.Controls.UI.Behavior.IHaveLayoutConstraints.GetLayoutConstraints()
    {
      return new Cognex.InSight.Controls.UI.Behavior.LayoutConstraints
      {
        ButtonsShouldAutosize = true,
      };
    }

    #endregion
  }
}
