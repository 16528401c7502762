using System;
using System.Windows.Forms;

using Cognex.VisionPro.QuickBuild.Controls.Resources;
using Cognex.VisionPro.QuickBuild.IO;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
  /// <summary>
  /// The I/O explorer's page of the job manager's TCP/IP devices: a row a device (mode, host, IP address, port),
  /// and a right-click menu (items "addToolStripMenuItem" and "removeToolStripMenuItem", which the explorer
  /// enables) that adds a server or a client on this machine or removes the selected device. No part held it.
  /// </summary>
  public class CogIOShowTCPIPDevices : CogIOBaseControl
  {
    private static readonly string[] Columns = { "Mode", "HostName", "IPAddress", "PortNumber" };
    private readonly CogIOListView mList = new CogIOListView();
    private readonly ContextMenuStrip mMenu = new ContextMenuStrip();
    private readonly ToolStripMenuItem mAdd = new ToolStripMenuItem();
    private readonly ToolStripMenuItem mRemove = new ToolStripMenuItem();
    private CogIODeviceList mDevices;

    public CogIOShowTCPIPDevices(CogJobManager manager)
    {
      mList.Dock = DockStyle.Fill;
      mList.View = View.Details;
      mList.FullRowSelect = true;
      mList.MultiSelect = false;
      mList.ContextMenuStrip = mMenu;
      mList.Columns.Add(Rk("RkCogIOShowTCPIPMode"), 100);
      mList.Columns.Add(Rk("RkCogIOShowTCPIPHostName"), 120);
      mList.Columns.Add(Rk("RkCogIOShowTCPIPIPAddress"), 120);
      mList.Columns.Add(Rk("RkCogIOShowTCPIPPortNumber"), 80);
      mAdd.Name = "addToolStripMenuItem";
      mAdd.Text = Rk("RkCogIOShowTCPIPAdd");
      mAdd.DropDownItems.Add(Rk("RkCogIOShowTCPIPServer"), null, delegate { AddDevice(CogIOTCPIP.DeviceMode.Server); });
      mAdd.DropDownItems.Add(Rk("RkCogIOShowTCPIPClient"), null, delegate { AddDevice(CogIOTCPIP.DeviceMode.Client); });
      mRemove.Name = "removeToolStripMenuItem";
      mRemove.Text = Rk("RkCogIOShowTCPIPDelete");
      mRemove.Click += delegate { RemoveSelected(); };
      mMenu.Items.AddRange(new ToolStripItem[] { mAdd, mRemove });
      mMenu.Opening += delegate { mRemove.Enabled = mList.SelectedItems.Count > 0 && !IsOnlineOrRunning; mAdd.Enabled = !IsOnlineOrRunning; };
      Controls.Add(mList);
      ChangeHelpTextMessage = Rk("RkCogIOShowTCPIPCreateDevice");
      JobManager = manager;
    }

    private static string Rk(string key)
    {
      return CogLocalizer.GetString(typeof(CogResourceKeys), key);
    }

    /// <summary>The page's own menu; it cannot be replaced.</summary>
    public override ContextMenuStrip ContextMenuStrip
    {
      get { return mMenu; }
      set { }
    }

    public override void JobManagerChanged()
    {
      if (mDevices != null)
        mDevices.Changed -= Devices_Changed;
      mDevices = JobManager == null ? null : JobManager.IODeviceList;
      if (mDevices != null)
        mDevices.Changed += Devices_Changed;
      base.JobManagerChanged();
    }

    private void Devices_Changed(object sender, CogChangedEventArgs e)
    {
      if ((e.StateFlags & (CogIODeviceList.SfAddTCPIPDevice | CogIODeviceList.SfRemoveTCPIPDevice)) != 0)
        UpdateView();
    }

    /// <summary>A row for each TCP/IP device of the manager; the help text shows while there is none.</summary>
    protected override void UpdateView()
    {
      mList.Items.Clear();
      if (mDevices != null)
      {
        foreach (CogIOTCPIP device in mDevices.TCPIPDevices)
        {
          CogIOTCPIPListViewItem item = new CogIOTCPIPListViewItem();
          item.SubItems[0].Name = Columns[0];
          for (int i = 1; i < Columns.Length; i++)
            item.SubItems.Add(new CogIOTCPIPListViewSubItem(item, Columns[i], null));
          item.Device = device;
          item.Wraper.Manager = JobManager;
          mList.Items.Add(item);
        }
      }
      msgLabel.Visible = mList.Items.Count == 0;
      msgLabel.BringToFront();
    }

    private void AddDevice(CogIOTCPIP.DeviceMode mode)
    {
      if (mDevices == null)
        return;
      try
      {
        mDevices.AddTCPIPDevice(mode, CogIOTCPIPWraper.LocalHostName);
      }
      catch (Exception ex)
      {
        CogQBMessages.CogShowOKMessage(ex.Message, Rk(mode == CogIOTCPIP.DeviceMode.Server ? "RkCogIOShowTCPIPFailedToAddServer" : "RkCogIOShowTCPIPFailedToAddClient"));
      }
    }

    private void RemoveSelected()
    {
      CogIOTCPIPListViewItem item = mList.SelectedItems.Count == 0 ? null : mList.SelectedItems[0] as CogIOTCPIPListViewItem;
      if (mDevices == null || item == null)
        return;
      try
      {
        mDevices.RemoveTCPIPDevice(item.Device);
      }
      catch (Exception ex)
      {
        CogQBMessages.CogShowOKMessage(ex.Message, Rk("RkCogIOShowTCPIPFailedToRemove"));
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && mDevices != null)
        mDevices.Changed -= Devices_Changed;
      base.Dispose(disposing);
    }
  }
}
