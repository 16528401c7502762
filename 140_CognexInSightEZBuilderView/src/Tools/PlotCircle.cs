namespace Cognex.InSight.EZBuilderView.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.Explorer;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Internal;
    using Resources;

    /// <summary>
    /// The EasyBuilderToolMgr subclass for the Plot Circle tool.
    /// It contains the specifics of how the tool was configured, managed within the EasyBuilder.
    /// </summary>
    public class PlotCircle : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        private const string PlotCircleSnippetFile = "EasyBuilder\\ComputeCircle.cxd";

        /// <summary>
        /// Get the Control objects which should be displayed in the EasyBuilder.
        /// </summary>
        /// <param name="tool">The tool for which Controls are being requested.</param>
        /// <returns>List of Controls which can reference InSight results.</returns>
        public override List<Control> GetEditControls(EasyBuilderTool tool)
        {
            // One expression control per editable cell; a tool with no such cells gets an empty
            // list.
            List<Control> editControls = new List<Control>();

            foreach (SolmetorCellLocation cell in tool.EditExpressionCells)
            {
                MathToolControl mtc = new MathToolControl();
                mtc.Init(EZSystem, tool, cell);
                // The control is labelled with the cell's label so each input can be told apart.
                mtc.Text = EZSystem.GetEditCellLabel(cell, false);
                editControls.Add(mtc);
            }

            return editControls;
        }

        /// <summary>
        /// Gets a value indicating whether the PlotCircle tool should be shown in the EasyBuilder.
        /// Enabled if the snippets define a PlotCircle tool and if the correct snippet file exists.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                // Unlike the arc and cross tools, this check does not ask for Compute support;
                // only the GUID, the snippet file and the function are needed.
                return AreAnyGuidsEnabled(Guids)
                       && SnippetFileExists(PlotCircleSnippetFile)
                       && FunctionExists("ExtractCalibration");
            }
        }

        /// <inheritdoc />
        public override int SortId
        {
            get
            {
                return 16100;
            }
        }

        /// <inheritdoc />
        public override bool ShowInstructions
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc />
        public override string Instructions
        {
            get
            {
                return EZBuilderView.PlotCircleInstructions;
            }
        }

        /// <inheritdoc />
        public override string Description
        {
            get
            {
                return EZBuilderView.PlotCircleDescription;
            }
        }

        /// <inheritdoc />
        public override void AddTool()
        {
            // With English-only tags the fixed prefix is used, so cell names do not depend on the
            // UI language.
            string cellPrefix = EZSystem.EnglishOnlyTags ? "Circle" : EZBuilderView.Circle;
            // Added as an undoable step with no pick, so the edit completes straight away; range
            // limits are not set and the plot name location is set up after the add.
            EZSystem.AddUndo(
                new UndoToolAdd(EZSystem, PlotCircleSnippetFile, cellPrefix)
                {
                    SetRangeLimits = false,
                    AddToolActions = new EasyBuilderAddToolActions(MathTool.InitPlotNameLocation),
                });
            FireEditComplete();
        }

        /// <inheritdoc />
        public override string[] Groups
        {
            get
            {
                return new string[] { EZBuilderView.PlotTools };
            }
        }

        /// <inheritdoc />
        public override string Name
        {
            get
            {
                return EZBuilderView.PlotCircle;
            }
        }

        /// <inheritdoc />
        public override string BrowseName
        {
            get
            {
                return "Plot Tools|Circle";
            }
        }

        /// <summary>
        /// The GUIDs (from the snippet) that identify a tool as this type.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.Plot.Circle;
            }
        }

        /// <inheritdoc />
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.PlotCircle;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the tool type supports image input.
        /// </summary>
        public override bool SupportsImageInput
        {
            get
            {
                return true;
            }
        }

        /// <inheritdoc />
        public override Bitmap GetBitmap(bool large)
        {
            return large ? IconResources.controls_xDrawCircle_32 : IconResources.controls_xDrawCircle_16;
        }

        /// <inheritdoc />
        public override Bitmap GetGroupBitmap(bool large)
        {
            // The group icon here is the tool's own circle icon, not a shared group icon.
            return large ? IconResources.controls_xDrawCircle_32 : IconResources.controls_xDrawCircle_16;
        }

        /// <inheritdoc />
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup uses the same snippet file that AddTool inserts.
            return new EasyBuilderToolBackup(this.EZSystem, tool, PlotCircleSnippetFile);
        }
    }
}
