/*
 * Links a source property to a destination property and computes where to draw a line between
 * their tree nodes. CacheDrawData finds the node bound to each property and maps both through
 * GetNodeInHierarchyThatIsShown. It then orders the nodes top to bottom and records the start and
 * end points, a line column taken from the widest node in that span, and whether either side is
 * selected. If any step fails, DrawData becomes null and ShouldDraw is false. Values stay as
 * computed until the next call.
 */
using System.Linq;
using Cognex.InSight.Controls.UI;
using Tree;

namespace Cognex.InSight.EZBuilderView.LinksTreeView.Tree
{
    [System.Diagnostics.DebuggerDisplay("Source = {Source.Name}, Destination = {Destination.Name}")]
    public class LinkLine
    {
        Property mSource;
        Property mDestination;
        LinkLineDrawData mDrawData;

        public LinkLine(Property sourceNode, Property destinationNode)
        {
            Source = sourceNode;
            Destination = destinationNode;
            // DrawData starts as an empty object, so ShouldDraw is true before CacheDrawData has
            // run once.
            mDrawData = new LinkLineDrawData();
        }

        public Property Source
        {
            get
            {
                return mSource;
            }
            private set
            {
                mSource = value;
            }
        }

        public Property Destination
        {
            get
            {
                return mDestination;
            }
            private set
            {
                mDestination = value;
            }
        }

        public LinkLineDrawData DrawData
        {
            get
            {
                return mDrawData;
            }
        }

        public bool ShouldDraw
        {
            get
            {
                return DrawData != null;
            }
        }

        public void CacheDrawData(Cognex.InSight.Controls.UI.TreeView treeView)
        {
            var tr = Cognex.InSight.Controls.UI.TreeViewHelpers.TreeViewCollection.FindNodeAssociatedWithData(treeView, Source);
            var bl = Cognex.InSight.Controls.UI.TreeViewHelpers.TreeViewCollection.FindNodeAssociatedWithData(treeView, Destination);
            
            // Cleared first so that every early return leaves no draw data rather than stale
            // geometry from an earlier layout.
            mDrawData = null;
            
            if (tr == null || bl == null)
                return;
            
            if(!tr.Visible || !bl.Visible)
                return;

            tr = TreeViewHelper.GetNodeInHierarchyThatIsShown(tr);
            bl = TreeViewHelper.GetNodeInHierarchyThatIsShown(bl);

            var trNodeElement = treeView.TreeViewElement.GetElement(tr);
            var blNodeElement = treeView.TreeViewElement.GetElement(bl);
            
            // Towards end of application flow, the trNodeElement and blNodeElement were null
            if (trNodeElement == null || blNodeElement == null)
                return;

            var trPos = trNodeElement.PointToControl(System.Drawing.Point.Empty);
            var blPos = blNodeElement.PointToControl(System.Drawing.Point.Empty);
            // Compares screen positions so tr becomes the upper node, as the walk between nodes
            // below expects.
            bool swappedOurDirection = trPos.Y > blPos.Y;
            if (swappedOurDirection)
            {
                // Since we translate the points after we have done this check, we must use
                // the original values from above
                Util.Swap(ref tr, ref bl);
                Util.Swap(ref trNodeElement, ref blNodeElement);
            }

            // Takes the widest drawn node among those between the two ends.
            int lineColumn = TreeViewHelper.IterateNodesBetweenThatWillBeDrawn(tr, bl)
                .Select(node => ControlExtensions.CalculateActualWidth(treeView.TreeViewElement.GetElement(node)))
                .Max();

            // Each end point sits at the node element's actual width horizontally, 10 pixels below
            // its top.
            var trPoint = new System.Drawing.Point(ControlExtensions.CalculateActualWidth(trNodeElement), trNodeElement.PointToControl(System.Drawing.Point.Empty).Y + 10);
            var blPoint = new System.Drawing.Point(ControlExtensions.CalculateActualWidth(blNodeElement), blNodeElement.PointToControl(System.Drawing.Point.Empty).Y + 10);

            var drawData = new LinkLineDrawData()
            {
                Start = trPoint,
                End = blPoint,
                LineColumn = (int)System.Math.Ceiling(lineColumn / 10f),
                Selected = ControlExtensions.HasSelectedNodeInHierarchy(tr) || ControlExtensions.HasSelectedNodeInHierarchy(bl)
            };

            // Swapping back restores Start to the source side after the top-to-bottom ordering was
            // used for the calculations.
            if (swappedOurDirection)
            {
                drawData.SwapStartAndEnd();
            }
            
            mDrawData = drawData;
        }
    }
}
