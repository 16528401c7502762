using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display
{
  /// <summary>
  /// The spreadsheet navigator: an overview of the whole sheet drawn by
  /// SolmetorSpreadsheetNavigatorController in the view chosen from its context menu. Written from
  /// its caller (SolmetorSpreadsheetNavigatorPanel) and that controller's members: a left click or
  /// drag moves the display's grid to the place clicked; the mouse shows the cell under it as a tool
  /// tip while the options allow it.
  /// </summary>
  [ToolboxItem(false)]
  [Browsable(false)]
  public class SolmetorSpreadsheetNavigator : UserControl
  {
    private readonly SolmetorSpreadsheetNavigatorController mController;
    private readonly ToolTip mToolTip = new ToolTip();
    private string mToolTipText;

    public SolmetorSpreadsheetNavigator(SolmetorInSightDisplay display)
    {
      DoubleBuffered = true;
      mController = new SolmetorSpreadsheetNavigatorController(display);
      mController.Invalidated += (sender, e) => Invalidate();
      mController.Size = ClientSize;
      ContextMenuStrip = new ContextMenuStrip();
      ContextMenuStrip.Opening += (sender, e) => FillViewMenu();
    }

    public SolmetorInSightDisplay Display
    {
      get { return mController.Display; }
      set
      {
        mController.Display = value;
        Invalidate();
      }
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      mController.Size = ClientSize;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      mController.Draw(e.Graphics);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      if (e.Button == MouseButtons.Left)
        mController.NavigateTo(e.X, e.Y);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);
      if (e.Button == MouseButtons.Left)
        mController.NavigateTo(e.X, e.Y);
      string text = SpreadsheetNavigatorOptions.Options.ToolTipsEnabled ? mController.GetToolTipText(e.Location) : null;
      if (text != mToolTipText)
      {
        mToolTipText = text;
        mToolTip.SetToolTip(this, text);
      }
    }

    /// <summary>The views the controller offers (the current one checked), then the tool tip switch.</summary>
    private void FillViewMenu()
    {
      ContextMenuStrip.Items.Clear();
      foreach (string view in mController.AvailableViews)
      {
        string name = view;
        var item = new ToolStripMenuItem(InSightDisplay.ResourceManager.GetString(name) ?? name) { Checked = name == mController.CurrentView };
        item.Click += (sender, e) =>
        {
          if (mController.SetView(name))
            Invalidate();
        };
        ContextMenuStrip.Items.Add(item);
      }
      ContextMenuStrip.Items.Add(new ToolStripSeparator());
      var toolTips = new ToolStripMenuItem(InSightDisplay.SpreadsheetNavigator_ShowToolTips) { Checked = SpreadsheetNavigatorOptions.Options.ToolTipsEnabled };
      toolTips.Click += (sender, e) => SpreadsheetNavigatorOptions.Options.ToolTipsEnabled = !SpreadsheetNavigatorOptions.Options.ToolTipsEnabled;
      ContextMenuStrip.Items.Add(toolTips);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        mController.Dispose();
        mToolTip.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
