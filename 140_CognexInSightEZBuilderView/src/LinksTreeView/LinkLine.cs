using Cognex.Common;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.TreeViewHelpers;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.LinksTreeView {
  /// <summary>
  /// Data structure of a link line from one node to another.
  /// </summary>
  [DebuggerDisplay("Source = {Source.Name}, Destination = {Destination.Name}")]
  public class LinkLine {
    /// <summary>
    /// The property the link starts from.
    /// </summary>
    Property mSource;

    /// <summary>
    /// The property the link is connected to.
    /// </summary>
    Property mDestination;

    /// <summary>
    /// Data required to draw the link between the two nodes.
    /// </summary>
    LinkLineDrawData mDrawData;

    /// <summary>
    /// Constructor sets the source and destination for the given properties.
    /// </summary>
    public LinkLine(Property sourceNode, Property destinationNode) {
      // The draw data starts out non-null, so ShouldDraw is true until CacheDrawData runs.
      Source = sourceNode;
      Destination = destinationNode;
      mDrawData = new LinkLineDrawData();
    }

    /// <summary>
    /// The property the link starts from.
    /// </summary>
    public Property Source {
      get { return mSource; }
      private set { mSource = value; }
    }

    /// <summary>
    /// The property the link ends at.
    /// </summary>
    public Property Destination {
      get { return mDestination; }
      private set { mDestination = value; }
    }

    /// <summary>
    /// Returns the draw data for the link between these two nodes.
    /// </summary>
    public LinkLineDrawData DrawData {
      get { return mDrawData; }
    }

    /// <summary>
    /// Returns true if the Draw data is not null. Draw data would be null when the
    /// links are not visible. If the nodes are not visible vertically(TreeNodes are 
    /// visible but the TreeView is scrolled down above the node), then
    /// CacheDrawData would still calculate the proper drawData.
    /// </summary>
    public bool ShouldDraw {
      get { return DrawData != null; }
    }

    /// <summary>
    /// Based on the two nodes associated with this link, this method calculates the
    /// in betweens of the two nodes and creates LinkLine data for the 
    /// LinkLineHelper to draw out the links.
    /// </summary>
    public void CacheDrawData(InSight.Controls.UI.TreeView treeView) {
      // Both lookups can return null when a property has no node in this tree. That case is
      // handled after mDrawData is cleared.
      RadTreeNode nodeA = TreeViewCollection.FindNodeAssociatedWithData(treeView, Source);
      RadTreeNode nodeB = TreeViewCollection.FindNodeAssociatedWithData(treeView, Destination);

      // Cleared first so every early return below leaves ShouldDraw false. Without this, a stale
      // line from the previous call would still be drawn.
      mDrawData = null;
      if (nodeA == null || nodeB == null) return;

      // A hidden node gets no line at all. Only a collapsed one is redirected to a shown ancestor.
      if (nodeA.Visible == false || nodeB.Visible == false) return;

      // A node may sit inside a collapsed parent. The line is drawn to the nearest ancestor that
      // is actually shown.
      nodeA = TreeViewHelper.GetNodeInHierarchyThatIsShown(nodeA);
      nodeB = TreeViewHelper.GetNodeInHierarchyThatIsShown(nodeB);

      TreeNodeElement nodeAElement = treeView.TreeViewElement.GetElement(nodeA);
      TreeNodeElement nodeBElement = treeView.TreeViewElement.GetElement(nodeB);
      // GetElement returns null for nodes without a realized element. In that case no line is
      // drawn.
      if (nodeAElement == null || nodeBElement == null) return;

      // The comparison uses screen order, not Source/Destination order. After the swap nodeA is
      // the upper node, which the code below relies on.
      bool isReverse = nodeAElement.PointToControl(Point.Empty).Y >
                       nodeBElement.PointToControl(Point.Empty).Y;
      if (isReverse) {
        Util.Swap(ref nodeA, ref nodeB);
        Util.Swap(ref nodeAElement, ref nodeBElement);
      }
      // nodeAElement is always above nodeBElement.

      int maxWidth = (int)TreeViewHelper.IterateNodesBetweenThatWillBeDrawn(nodeA, nodeB)
                                    .Select(node => treeView.TreeViewElement.GetElement(node).CalculateActualWidth())
                                    .Max();

      // Get the starting point and the end point of whole link line, adjust the end 
      // points to be in the certain horizontal space between top and bottom node.
      LinkLineDrawData drawData = new LinkLineDrawData() {
        Start = new Point((int)nodeAElement.CalculateActualWidth(),
                                  nodeAElement.PointToControl(Point.Empty).Y + 10),
        End = new Point((int)nodeBElement.CalculateActualWidth(),
                                nodeBElement.PointToControl(Point.Empty).Y + 10),
        LineColumn = (int)Math.Ceiling(maxWidth / 10f),
        Selected = nodeA.HasSelectedNodeInHierarchy() || nodeB.HasSelectedNodeInHierarchy()
      };
      // Start and End were built from the swapped nodes, so they are swapped back to keep Start on
      // the Source side and End on the Destination side. Height is then positive exactly when the
      // destination is above the source.
      if (isReverse) drawData.SwapStartAndEnd();
      mDrawData = drawData;
    }
  }

  /// <summary>
  /// Contains the start/end connectors of the two nodes and the column that the link
  /// should be drawn in.
  /// </summary>
  public class LinkLineDrawData {
    /// <summary>
    /// Starting location in TreeView's coordinate systems.
    /// </summary>
    public Point Start { get; set; }

    /// <summary>
    /// Ending location in TreeView's coordinate systems.
    /// </summary>
    public Point End { get; set; }

    /// <summary>
    /// Returns if either of the connected nodes are selected.
    /// </summary>
    public bool Selected { get; set; }

    /// <summary>
    /// Column location for the vertical line when drawing links.
    /// </summary>
    public int LineColumn { get; set; }

    /// <summary>
    /// Height of the link line.
    /// </summary>
    public int Height {
      // The value is positive when Start lies below End. For example, Start.Y = 130 and End.Y = 40
      // give a Height of 90.
      get { return Start.Y - End.Y; }
    }

    public override string ToString() {
      return String.Format("{{LineHeight={0}, Start={1}, End={2}, LineColumn={3}, Selected={4}}}",
                           Height, Start, End, LineColumn, Selected);
    }

    /// <summary>
    /// Swap's start and end point.
    /// Used for when the start point is below the end point.
    /// </summary>
    public void SwapStartAndEnd() {
      // Swaps only the two points. LineColumn and Selected do not depend on direction.
      var temp = Start;
      Start = End;
      End = temp;
    }
  }
}
