/*
 * Wraps one inner MC protocol scanner settings control in a user control that the protocol
 * framework can commit and track for unsaved changes. Settings, the controller type filter and the
 * sensor pass straight through to the inner control. Its five events are re-raised with this
 * wrapper as sender. Reset, TestConnection, device-addressing updates and Commit are all forwarded
 * to the inner control's Controller. Dirty is stored here, separately from the inner control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.Common;

using Cognex.InSight.Internal;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Protocols;

namespace Cognex.InSight.EZBuilderView.Protocols
{
  public partial class MCProtocolScannerSettingsControl : UserControl, IEasyBuilderProtocolCommitControl, IEasyBuilderProtocolControl
  {
        #region Private Attributes
    /// <summary>
    /// Backing field for Dirty; it starts false.
    /// </summary>
    private bool mDirty;
        #endregion

        #region Constructors and Disposer
    public MCProtocolScannerSettingsControl()
    {
      InitializeComponent();

      // The subscriptions are made after InitializeComponent has created ctrlSettings, because
      // subscribing earlier would hit a null field. No shown code removes them.
      this.ctrlSettings.Reset += new EventHandler(ctrlSettings_Reset);
      this.ctrlSettings.ControllerTypeChanged += new EventHandler(ctrlSettings_ControllerTypeChanged);
      this.ctrlSettings.EnableChanged += new ValueEventHandler<bool>(ctrlSettings_EnableChanged);
      this.ctrlSettings.ConnectionStatusChanged += new EventHandler(ctrlSettings_ConnectionStatusChanged);
      this.ctrlSettings.CanTestConnectionChanged += new EventHandler(ctrlSettings_CanTestConnectionChanged);
    }
    /// <summary>
    /// Only the designer container is disposed here explicitly. ctrlSettings sits in Controls, and
    /// the UserControl base disposes child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
        this.components?.Dispose();
      base.Dispose(disposing);
    }
        #endregion

        #region Events
    public event EventHandler SettingsReset;
    public event EventHandler ControllerTypeChanged;
    public event ValueEventHandler<bool> EnableChanged;
    /// <summary>
    /// Internal, unlike the other four events, so only code in the same assembly can subscribe.
    /// </summary>
    internal event EventHandler ConnectionStatusChanged;
    public event EventHandler CanTestConnectionChanged;
        #endregion

        #region Accessors
    /// <summary>
    /// Hidden keeps the Windows Forms designer from serializing these run-time values into
    /// generated code.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SolmetorMCProtocolScannerSettings Settings
    {
      get
      {
        return this.ctrlSettings.Settings;
      }
      set
      {
        this.ctrlSettings.Settings = value;
      }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Predicate<SolmetorMCProtocolScannerControllerType> ControllerTypeFilter
    {
      get
      {
        return this.ctrlSettings.ControllerTypeFilter;
      }
      set
      {
        this.ctrlSettings.ControllerTypeFilter = value;
      }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SolmetorInSight InSight
    {
      get
      {
        return this.ctrlSettings.InSight;
      }
      set
      {
        this.ctrlSettings.InSight = value;
      }
    }
    /// <summary>
    /// Read-only pass-through of the inner control's values.
    /// </summary>
    public string ConnectionStatus
    {
      get { return this.ctrlSettings.ConnectionStatus; }
    }
    public bool CanTestConnection
    {
      get { return this.ctrlSettings.CanTestConnection; }
    }
    internal SolmetorMCProtocolScannerControllerType ControllerType
    {
      get { return this.ctrlSettings.ControllerType; }
    }
        #endregion

        #region Public Interface
    internal void Reset()
    {
      this.ctrlSettings.Controller.Reset();
    }
    internal void TestConnection()
    {
      this.ctrlSettings.Controller.TryConnect();
    }
    internal void UpdateIsDeviceAddressingValid( bool value )
    {
      this.ctrlSettings.Controller.UpdateIsDeviceAddressingValid(value);
    }
        #endregion

        #region Helpers
    /// <summary>
    /// Each handler keeps the original event args but replaces the sender with this wrapper, so
    /// subscribers never see ctrlSettings. The null check skips raising when nobody has subscribed.
    /// </summary>
    void ctrlSettings_Reset(object sender, EventArgs e)
    {
      if (this.SettingsReset != null)
        this.SettingsReset(this, e);
    }
    void ctrlSettings_ControllerTypeChanged(object sender, EventArgs e)
    {
      if (this.ControllerTypeChanged != null)
        this.ControllerTypeChanged(this, e);
    }
    void ctrlSettings_EnableChanged(object sender, ValueEventArgs<bool> e)
    {
      if (this.EnableChanged != null)
        this.EnableChanged(this, e);
    }
    void ctrlSettings_ConnectionStatusChanged(object sender, EventArgs e)
    {
      if (this.ConnectionStatusChanged != null)
        this.ConnectionStatusChanged(this, e);
    }
    void ctrlSettings_CanTestConnectionChanged(object sender, EventArgs e)
    {
      if (this.CanTestConnectionChanged != null)
        this.CanTestConnectionChanged(this, e);
    }
        #endregion

        #region IEasyBuilderProtocolCommitControl Members

    void IEasyBuilderProtocolCommitControl.Commit(EasyBuilderProtocolCommitType type)
    {
      // Passes true only for a New commit and false for every other commit type.
      this.ctrlSettings.Controller.SendSettings(type == EasyBuilderProtocolCommitType.New);
    }

    #endregion
       #region IEasyBuilderProtocolControl Members

    /// <summary>
    /// Gets or sets a value indicating if the control has uncommitted changes on it.
    /// </summary>
    /// <value>True if the control has uncommitted changes; otherwise False.</value>
    public bool Dirty
    {
      get
      {
        return this.mDirty;
      }
      set
      {
        // Assigning the current value does nothing, so setting true repeatedly raises DirtyChanged
        // only once until Dirty is set back to false.
        if (this.mDirty != value)
        {
          this.mDirty = value;

          // raise the event only if it has become dirty.
          if (this.mDirty)
            if (this.DirtyChanged != null)
              this.DirtyChanged(this, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Occurs when the Dirty state changes.
    /// </summary>
    /// <remarks>This will only be raised when [Dirty] becomes true.</remarks>
    public event EventHandler DirtyChanged;

    #endregion
  }
}
