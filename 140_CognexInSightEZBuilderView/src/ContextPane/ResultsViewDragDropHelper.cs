using System.Annotations;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.EZBuilderView.Resources;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// Helper class that logically belongs to <see cref="DetailedResultsViewControl"/>
    /// It handles DragDrop events from results grid control and converts them into either
    /// Tool Group membership change or Results order change according to drag/hover/drop target.
    /// </summary>
    internal class ResultsViewDragDropHelper
    {
        #region Fields

        private readonly GridView mGrid;
        private readonly DetailedResultsViewControl mOwner;
        private RadDragDropService _dragDrop;

        #endregion

        #region Initialization

        public ResultsViewDragDropHelper(DetailedResultsViewControl owner, GridView grid)
        {
            mOwner = owner;
            mGrid = grid;
        }

        /// <summary>
        /// Registers handlers on the drag and drop service of the results grid.
        /// </summary>
        public void RegisterDragDrop()
        {
            _dragDrop = mGrid.GridViewElement.GetService<RadDragDropService>();
            _dragDrop.PreviewDragStart += HandleDragStart;
            _dragDrop.PreviewDragDrop += HandleDragDrop;
            _dragDrop.PreviewDragOver += HandleDragOver;
        }

        /// <summary>
        /// Deregisters our handlers from the drag and drop service of the results grid.
        /// </summary>
        public void DeregisterDragDrop()
        {
            // Safe to call before RegisterDragDrop or twice, and clearing the field lets the
            // handlers be registered again later.
            if (_dragDrop == null)
            {
                return;
            }
            _dragDrop.PreviewDragStart -= HandleDragStart;
            _dragDrop.PreviewDragDrop -= HandleDragDrop;
            _dragDrop.PreviewDragOver -= HandleDragOver;
            _dragDrop = null;
        }
        #endregion

        #region Event handling and action methods
        
        /// <summary>
        /// Fires when a drag operation is starting.
        /// Prevents drag when permission is missing, system busy or when sorting mode is not "Dependence"
        /// </summary>
        private void HandleDragStart(object sender, PreviewDragStartEventArgs e)
        {
            bool hasPermission = mOwner.EZSystem.InSight.ConnectedUser.HasModifyPermission("IS.EDITJOB");
            // SortDescriptors[0] is read without a count check, so the grid is expected to always
            // have at least one sort descriptor here.
            e.CanStart = (mGrid.SortDescriptors[0].PropertyName == "Dependence")
                         && (mOwner.EZSystem.InSight.State == SolmetorInSightState.SolmetorOnLine) 
                         && hasPermission 
                         && mOwner.EZSystem.DoAllToolsHaveResultOrderingInitialized();
        }

        /// <summary>
        /// Fires when a drag operation is performed over the control of the drag service's instance.
        /// Prevents drops onto rows without a tool or where we drag into a different grid.
        /// </summary>
        private void HandleDragOver(object sender, RadDragOverEventArgs e)
        {
            var dragInstance = e.DragInstance as GridDataRowElement;
            EasyBuilderTool dragTool = mOwner.GetEasyBuilderTool(dragInstance);
            if (dragInstance == null || dragTool == null)
            {
                return;
            }

            var tableTarget = e.HitTarget as GridTableElement;
            if (tableTarget != null)
            {
                // Dropping on empty table area is allowed only within the same grid; the drop
                // handler then places the tool at the visual end.
                e.CanDrop = tableTarget.GridViewElement == dragInstance.GridViewElement;
                return;
            }

            var dataRowTarget = e.HitTarget as GridDataRowElement;
            EasyBuilderTool dstTool = mOwner.GetEasyBuilderTool(dataRowTarget);
            var dstGroup = dstTool as IEasyBuilderToolGroup;
            if (dataRowTarget == null || dstTool == null || dataRowTarget.GridViewElement != dragInstance.GridViewElement)
            {
                e.CanDrop = false;
                return;
            }
            
            if (dstGroup != null)
            {
                // Determine the hovered half of the group row using mouse position
                Point cursorPosition = Cursor.Position;
                // Cursor.Position is in screen coordinates and must be converted to the row's own
                // coordinates before comparing with its height.
                Point targetPosition = dataRowTarget.PointFromScreen(cursorPosition);
                bool hoveringAtUpperHalfOfTheCell = IsInUpperHalfOfElement(targetPosition, dataRowTarget);

                // A group row accepts another group over its upper half because that half means
                // placing beside the group; otherwise the dragged tool must be allowed inside it.
                e.CanDrop = (dragTool is IEasyBuilderToolGroup && hoveringAtUpperHalfOfTheCell)
                            || dstGroup.IsToolAllowedInGroup(dragTool, false);
                return;
            }

            if (dstTool.Parent != null)
            {
                // Dropping beside a grouped tool moves the dragged tool into that same group, so
                // the group's rules apply.
                e.CanDrop = dstTool.Parent.IsToolAllowedInGroup(dragTool, false);
            }
            else
            {
                e.CanDrop = true;
            }
        }

        /// <summary>
        /// Fires when a drop operation is performed over the control of the drag service's instance.
        /// Handles the switching tools between groups and the reordering of results depending on
        /// where we drop.
        /// </summary>
        private void HandleDragDrop(object sender, RadDropEventArgs args)
        {
            EasyBuilderTool srcTool = mOwner.GetEasyBuilderTool(args.DragInstance as GridDataRowElement);
            if (srcTool == null || !srcTool.ResultsOrder.HasValue)
            {
                return;
            }

            //Disable the position-based default handling because we don't need it.
            args.Handled = true;
            
            bool shouldBeReorderedAfterDstTool;
            EasyBuilderTool dstTool;
            IEasyBuilderToolGroup dstGroup;
            GetDestinationToolAndGroup(args, out dstGroup, out dstTool, out shouldBeReorderedAfterDstTool);

            //When destination tool is tool group and it has no results yet - we can't determine where to add new results
            //and will just do nothing. (case of dragging tools in a group containing no results yet).
            if (dstTool == null || !dstTool.ResultsOrder.HasValue)
            {
                return;
            }
            
            IEasyBuilderToolGroup srcOldGroup = srcTool.Parent;
            // Both null means top level to top level, which is only a reorder with no membership
            // change.
            bool isMovingBetweenGroups = (srcOldGroup != dstGroup);
           
            if (isMovingBetweenGroups && srcOldGroup != null)
            {
                // Removal comes before the permission check so the circular-reference test in
                // IsToolAllowedInGroup sees the tool detached from its old group.
                srcOldGroup.RemoveTool(srcTool);
                mOwner.EZSystem.UpdateResults();
                mOwner.EZSystem.FireToolsChanged(ToolsChangedCauses.ToolRemovedFromGroup);
            }
            
            if (dstGroup != null && isMovingBetweenGroups)
            {
                // The second argument differs from the drag-over check, which passed false; this
                // is the point where the placement is refused with a warning.
                if (!dstGroup.IsToolAllowedInGroup(srcTool, true))
                {
                    if (srcOldGroup != null)
                    {
                        // Restores the previous membership so a refused drop leaves the job as it
                        // was before the drag.
                        srcOldGroup.AddTool(srcTool);
                        mOwner.EZSystem.UpdateResults();
                        mOwner.EZSystem.FireToolsChanged(ToolsChangedCauses.ToolAddedToGroup);
                    }
                    SolmetorMessageBox.Show(Resources.EZBuilderView.CannotPlaceInGroupDueToCircularReference, Resources.EZBuilderView.CannotPlaceInGroupTitle,
                                       SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                    return;
                }
                dstGroup.AddTool(srcTool);
            }
            // Runs for plain reorders too; ordering is applied after membership so the tool is
            // positioned relative to dstTool inside its new group.
            mOwner.EZSystem.MoveToolInResultsOrder(srcTool, dstTool, shouldBeReorderedAfterDstTool);
        }
               
        /// <summary>
        /// The hit target alone is not enough to determine what tool we drop to, because if we drag
        /// over a group, we will always get a tool inside a group but the UI will show a target inside a group.
        /// To fix this issue we get the Hit target (then its tool), and determine where we hover (upper or lower part of cell)
        /// if the hit target is a group we will use that information to adjust which tool the results order will be added/removed   
        /// </summary>
        private void GetDestinationToolAndGroup(RadDropEventArgs dropArgs, out IEasyBuilderToolGroup dstGroup, out EasyBuilderTool dstTool,
            out bool shouldBeReorderedAfterDstTool)
        {
            var dstRow = dropArgs.HitTarget as GridDataRowElement;
            dstTool = mOwner.GetEasyBuilderTool(dstRow);
            dstGroup = dstTool as IEasyBuilderToolGroup;

            bool isSortingAscending = mGrid.SortDescriptors[0].Direction == System.ComponentModel.ListSortDirection.Ascending;

            if (dstRow == null)
            {
                var orderedTools = mOwner.EZSystem.Tools.OrderBy(t => t.ResultsOrder); 
                // With no row under the cursor the drop lands at the visual end of the grid: the
                // highest ResultsOrder when ascending, the lowest when descending, and the move
                // goes after it only when ascending.
                dstTool = isSortingAscending ? orderedTools.LastOrDefault() : orderedTools.FirstOrDefault(); 
                shouldBeReorderedAfterDstTool = isSortingAscending;
                //Ignore drop into group direction if dropping to no target to save some calculations.
                dstGroup = null; 
                return;
            }

            bool hoveringAtLowerHalfOfCell = !IsInUpperHalfOfElement(dropArgs.DropLocation, dstRow);
            //This determines where will the drop be from the sorting view perspective. Used by MoveToolInResultsOrder method
            shouldBeReorderedAfterDstTool = hoveringAtLowerHalfOfCell == isSortingAscending;

            if (dstGroup != null)
            {
                // Lower half of a group row means dropping into the group, so the target becomes
                // its first visible child: the lowest-ordered child placed before when ascending,
                // the highest-ordered child placed after when descending.
                if (hoveringAtLowerHalfOfCell)
                {
                    var orderedChildren = dstGroup.GetChildTools().OrderBy(t => t.ResultsOrder);
                    EasyBuilderTool dstChild;
                    if (isSortingAscending)
                    {
                        dstChild = orderedChildren.FirstOrDefault();
                        shouldBeReorderedAfterDstTool = false;
                    }
                    else
                    {
                        dstChild = orderedChildren.LastOrDefault();
                        shouldBeReorderedAfterDstTool = true;
                    }
                  
                    // An empty group keeps the group itself as target, and if it has no
                    // ResultsOrder the drop is ignored by HandleDragDrop.
                    if (dstChild != null)
                    {
                        dstTool = dstChild;
                    }
                }
                else
                {
                    //Ignore drop into group direction if we hover at the upper half of drop destination group
                    dstGroup = null;
                }
            }
            else if (dstTool.Parent != null)
            {
                // Dropping onto a grouped tool joins that tool's group, so a tool dragged out of a
                // group next to another grouped tool changes membership.
                dstGroup = dstTool.Parent;
            }
        }
               
        private static bool IsInUpperHalfOfElement(Point position, [NotNull] GridDataRowElement dstRow)
        {
            // The exact midpoint counts as the upper half; with a height of 20, Y of 10 is upper
            // and Y of 11 is lower.
            return position.Y <= dstRow.Size.Height / 2;
        }
        #endregion
    }
}
