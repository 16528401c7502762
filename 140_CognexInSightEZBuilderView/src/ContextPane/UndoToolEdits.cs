using System.Collections.Generic;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Internal;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// Handles restoring the contents of the display and the Spreadsheet when a tool's edits
    /// are undone/redone.
    /// </summary>
    public class UndoToolEdits : IUndoAction
    {
        private readonly string mToolName;
        private SolmetorCellRange mCellRange;
        private readonly EasyBuilderSystem mEasyBuilderSystem;
        private byte[] mOriginalToolState;
        private byte[] mFinalToolState;
        private readonly List<string> mOriginalChildren = new List<string>();
        private readonly List<string> mFinalChildren = new List<string>();

        /// <summary>
        /// The tool itself is not kept; later lookups go by the cell range location, so they find
        /// whatever tool sits there at that time.
        /// </summary>
        internal UndoToolEdits(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            mEasyBuilderSystem = system;
            mToolName = tool.Name;
            mCellRange = tool.CellRange;
        }

        /// <summary>
        /// Only the first call counts; it captures the edited region and, for a group, the names of
        /// its child tools.
        /// </summary>
        public void SaveFinalState()
        {
            if (mFinalToolState == null)
            {
                mFinalToolState = mEasyBuilderSystem.InSight.GetInternalIsp().UndoHandler.SendBackupCopy(mCellRange);
                EasyBuilderToolGroup toolGroup = mEasyBuilderSystem.FindTool(mCellRange.Location) as EasyBuilderToolGroup;
                if (toolGroup != null)
                {
                    // The child list is filled only when the tool at that location is a group;
                    // otherwise it stays empty.
                    mFinalChildren.Clear();
                    List<EasyBuilderTool> children = toolGroup.GetChildTools();
                    foreach (EasyBuilderTool child in children)
                    {
                        mFinalChildren.Add(child.Name);
                    }
                }
            }
        }
        #region IUndoAction Members

        /// <summary>
        /// Provides a cost that is based on the combined sizes of the original cell range
        /// and the final cell range (both in bytes). Sizes are undetermined until SaveState
        /// and SaveFinalState are called.
        /// </summary>
        public int Cost
        {
            // Example: 1200 original bytes plus 1500 final bytes gives a cost of 2700; before
            // either save the cost is 0.
            get
            {
                int totalSize = 0;
                if (mOriginalToolState != null)
                {
                    totalSize += mOriginalToolState.Length;
                }
                if (mFinalToolState != null)
                {
                    totalSize += mFinalToolState.Length;
                }
                return totalSize;
            }
        }

        /// <summary>
        /// Provides the text that will be shown in menus.
        /// </summary>
        public string Text
        {
            get { return string.Format(Resources.EZBuilderView.UndoEditTool, mToolName); }
        }

        /// <summary>
        /// This should be called after the edits that will be undone but before
        /// the original state of the spreadsheet region is destroyed.
        /// </summary>
        public void SaveState()
        {
            if (mOriginalToolState == null)
            {
                mOriginalToolState = mEasyBuilderSystem.InSight.GetInternalIsp().UndoHandler.SendBackupCopy(mCellRange);
                EasyBuilderToolGroup toolGroup = mEasyBuilderSystem.FindTool(mCellRange.Location) as EasyBuilderToolGroup;
                if (toolGroup != null)
                {
                    mOriginalChildren.Clear();
                    List<EasyBuilderTool> children = toolGroup.GetChildTools();
                    foreach (EasyBuilderTool child in children)
                    {
                        mOriginalChildren.Add(child.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing because the edits will have already been completed before this object is created.
        /// </summary>
        public void Do()
        {
        }

        /// <summary>
        /// Rewrites the spreadsheet with the modified tool contents and updates the
        /// display with the modified tool contents.
        /// </summary>
        public void Redo()
        {
            mEasyBuilderSystem.InSight.GetInternalIsp().SendRestorePaste(mCellRange, mFinalToolState);
            EasyBuilderToolGroup toolGroup = mEasyBuilderSystem.FindTool(mCellRange.Location) as EasyBuilderToolGroup;
            if (toolGroup != null)
            {
                UpdateChildren(toolGroup, mFinalChildren);
            }
        }

        /// <summary>
        /// Rewrites the spreadsheet with the original state of the region and updates
        /// the display with the original state of the region.
        /// </summary>
        public void Undo()
        {
            // With no final snapshot, it is taken now from the current, still edited state, so a
            // later Redo has data.
            if (mFinalToolState == null)
            {
                // fallback in case they never actually entered the tool properties dialog and didn't save
                // their state. If this fails it will just be the same as the original state.
                SaveFinalState();
            }
            
            mEasyBuilderSystem.InSight.GetInternalIsp().SendRestorePaste(mCellRange, mOriginalToolState);
            EasyBuilderTool tool = mEasyBuilderSystem.FindTool(mCellRange.Location);
            if (tool != null)
            {
                // Focus is cleared so the restored tool does not stay shown as selected in the
                // display.
                tool.Focus = false;
                tool.OnlineFocus = false;
            }
            EasyBuilderToolGroup toolGroup = tool as EasyBuilderToolGroup;
            if (toolGroup != null)
            {
                UpdateChildren(toolGroup, mOriginalChildren);
            }
        }

        /// <summary>
        /// Changes the group's children to match the saved names: it removes those not listed and
        /// adds listed ones found by name. Names not found are skipped.
        /// </summary>
        private void UpdateChildren(EasyBuilderToolGroup toolGroup, List<string> childNames)
        {
            bool addTool = false;
            bool removeTool = false;
            List<string> newChildNames = new List<string>();
            List<EasyBuilderTool> children = toolGroup.GetChildTools();
            foreach (EasyBuilderTool child in children)
            {
                // Existing children are collected first, so the second loop adds only names that
                // are missing.
                if (childNames.Contains(child.Name))
                {
                    newChildNames.Add(child.Name);
                }
                else
                {
                    toolGroup.RemoveTool(child);
                    removeTool = true;
                }
            }
            foreach (string childName in childNames)
            {
                if (!newChildNames.Contains(childName))
                {
                    EasyBuilderTool tool = mEasyBuilderSystem.FindTool(childName);
                    if (tool != null)
                    {
                        toolGroup.AddTool(tool);
                        addTool = true;
                    }
                }
            }
            // Only one event is raised; when both adds and removes happen, the add causes are
            // reported and the removal is not.
            if (addTool)
            {
                mEasyBuilderSystem.FireToolsChanged(ToolsChangedCauses.LinksChanged | ToolsChangedCauses.ToolAdded);
            }
            else if (removeTool)
            {
                mEasyBuilderSystem.FireToolsChanged(ToolsChangedCauses.ToolRemoved);
            }
        }

        #endregion
    }
}
