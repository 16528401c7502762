using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Controls.Display
{
  /// <summary>
  /// Tool window showing the expressions of the selected cells as a tree: under each cell, the
  /// cells its expression refers to, and theirs in turn. Written from its callers (the job view,
  /// which creates it when the ExpressionTree setting is on, and SolmetorExpressionTreeDisplayBinder,
  /// which ties it to the display): a click on an item raises ItemClick with the item's cell, the
  /// mouse over an item gives MouseCellLocation, and while Pinned the tree keeps its cells when the
  /// display's selection moves.
  /// </summary>
  [ToolboxItem(false)]
  [Browsable(false)]
  public class SolmetorExpressionTreeView : ToolWindowPanel
  {
    // A cell reference (A0, $B$12) or range (A0:C3); text in quotes is removed before matching.
    private static readonly Regex sReference = new Regex(@"(?<![\w$.])\$?[A-Z]\$?\d+(?::\$?[A-Z]\$?\d+)?(?![\w(])");
    private static readonly Regex sQuoted = new Regex("\"[^\"]*\"");

    private readonly TreeView mTree;
    private readonly CheckBox mPin;
    private SolmetorInSightDisplay mDisplay;
    private SolmetorExpressionTreeDisplayBinder mBinder;
    private SolmetorInSight mInSight;
    private SolmetorCellRange mSelectedRange = SolmetorCellRange.Empty;
    private SolmetorCellLocation mHighlightLocation = SolmetorCellLocation.Invalid;
    private SolmetorCellLocation mMouseCellLocation = SolmetorCellLocation.Invalid;
    private string mShownExpressions;

    public event SolmetorExpressionTreeItemEventHandler ItemClick;
    public event EventHandler MouseCellLocationChanged;
    public event EventHandler PinnedChanged;

    public SolmetorExpressionTreeView(IContainer container)
    {
      if (container == null)
        throw new ArgumentNullException(nameof(container));
      container.Add(this);

      mTree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
      mTree.NodeMouseClick += (s, e) => OnItemClick(e.Node);
      mTree.MouseMove += (s, e) => SetMouseCellLocation(mTree.GetNodeAt(e.Location));
      mTree.MouseLeave += (s, e) => SetMouseCellLocation(null);
      mPin = new CheckBox { Dock = DockStyle.Top, Text = "Pin", AutoSize = true };
      mPin.CheckedChanged += (s, e) => PinnedChanged?.Invoke(this, EventArgs.Empty);
      Controls.Add(mTree);
      Controls.Add(mPin);
    }

    public override string CaptionTextID
    {
      get { return "ExpressionTree"; }
    }

    /// <summary>The display the tree follows; setting it binds the two.</summary>
    public SolmetorInSightDisplay Display
    {
      get { return mDisplay; }
      set
      {
        if (mBinder != null)
        {
          mBinder.Dispose();
          mBinder = null;
        }
        mDisplay = value;
        if (mDisplay != null)
        {
          mBinder = new SolmetorExpressionTreeDisplayBinder(mDisplay, this);
          InSight = mDisplay.InSight;
          SelectedRange = mDisplay.SelectedRange;
        }
        else
        {
          InSight = null;
        }
      }
    }

    public SolmetorInSight InSight
    {
      get { return mInSight; }
      set
      {
        if (mInSight != null)
          mInSight.ResultsChanged -= InSight_ResultsChanged;
        mInSight = value;
        if (mInSight != null)
          mInSight.ResultsChanged += InSight_ResultsChanged;
        Rebuild(true);
      }
    }

    public SolmetorCellRange SelectedRange
    {
      get { return mSelectedRange; }
      set
      {
        mSelectedRange = value;
        Rebuild(true);
      }
    }

    public bool Pinned
    {
      get { return mPin.Checked; }
      set { mPin.Checked = value; }
    }

    /// <summary>Items of this cell are shown highlighted (the cell under the mouse in the display).</summary>
    public SolmetorCellLocation HighlightLocation
    {
      get { return mHighlightLocation; }
      set
      {
        if (mHighlightLocation.Equals(value))
          return;
        mHighlightLocation = value;
        Highlight(mTree.Nodes);
      }
    }

    /// <summary>The cell of the item under the mouse; Invalid when the mouse is on none.</summary>
    public SolmetorCellLocation MouseCellLocation
    {
      get { return mMouseCellLocation; }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        Display = null;
      base.Dispose(disposing);
    }

    private void InSight_ResultsChanged(object sender, EventArgs e)
    {
      Rebuild(false);
    }

    private Dictionary<SolmetorCellLocation, SolmetorCell> CellsByLocation()
    {
      var cells = new Dictionary<SolmetorCellLocation, SolmetorCell>();
      if (mInSight != null && mInSight.Results != null)
      {
        foreach (SolmetorCell cell in mInSight.Results.Cells)
          cells[cell.Location] = cell;
      }
      return cells;
    }

    /// <summary>Fills the tree again; on new results only when the shown expressions changed.</summary>
    private void Rebuild(bool always)
    {
      var cells = CellsByLocation();
      var top = new List<SolmetorCell>();
      foreach (SolmetorCell cell in cells.Values)
      {
        if (!string.IsNullOrEmpty(cell.Expression) && mSelectedRange.Contains(cell.Location))
          top.Add(cell);
      }
      top.Sort((a, b) => a.Location.Row != b.Location.Row ? a.Location.Row.CompareTo(b.Location.Row) : a.Location.Column.CompareTo(b.Location.Column));

      var shown = new System.Text.StringBuilder();
      foreach (SolmetorCell cell in cells.Values)
        shown.Append(cell.Location).Append('=').Append(cell.Expression).Append('\n');
      if (!always && shown.ToString() == mShownExpressions)
        return;
      mShownExpressions = shown.ToString();

      mTree.BeginUpdate();
      mTree.Nodes.Clear();
      foreach (SolmetorCell cell in top)
        mTree.Nodes.Add(CreateNode(cell, cells, new HashSet<SolmetorCellLocation>()));
      Highlight(mTree.Nodes);
      mTree.EndUpdate();
    }

    /// <summary>An item for the cell, with an item under it for each cell its expression refers to
    /// (a cell already on the path is shown without its references, so a cycle ends there).</summary>
    private TreeNode CreateNode(SolmetorCell cell, Dictionary<SolmetorCellLocation, SolmetorCell> cells, HashSet<SolmetorCellLocation> path)
    {
      var node = new TreeNode(cell.Location + ": " + cell.Expression) { Tag = cell.Location };
      if (!path.Add(cell.Location))
        return node;
      foreach (Match match in sReference.Matches(sQuoted.Replace(cell.Expression ?? string.Empty, string.Empty)))
      {
        SolmetorCellRange range = SolmetorCellRange.TryParse(match.Value);
        if (range.Equals(SolmetorCellRange.Empty))
          continue;
        foreach (SolmetorCell referenced in cells.Values)
        {
          if (range.Contains(referenced.Location))
            node.Nodes.Add(CreateNode(referenced, cells, path));
        }
      }
      path.Remove(cell.Location);
      return node;
    }

    private void Highlight(TreeNodeCollection nodes)
    {
      foreach (TreeNode node in nodes)
      {
        node.BackColor = mHighlightLocation.IsValid && mHighlightLocation.Equals(node.Tag) ? Color.Orange : Color.Empty;
        Highlight(node.Nodes);
      }
    }

    private void OnItemClick(TreeNode node)
    {
      if (node != null && node.Tag is SolmetorCellLocation)
        ItemClick?.Invoke(this, new SolmetorExpressionTreeItemEventArgs((SolmetorCellLocation)node.Tag));
    }

    private void SetMouseCellLocation(TreeNode node)
    {
      SolmetorCellLocation location = node != null && node.Tag is SolmetorCellLocation ? (SolmetorCellLocation)node.Tag : SolmetorCellLocation.Invalid;
      if (location.Equals(mMouseCellLocation))
        return;
      mMouseCellLocation = location;
      MouseCellLocationChanged?.Invoke(this, EventArgs.Empty);
    }
  }
}
