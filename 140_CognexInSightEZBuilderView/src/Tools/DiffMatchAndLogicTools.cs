using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Common;
using Cognex.Telvaren;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;
using System.Drawing;
using System.Resources;
using Cognex.InSight.Internal;
using Cognex.Explorer;

namespace Cognex.InSight.EZBuilderView.Tools
{
    /// <summary>
    /// This class is the implementation of the Logic Tool.
    /// </summary>
    public class LogicTool : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {

        #region IEasyBuilderToolMgr Members
        /// <summary>
        /// Snippet path relative to the snippet store; IsSupported hides the tool when this file is
        /// absent, and AddTool and CreateBackup both load it.
        /// </summary>
        static readonly string LogicToolSnippetFile = @"EasyBuilder\LogicTool.cxd";
        /// <summary>
        /// Extra tag appended after the base tags for both the OPC and EasyView lists.
        /// </summary>
        static readonly string[] sTagList = new string[] { 
            "Tag:Invert"
        };




        /// <summary>
        /// One LogicToolControl per edit expression cell, labelled from that cell; an empty
        /// EditExpressionCells gives an empty list, not null.
        /// </summary>
        public override List<Control> GetEditControls(EasyBuilderTool tool)
        {
            List<Control> retVal = new List<Control>();
            foreach (SolmetorCellLocation cellLoc in tool.EditExpressionCells)
            {
                // Create the controls and call init
                LogicToolControl control = new LogicToolControl();
                control.Init(EZSystem, tool, cellLoc);
                control.Text = EZSystem.GetEditCellLabel(cellLoc, false);
                retVal.Add(control);
            }
            return retVal;
        }

        public override bool IsSupported
        {
            get
            {
                // Checked first so the tool is hidden when its GUID is disabled, without touching
                // the snippet file.
                if (AreAnyGuidsEnabled(Guids) == false)
                {
                    return false;
                }
                if (SnippetFileExists(LogicToolSnippetFile) == false) return false;

                return true;
            }
        }

        public override int SortId { get { return 14050; } }

        public override bool HasLiteUI { get { return true; } }
        #endregion // IEasyBuilderToolMgr Members

        public override IEnumerable<string> GetOpcTagList()
        {
            return base.GetOpcTagList().Concat(sTagList);
        }

        public override IEnumerable<string> GetEasyViewTagList()
        {
            return base.GetEasyViewTagList().Concat(sTagList);
        }

        public override bool ShowInstructions { get { return false; } }
        public override string Instructions { get { return string.Empty; } }

        public override string Description
        {
            get
            {
                return Resources.EZBuilderView.LogicToolDescription;
            }
        }



        /// <summary>
        /// This function adds a logic tool to the spreadsheet
        /// </summary>
        public override void AddTool()
        {
            // English-only tags force the fixed name so tag names do not depend on the UI
            // language.
            string toolName = EZSystem.EnglishOnlyTags ? "Logic" : Resources.EZBuilderView.Logic;
            UndoToolAdd undoAction = new UndoToolAdd(EZSystem, LogicToolSnippetFile, toolName);
            // Range limits are left unset for this snippet.
            undoAction.SetRangeLimits = false;
            // Reuses the math tool's plot name setup as the post-insert action.
            undoAction.AddToolActions = new EasyBuilderAddToolActions(MathTool.InitPlotNameLocation);
            // Insertion goes through the undo stack, so adding the tool can be undone.
            EZSystem.AddUndo(undoAction);
            // Raised after the undo action is queued, so listeners see the tool already added.
            FireEditComplete();
        }
        /// <summary>
        /// Returns the names of all of the major groups the tool belongs to. 
        /// Used by the EasyBuilder GUI to group tools into "folders" in the Tool Browser.
        /// </summary>
        public override string[] Groups
        {
            get
            {
                return new[] { Resources.EZBuilderView.MathAndLogicTools };
            }
        }

        /// <summary>
        /// Returns the unique name of the tool
        /// </summary>
        public override string Name
        {
            get { return Resources.EZBuilderView.Logic; }
        }

        /// <summary>
        /// Returns the locale agnostic version of the name.
        /// Does not use period characters, unlike the Name property.
        /// Periods may be included in the BrowseName, though.
        /// </summary>
        public override string BrowseName
        {
            // Pipe separates the browser folder from the tool entry; this string must not be
            // localized.
            get { return "Math & Logic Tools|Logic"; }
        }

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.MathLogic.Logic;

            }

        }
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.LogicTool;
            }
        }

        public override Bitmap GetBitmap(bool large)
        {
            return large == false ? IconResources.ezbv_mthtl_16 : IconResources.ezbv_mthtl_32;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            // Only the small group icon is specific; the large one falls back to the base.
            return large == false ? IconResources.ezbv_mthlgc_16 : base.GetGroupBitmap(true);
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, LogicToolSnippetFile);
        }


    }
}
