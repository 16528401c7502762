using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Controls;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls;

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Cognex.InSight.EZBuilderView.Tools
{
    /// <summary>
    /// This tool adds a trend chart of values to the job.
    /// </summary>
    public class TrendTool : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        #region fields

        /// <summary>
        /// Shared by IsSupported, AddTool and CreateBackup. Changing it affects all three.
        /// </summary>
        private static readonly string TrendToolSnippetFile = @"EasyBuilder\TrendTool.cxd";

        #endregion

        #region methods

        /// <summary>
        /// Create a chart control for each tagged chart cell of the tool.
        /// </summary>
        /// <param name="tool">The tool to get the edit controls for.</param>
        /// <returns>The edit controls.</returns>
        public override List<Control> GetEditControls(EasyBuilderTool tool)
        {
            List<Control> controls = new List<Control>();

            SolmetorCellCollection cells = EZSystem.InSight.Results.Cells;

            List<SolmetorCellLocation> locs = ((EasyBuilderSnippet)tool).FindAllTaggedLocations("ChartGraphic");

            foreach (SolmetorCellLocation loc in locs)
            {
                // Tagged cells that are not charts are skipped, so the list can be shorter than
                // the tagged locations, or empty.
                SolmetorCellChart chart = cells[loc] as SolmetorCellChart;
                if (chart != null)
                {
                    SolmetorChartControl chartCtrl = new SolmetorChartControl();
                    chartCtrl.InSight = EZSystem.InSight;
                    chartCtrl.CellLocation = chart.Location;

                    String tabText = Resources.EZBuilderView.ChartDefaultTabName;
                    SolmetorComment comment = EasyBuilderSnippet.GetCellComment(EZSystem.InSight, loc);
                    // A missing or empty cell comment leaves the localized default tab name in
                    // place.
                    if (comment != null && !string.IsNullOrEmpty(comment.Text))
                    {
                        tabText = comment.Text;
                    }

                    chartCtrl.Text = tabText;

                    controls.Add(chartCtrl);
                }
            }

            return controls;
        }

        /// <summary>
        /// Gets whether Trend tool is supported.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                bool isSupported = false;
                // The tool GUID check comes first, so a disabled tool returns false without
                // querying the camera.
                if (AreAnyGuidsEnabled(Guids))
                {
                    // With no connected sensor there is no function table to inspect, so the tool
                    // reports unsupported.
                    if (EZSystem.InSight != null)
                    {
                        SolmetorFunctionTable table = EZSystem.InSight.GetInternalIsp().FunctionTable;
                        SolmetorFunction chartFunc = table.FindFunction("Chart");
                        SolmetorFunction delayLineFunc = table.FindFunction("DelayLine");
                        // Older firmware whose Chart takes fewer than 9 arguments or whose
                        // DelayLine takes fewer than 6 cannot run the snippet, so the step is
                        // hidden there. The snippet file must also be present.
                        if (chartFunc != null && chartFunc.NumberOfArgs >= 9 && delayLineFunc != null && delayLineFunc.NumberOfArgs >= 6)
                        {
                            isSupported = SnippetFileExists(TrendToolSnippetFile);
                        }
                    }
                }

                return isSupported;
            }
        }
        /// <summary>
        /// Get whether the tool is supported for the requested product family
        /// </summary>
        /// <param name="family">The product family to check</param>
        /// <returns>true if the tool is supported</returns>
        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Every family except EEIS is accepted.
            return family != EasyBuilderFamily.EEIS;
        }

        /// <summary>
        /// Gets the sort order within a group.
        /// </summary>
        public override int SortId
        {
            get { return 14100; }
        }

        /// <summary>
        /// Whether or not this tool requires instructions.
        /// </summary>
        public override bool ShowInstructions
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the instructions.
        /// </summary>
        public override string Instructions
        {
            get { return Resources.EZBuilderView.TrendToolInstructions; }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public override string Description
        {
            get
            {
                return Resources.EZBuilderView.TrendToolDescription;
            }
        }

        /// <summary>
        /// Add the trend tool snippet as an undoable action.
        /// </summary>
        public override void AddTool()
        {
            //Create a undo item.
            string panelName = EZSystem.EnglishOnlyTags ?
                "Trend" : Resources.EZBuilderView.Trend;

            // The snippet insert goes through the undo stack so it can be undone. The panel uses
            // the fixed English "Trend" when only English tags are allowed, otherwise the
            // localized name.
            EZSystem.AddUndo(new UndoToolAdd(EZSystem, TrendToolSnippetFile,
                panelName) { AddToolActions = new EasyBuilderAddToolActions(MathTool.InitPlotNameLocation) });

            // Raised only after the undo item has been added.
            FireEditComplete();
        }

        /// <summary>
        /// Gets the groups.
        /// </summary>
        public override string[] Groups
        {
            get { return new[] { Resources.EZBuilderView.MathAndLogicTools }; }
        }

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        public override string Name
        {
            get { return Resources.EZBuilderView.Trend; }
        }

        /// <summary>
        /// Gets the browse name of the tool.
        /// </summary>
        public override string BrowseName
        {
            // Kept in English rather than localized. The pipe separates the group from the tool
            // name.
            get { return @"Math & Logic Tools|Trend"; }
        }

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.MathLogic.Trend;
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.TrendTool; }
        }
        #endregion

        #region IEasyBuilderToolMgr members

        /// <summary>
        /// Gets the bitmap.
        /// </summary>
        /// <param name="large">if set to <c>true</c> [large].</param>
        /// <returns></returns>
        public override Bitmap GetBitmap(bool large)
        {
            if (!large)
                return Cognex.Explorer.IconResources.ezbv_trend_16;
            return Cognex.Explorer.IconResources.ezbv_trend_32;
        }

        /// <summary>
        /// Gets the group bitmap.
        /// </summary>
        /// <param name="large">if set to <c>true</c> [large].</param>
        /// <returns></returns>
        public override Bitmap GetGroupBitmap(bool large)
        {
            if (!large)
                return Cognex.Explorer.IconResources.ezbv_mthlgc_16;
            // There was no Image for large.
            return base.GetGroupBitmap(large: true);
        }

        #endregion

        /// <summary>
        /// Creates the backup.
        /// </summary>
        /// <param name="tool">The tool to create a backup for.</param>
        /// <returns>The IEasyBuilderToolRestore instance.</returns>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // Uses the same snippet file as AddTool so that a restore matches what was inserted.
            return new EasyBuilderToolBackup(EZSystem, tool, TrendToolSnippetFile);
        }
    }
}
