/*
 * Turns the results of a sequence run into a chart of where the run's time went, drawn as one
 * stacked bar. While IsVisible is true the view model listens to the results provider's
 * ResultsChanged event. Each change rebuilds the plot: OnResultsChanged resets the axes, and
 * CreateSeries flattens the result tree through CollectAllBlock and ContainsControlBlock. Sequence
 * and SequenceResultsProvider must be assigned before IsVisible is set to true, because the event
 * subscription is made only inside that setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Regions;
using Cognex.Designer.Themes.DarkStyle;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel
{
    public class BlockTimeVisualizerViewModel : NotifyObject
    {
        private readonly OxyColor[] _colors =
        {
            OxyColor.Parse(ColorConstants.BlockTimeVisualizerIdleColor.ToString()),
            OxyColor.Parse(ColorConstants.BlockTimeVisualizerWaitingColor.ToString()),
            OxyColor.Parse(ColorConstants.BlockTimeVisualizerBusyColor.ToString()),
            OxyColor.Parse(ColorConstants.BlockTimeVisualizerAnotherTaskColor.ToString())
        };

        private bool _isVisible;
        private double _totalExecutionTime;

        public PlotController BlockTimeController { get; }

        public bool IsResultsAvailable => SequenceResultsProvider?.Results != null;

        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                _isVisible = value;

                // Results that already exist are drawn right away, so the chart is not empty until
                // the next run.
                if (_isVisible)
                {
                    if (SequenceResultsProvider is ISequenceResultsProvider provider)
                    {
                        provider.ResultsChanged += OnResultsChanged;

                        if (IsResultsAvailable)
                            OnResultsChanged(this, EventArgs.Empty);
                    }
                }
                else
                {
                    if (SequenceResultsProvider is ISequenceResultsProvider provider)
                        provider.ResultsChanged -= OnResultsChanged;
                }
            }
        }

        public PlotModel PlotModel { get; set; }

        public Sequence Sequence { get; set; }

        public ISequenceResultsProvider SequenceResultsProvider { get; set; }

        public double TotalExecutionTime
        {
            get => _totalExecutionTime;
            set => SetBackingField(ref _totalExecutionTime, value, Resources.Other);
        }

        /// <summary>
        /// Blocks whose names match a control region are replaced by their children, searched
        /// recursively, so only non-control blocks are collected. A control block with no children
        /// adds nothing.
        /// </summary>
        private void CollectAllBlock(BlockStatus blockStatus, ref List<BlockStatus> allblockStatus)
        {
            if (blockStatus == null)
                return;

            if (!ContainsControlBlock(blockStatus))
            {
                allblockStatus.Add(blockStatus);
                return;
            }

            if (blockStatus.Children == null)
                return;

            foreach (var child in blockStatus.Children)
            {
                CollectAllBlock(child, ref allblockStatus);
            }
        }

        private IEnumerable<BarSeries> CreateSeries(ISequenceResultsProvider results)
        {
            var seriesList = new List<BarSeries>();
            // Blocks that together fall under 3% of the total time are merged into one segment; a
            // 200 ms run gives a 6 ms threshold.
            var minTained = TotalExecutionTime * 0.03;
            var allSource = new List<BlockStatus>();
            foreach (var item in ((BlockStatus)results.Results).Children)
            {
                CollectAllBlock(item, ref allSource);
            }

            // Sorting longest first lets the loop peel off large blocks and stop once the
            // remaining total is small. wsum is always the sum of the blocks not yet drawn.
            var sources = allSource.OrderByDescending(status => status.ProcessingTime).ToArray();
            var wsum = sources.Sum(r => r.ProcessingTime);
            foreach (var status in sources)
            {
                var series = new BarSeries { TrackerFormatString = $"{{0}}{Environment.NewLine}{{1}}{{2}}", IsStacked = true };
                // Example with a total of 160: the threshold is 4.8, and the block times are 100,
                // 50, 4 and 3. The remaining sums before each step are 157, 57 and 7, so the first
                // three blocks are drawn. Then 3 ≤ 4.8, so the last block becomes the Other
                // segment.
                if (wsum <= minTained)
                {
                    series.Title = Resources.Other;
                    // Every series holds a single item, so stacking places all of them in one bar,
                    // split into segments.
                    series.Items.Add(new BarItem(wsum, -1));
                    series.IsStacked = true;
                    series.FillColor = OxyColor.Parse(ColorConstants.BlockTimeVisualizerErrorIndicatorColor.ToString());
                    seriesList.Add(series);
                    break;
                }

                series.Title = status.BlockName;
                series.Items.Add(new BarItem(status.ProcessingTime, -1));
                seriesList.Add(series);
                wsum -= status.ProcessingTime;
            }

            return seriesList;
        }

        private bool ContainsControlBlock(BlockStatus blockStatus)
        {
            var sequences = Sequence?.Blocks;
            // Blocks are matched by comparing the region handle's ShortName with the result's
            // BlockName. With no Sequence, the result is false, so every block counts as a leaf.
            var isControlBlock = sequences?.OfType<IControlRegion>().Any(b => b.Handle.ShortName.Equals(blockStatus?.BlockName)) ?? false;
            return isControlBlock;
        }

        private void OnResultsChanged(object sender, EventArgs e)
        {
            // IsResultsAvailable has no setter, so its change notification is raised here by hand.
            OnPropertyChanged(nameof(IsResultsAvailable));
            TotalExecutionTime = (SequenceResultsProvider.Results as BlockStatus).ProcessingTime;

            // The plot model is created once and reused. Clearing its series and axes below keeps
            // repeated results from piling up.
            if (PlotModel == null)
            {
                PlotModel = new PlotModel
                {
                    Background = OxyColor.Parse(ColorConstants.BlockTimeVisualizerBackgroundColor.ToString()),
                    IsLegendVisible = false
                };
            }

            PlotModel.Series.Clear();
            PlotModel.Axes.Clear();

            // With bounds fixed to 0–1 and panning and zooming off, the single bar fills the plot
            // height.
            var yAxis = new CategoryAxis
            {
                IsPanEnabled = false,
                IsZoomEnabled = false,
                IsAxisVisible = false,
                Position = AxisPosition.Left,
                GapWidth = 0,
                AbsoluteMinimum = 0,
                AbsoluteMaximum = 1
            };

            var xAxis = new LinearAxis
            {
                Position = AxisPosition.Bottom,
                AbsoluteMinimum = 0,
                IsPanEnabled = false,
                IsZoomEnabled = false,
                IsAxisVisible = false
            };

            PlotModel.Axes.Add(yAxis);
            PlotModel.Axes.Add(xAxis);

            foreach (var series in CreateSeries(SequenceResultsProvider))
                PlotModel.Series.Add(series);

            // Passing true makes the plot reread the replaced series data, not just redraw.
            PlotModel.InvalidatePlot(true);
        }
    }
}
