/*
 * Keeps a running log of 1394 camera bus configuration changes in an in-memory DataTable and shows
 * it in a grid. The constructor defines eleven localized, read-only columns. LogResetEvent has an
 * event-handler signature; each call appends one row built from the sender frame grabber and the
 * event args, then rebinds the grid. The clear button empties the table and rebinds the grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionPro;

namespace Cognex.VisionPro.QuickBuild
{
  public partial class Cog1394BusConfigChangeTracker : UserControl
  {
    /// <exclude/>
    // Constructor
    public Cog1394BusConfigChangeTracker()
    {
      // Must run first, because clearButton and busLogDataGrid are created inside it.
      InitializeComponent();

      clearButton.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkclearButton");

      // Column order fixes the indices LogResetEvent writes to: 0 generation count, 1 serial, 2
      // bus, 3 node, 4 unplugged, 5 reset, 6 initiator flag, 7 initiator node, 8 node count, 9
      // node-number-changed, 10 host node.
      dt.Columns.Add(new DataColumn(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkBusGenCountHeader"), typeof(int)));
      dt.Columns[0].ReadOnly = true;
      dt.Columns.Add(new DataColumn(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkSerialNumberHeader"), typeof(string)));
      dt.Columns[1].ReadOnly = true;
      dt.Columns.Add(new DataColumn(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkBusNumberHeader"), typeof(int)));
      dt.Columns[2].ReadOnly = true;
      dt.Columns.Add(new DataColumn(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkNodeNumberHeader"), typeof(int)));
      dt.Columns[3].ReadOnly = true;
      dt.Columns.Add(new DataColumn(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkUnpluggedHeader"), typeof(Boolean)));
      dt.Columns[4].ReadOnly = true;
      dt.Columns.Add(new DataColumn(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkBusResetHeader"), typeof(Boolean)));
      dt.Columns[5].ReadOnly = true;
      dt.Columns.Add(new DataColumn(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RKBusResetInitHeader"), typeof(Boolean)));
      dt.Columns[6].ReadOnly = true;
      dt.Columns.Add(new DataColumn(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkBusResetInitNodeNumHeader"), typeof(int)));
      dt.Columns[7].ReadOnly = true;
      dt.Columns.Add(new DataColumn(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkNodeCountHeader"), typeof(int)));
      dt.Columns[8].ReadOnly = true;
      dt.Columns.Add(new DataColumn(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkNodeNumChangedHeader"), typeof(Boolean)));
      dt.Columns[9].ReadOnly = true;
      dt.Columns.Add(new DataColumn(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkHostNodeNumChangedHeader"), typeof(int)));
      dt.Columns[10].ReadOnly = true;
    }	// Constructor

    public void LogResetEvent(Object sender, Cog1394DCAMBusConfigurationChangedEventArgs e)
    {
      // NewRow returns a detached row with this table's schema; it joins the table only at
      // Rows.Add.
      DataRow dr = dt.NewRow();

      // Each sender read is wrapped on its own, so a failed cast or property getter blanks only
      // that cell and the rest of the row is still logged.
      try
      {
        dr[1] = ((Cognex.VisionPro.FG1394DCAM.Implementation.Internal.CogFrameGrabber1394DCAM)sender).SerialNumber;
      }
      catch
      {
        dr[1] = DBNull.Value;
      }

      try
      {
        dr[2] = ((Cognex.VisionPro.FG1394DCAM.Implementation.Internal.CogFrameGrabber1394DCAM)sender).Owned1394DCAMAccess.BusNumber;
      }
      catch
      {
        dr[2] = DBNull.Value;
      }

      try
      {
        dr[3] = ((Cognex.VisionPro.FG1394DCAM.Implementation.Internal.CogFrameGrabber1394DCAM)sender).NodeNumber;
      }
      catch
      {
        dr[3] = DBNull.Value;
      }

      // For an unplugged device only the unplugged flag is stored; generation count and bus-reset
      // details become DBNull and show as empty cells.
      if (e.Unplugged)
      {
        dr[0] = DBNull.Value;
        dr[4] = e.Unplugged;
        dr[5] = DBNull.Value;
        dr[6] = DBNull.Value;
        dr[7] = DBNull.Value;
        dr[8] = DBNull.Value;
        dr[9] = DBNull.Value;
        dr[10] = DBNull.Value;
      }
      else
      {
        dr[0] = e.BusGenerationCount;
        dr[4] = e.Unplugged;
        dr[5] = e.BusReset;
        dr[6] = e.BusResetInitiator;
        dr[7] = e.BusResetInitiatorNodeNumber;
        dr[8] = e.NodeCount;
        dr[9] = e.NodeNumberChanged;
        dr[10] = e.HostNodeNumber;
      }
      dt.Rows.Add(dr);

      // A new DataView is bound after every add, so the grid shows all rows, including the one
      // just added.
      DataView dv1 = new DataView(dt);

      busLogDataGrid.DataSource = dv1;
    }

    private void ClearButton_Click(object sender, EventArgs e)
    {
      // Clear removes rows but keeps the columns, so later LogResetEvent calls still match the
      // schema.
      dt.Clear();

      DataView dv = new DataView(dt);

      busLogDataGrid.DataSource = dv;
    }

    /// <summary>
    /// Initialized at declaration, so it exists before the constructor body adds columns.
    /// </summary>
    private DataTable dt = new DataTable();
  }
}
