/*
 * Registers the statistics tool in the Math & Logic group. It is supported when its GUID is
 * enabled and its snippet file exists, and it is allowed in every family except InSight3D. AddTool
 * wraps the fixed snippet in an undoable add, names it, attaches the plot-name setup action,
 * pushes it onto the undo stack and then signals that editing is complete. CreateBackup uses the
 * same snippet file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class StatisticsTool : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
    {
        private static readonly string StatisticsToolSnippetFile = "EasyBuilder\\StatisticsTool.cxd";

        /// <summary>
        /// Always returns an empty list, so this tool contributes no edit controls.
        /// </summary>
        public override List<Control> GetEditControls(EasyBuilderTool tool)
        {
            var edits = new List<Control>();
            return edits;
        }

        public override bool IsSupported
        {
            get
            {
                return AreAnyGuidsEnabled(Guids) &&
                    SnippetFileExists(StatisticsToolSnippetFile);
            }
        }

        public override bool IsSupportedFamily(EasyBuilderFamily family)
        {
            return family != EasyBuilderFamily.InSight3D;
        }

        public override int SortId { get { return 14200; } }

        public override bool ShowInstructions { get { return false; } }

        public override string Instructions { get { return EZBuilderView.Resources.EZBuilderView.StatsToolInstructions; } }

        public override string Description { get { return EZBuilderView.Resources.EZBuilderView.StatsToolDescription; } }

        public override void AddTool()
        {
            // English-only tag mode forces the fixed name "Stats"; otherwise the localized name is
            // used.
            var toolName = EZSystem.EnglishOnlyTags ? "Stats" : EZBuilderView.Resources.EZBuilderView.Stats;

            // MathTool.InitPlotNameLocation is wrapped as the add-tool action carried by this undo
            // entry.
            var preAddedSnippet = new UndoToolAdd(EZSystem, StatisticsToolSnippetFile, toolName)
            {
                AddToolActions = new EasyBuilderAddToolActions(MathTool.InitPlotNameLocation),
            };

            // The add is recorded through the undo system before FireEditComplete notifies
            // listeners.
            EZSystem.AddUndo(preAddedSnippet);

            FireEditComplete();
        }

        public override string[] Groups { get { return new string[] { EZBuilderView.Resources.EZBuilderView.MathAndLogicTools }; } }

        public override string Name { get { return EZBuilderView.Resources.EZBuilderView.Statistics; } }

        public override string BrowseName { get { return "Math & Logic Tools|Statistics"; } }

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.MathLogic.Statistics;
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index { get { return EasyBuilderSnippetMgrIndex.StatisticsTool; } }

        public override System.Drawing.Bitmap GetBitmap(bool large)
        {
            return large ? Cognex.Explorer.IconResources.ezbv_stats_32 : Cognex.Explorer.IconResources.ezbv_stats_16;
        }

        public override System.Drawing.Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(large) : Cognex.Explorer.IconResources.ezbv_mthlgc_16;
        }

        /// <summary>
        /// The backup ties the existing tool to the same snippet file used when adding it.
        /// </summary>
        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            return new EasyBuilderToolBackup(EZSystem, tool, StatisticsToolSnippetFile);
        }
    }
}
