/*
 * Sensor selection list that adds current and new firmware version columns. Setting Explorer
 * stores it and repopulates the view, and InitializeItem fills each item. The current version
 * comes from the device's "Version" attribute, and the new version from ReadFirmwareUpdateVersion.
 * By default that delegate returns the device's first available firmware version for the explorer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Edit;

namespace Cognex.Explorer
{
  internal class FirmwareUpdateSelectionControl : SensorSelectControl
  {
    #region Fields
    private ISolmetorExplorer mExplorer;
    private Func<ISolmetorDevice, string> mReadFirmwareVersionFunc;
    private IContainer components;

    #endregion Fields

    #region Initialization

    public FirmwareUpdateSelectionControl()
    {
      InitializeComponent();

      InitializeView();
    }

    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FirmwareUpdateSelectionControl));
      SuspendLayout();

      AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      AccessibleName = resources.GetString("$this.AccessibleName");
      AutoScroll = (bool)resources.GetObject("$this.AutoScroll");
      AutoScrollMargin = (Size)resources.GetObject("$this.AutoScrollMargin");
      AutoScrollMinSize = (Size)resources.GetObject("$this.AutoScrollMinSize");
      BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
      Enabled = (bool)resources.GetObject("$this.Enabled");
      Font = (Font)resources.GetObject("$this.Font");
      ImeMode = (ImeMode)resources.GetObject("$this.ImeMode");
      Location = (Point)resources.GetObject("$this.Location");
      Name = "FirmwareUpdateSelectionControl";
      RightToLeft = (RightToLeft)resources.GetObject("$this.RightToLeft");
      Size = (Size)resources.GetObject("$this.Size");

      ResumeLayout(false);
    }

    private void InitializeView()
    {
      // Both version columns are 60 wide.
      AddColumn("CurrentVersion", Strings.CurrentVersionColumn(), 60, true);
      AddColumn("NewVersion", Strings.NewVersionColumn(), 60, true);
    }

    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public ISolmetorExplorer Explorer
    {
      get { return mExplorer; }
      set
      {
        mExplorer = value;

        // The view is rebuilt right away, so a custom ReadFirmwareUpdateVersion assigned after
        // this setter applies only to items initialized later.
        PopulateView();
      }
    }

    public Func<ISolmetorDevice, string> ReadFirmwareUpdateVersion
    {
      // A null delegate falls back to DefaultReadUpdateVersion, so this getter never returns null.
      get { return (mReadFirmwareVersionFunc == null) ? DefaultReadUpdateVersion : mReadFirmwareVersionFunc; }
      set { mReadFirmwareVersionFunc = value; }
    }

    /// <summary>
    /// Returns an empty string when no explorer is set or the device reports no versions; otherwise
    /// it returns the first listed entry.
    /// </summary>
    private string DefaultReadUpdateVersion(ISolmetorDevice device)
    {
      string version = string.Empty;
      if (mExplorer != null)
      {
        string[] availableVersions = device.GetAvailableFirmwareVersions(mExplorer);
        version = (availableVersions != null && availableVersions.Length > 0) ? availableVersions[0] : string.Empty;
      }
      return version;
    }
    #endregion Initialization

    #region Overrides

    protected override void InitializeItem(SensorSelectItem item)
    {
      ISolmetorDevice device = item.Device;

      // A missing or non-string "Version" attribute becomes an empty string.
      item.CurrentVersion = device.GetAttributes()["Version"] as string ?? string.Empty;
      item.NewVersion = this.ReadFirmwareUpdateVersion(device);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    #endregion Overrides
  }
}
