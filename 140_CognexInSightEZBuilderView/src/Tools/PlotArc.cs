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
    using Cognex.InSight.Sensor;
    using Resources;

    /// <summary>
    /// The EasyBuilderToolMgr subclass for the Plot Arc tool.
    /// It contains the specifics of how the tool was configured, managed within the EasyBuilder.
    /// </summary>
    public class PlotArc : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        private const string PlotArcSnippetFile = "EasyBuilder\\ComputeArc.cxd";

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
        /// Gets a value indicating whether the PlotArc tool should be shown in the EasyBuilder.
        /// Enabled if the snippets define a PlotArc tool, if the correct snippet file exists,
        /// if the Compute Arc tool exists
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                // Every condition must hold: the GUID must be enabled, the snippet file must
                // exist, Compute must be supported and the function must exist; the check stops at
                // the first that fails.
                return AreAnyGuidsEnabled(Guids)
                       && SnippetFileExists(PlotArcSnippetFile)
                       && AreToolsSupported(SolmetorSupportedTools.Compute)
                       && FunctionExists("ExtractCalibration");
            }
        }

        /// <inheritdoc />
        public override int SortId
        {
            get
            {
                return 16000;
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
                return EZBuilderView.PlotArcInstructions;
            }
        }

        /// <inheritdoc />
        public override string Description
        {
            get
            {
                return EZBuilderView.PlotArcDescription;
            }
        }

        /// <inheritdoc />
        public override void AddTool()
        {
            // With English-only tags the fixed prefix is used, so cell names do not depend on the
            // UI language.
            string cellPrefix = EZSystem.EnglishOnlyTags ? "Arc" : EZBuilderView.Arc;
            // Added as an undoable step with no pick, so the edit completes straight away; range
            // limits are not set and the plot name location is set up after the add.
            EZSystem.AddUndo(
                new UndoToolAdd(EZSystem, PlotArcSnippetFile, cellPrefix)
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
                return EZBuilderView.PlotArc;
            }
        }

        /// <inheritdoc />
        public override string BrowseName
        {
            get
            {
                return "Plot Tools|Arc";
            }
        }

        /// <summary>
        /// The GUIDs (from the snippet) that identify a tool as this type.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.Plot.Arc;
            }
        }

        /// <inheritdoc />
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.PlotArc;
            }
        }

        /// <inheritdoc />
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
            return large ? IconResources.controls_xDrawCurve_32 : IconResources.controls_xDrawCurve_16;
        }

        /// <inheritdoc />
        public override Bitmap GetGroupBitmap(bool large)
        {
            if (large)
            {
                return IconResources.visiontools_Graphics_32;
            }
            else
            {
                return IconResources.visiontools_Graphics_16;
            }
        }

        /// <inheritdoc />
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // The backup uses the same snippet file that AddTool inserts.
            return new EasyBuilderToolBackup(this.EZSystem, tool, PlotArcSnippetFile);
        }
    }
}
