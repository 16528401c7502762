/*
 * Shows bead-inspection statistics for one cell as a multi-line text label that is refreshed when
 * its statistics provider reports a change. Initialize replaces any earlier provider and
 * subscribes to the new one's PropertyChanged before calling Update. The handler reads the
 * Statistics property and rebuilds the label text. Each of the ten lines comes from a resource
 * format string, and a missing provider or null statistics falls back to a default-constructed
 * statistics object. Dispose releases the provider and its subscription.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Resources;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Common;
using System.Text;

	internal class SolmetorBeadInspectStatisticsControl : UserControl
	{
        /// <summary>
        /// Owned by this control: created in Initialize, and detached and disposed either there or
        /// in Dispose.
        /// </summary>
        private SolmetorBeadInspectStatisticsProvider mStatsProvider;
        private IContainer components;
        private Cognex.Controls.Label labelStatistics;

        public SolmetorBeadInspectStatisticsControl()
		{
			InitializeComponent();
		}

        private void DoDispose()
        {
            if (mStatsProvider != null)
            {
                mStatsProvider.PropertyChanged -= StatsProvider_PropertyChanged;
                mStatsProvider.Dispose();
                mStatsProvider = null;
            }
        }

        internal void Initialize(SolmetorInSight inSight, SolmetorCellLocation location)
        {
            // Detach before disposing so the old provider cannot update the label after it is
            // replaced.
            if (mStatsProvider != null)
            {
                mStatsProvider.PropertyChanged -= StatsProvider_PropertyChanged;
                mStatsProvider.Dispose();
                mStatsProvider = null;
            }

            // With a null inSight no provider remains, and the label keeps whatever text it last
            // showed.
            if (inSight != null)
            {
                mStatsProvider = new SolmetorBeadInspectStatisticsProvider(inSight, location);
                // Subscribing before Update means any change notification raised during Update
                // already reaches the handler.
                mStatsProvider.PropertyChanged += StatsProvider_PropertyChanged;
                mStatsProvider.Update();
            }
        }

        private SolmetorBeadInspectStatistics Statistics
        {
            get
            {
                // Null when no provider exists; UpdateStatistics handles that case.
                SolmetorBeadInspectStatistics statistics = null;
                if (mStatsProvider != null)
                {
                    statistics = mStatsProvider.Statistics;
                }
                return statistics;
            }
        }

        private void UpdateStatistics(SolmetorBeadInspectStatistics statistics)
        {
            // A default object lets the label be built from default field values instead of
            // failing on null.
            statistics = statistics ?? new SolmetorBeadInspectStatistics();
            StringBuilder sb = new StringBuilder();
            AddStatistic(sb, InSightDisplay.BeadInspect_Stats_DefectCount, statistics.DefectCount);
            AddStatistic(sb, InSightDisplay.BeadInspect_Stats_CaliperCount, statistics.CaliperCount);
            AddContrastStatistics(sb, InSightDisplay.BeadInspect_Stats_Contrast_Edge1, statistics.MinimumFirstEdgeContrast, statistics.MaximumFirstEdgeContrast, statistics.AverageFirstEdgeContrast);
            AddContrastStatistics(sb, InSightDisplay.BeadInspect_Stats_Contrast_Edge2, statistics.MinimumSecondEdgeContrast, statistics.MaximumSecondEdgeContrast, statistics.AverageSecondEdgeContrast);
            AddPercentageStatistics(sb, InSightDisplay.BeadInspect_Stats_Thickness, statistics.MinimumBeadWidthPercentage, statistics.MaximumBeadWidthPercentage, statistics.AverageBeadWidthPercentage);
            AddPercentageStatistics(sb, InSightDisplay.BeadInspect_Stats_Coverage, statistics.MinimumBeadCoveragePercentage, statistics.MaximumBeadCoveragePercentage, statistics.AverageBeadCoveragePercentage);
            AddPercentageStatistics(sb, InSightDisplay.BeadInspect_Stats_Abs_Offset_Edge1, statistics.MinimumFirstEdgeOffsetPercentage, statistics.MaximumFirstEdgeOffsetPercentage, statistics.AverageFirstEdgeOffsetPercentage);
            AddPercentageStatistics(sb, InSightDisplay.BeadInspect_Stats_Abs_Offset_Edge2, statistics.MinimumSecondEdgeOffsetPercentage, statistics.MaximumSecondEdgeOffsetPercentage, statistics.AverageSecondEdgeOffsetPercentage);
            // The edge-step lines use the single-value overload and show only a maximum.
            AddPercentageStatistics(sb, InSightDisplay.BeadInspect_Stats_MaxFirstEdgeStep, statistics.MaximumFirstEdgeStep);
            AddPercentageStatistics(sb, InSightDisplay.BeadInspect_Stats_MaxSecondEdgeStep, statistics.MaximumSecondEdgeStep);

            // Ten lines, each ending in a line break, replace the label text in one assignment.
            this.labelStatistics.Text = sb.ToString();
        }

        private void AddPercentageStatistics(StringBuilder sb, string name, float min, float max, float average)
        {
            string format = InSightDisplay.BeadInspect_Stats_Percent_MinMaxAvg_Format;
            // The resource format receives name, min, max and average as arguments {0} to {3}.
            sb.AppendFormat(format, name, min, max, average);
            sb.AppendLine();
        }

        private void AddPercentageStatistics(StringBuilder sb, string name, float max)
        {
            string format = InSightDisplay.BeadInspect_Stats_Percent_Format;
            sb.AppendFormat(format, name, max);
            sb.AppendLine();
        }

        private void AddContrastStatistics(StringBuilder sb, string name, int min, int max, float average)
        {
            string format = InSightDisplay.BeadInspect_Stats_ContrastRange_Format;
            sb.AppendFormat(format, name, min, max, average);
            sb.AppendLine();
        }

        private void AddStatistic(StringBuilder sb, string name, int value)
        {
            // Fixed format, e.g. the name "Count" with value 4 gives "Count: 4".
            string format = "{0}: {1}";
            sb.AppendFormat(format, name, value);
            sb.AppendLine();
        }

        private void StatsProvider_PropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            try
            {
                switch (propertyChangedEventArgs.PropertyName)
                {
                    // An empty or null property name follows the INotifyPropertyChanged convention
                    // for "all properties changed", so it also triggers a refresh.
                    case "Statistics":
                    case "":
                    case null:
                        UpdateStatistics(this.Statistics);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exception)
            {
                // Exceptions are logged and not rethrown, so a failed refresh does not propagate
                // into the provider that raised the event.
                ExceptionHelper.LogAndDebug(exception);
            }
        }

        protected override void Dispose(bool disposing)
		{
            if (disposing)
            {
                // Provider cleanup runs only on explicit disposal, not on the finalizer path.
                this.DoDispose();
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolmetorBeadInspectStatisticsControl));
            this.labelStatistics = new Cognex.Controls.Label();
            this.SuspendLayout();
            // 
            // labelStatistics
            // 
            this.labelStatistics.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelStatistics, "labelStatistics");
            this.labelStatistics.Name = "labelStatistics";
            // 
            // SolmetorBeadInspectStatisticsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelStatistics);
            this.Name = "SolmetorBeadInspectStatisticsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
		}
	}
}
