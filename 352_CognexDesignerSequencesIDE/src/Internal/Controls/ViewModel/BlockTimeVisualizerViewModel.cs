/*
 * Builds one horizontal stacked OxyPlot bar of per-block processing times from the latest sequence
 * results. The IsVisible setter links the view model to the results provider: showing it
 * subscribes to ResultsChanged and draws at once if results exist, and hiding it unsubscribes.
 * Each redraw goes through UpdateWholeView, which records the root run time, resets the axes and
 * adds the series built by GetBarSeries from a flattened block list. PlotModel and
 * SequenceResultsProvider must be set before the view is shown.
 */
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.Internal.Regions;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FenvavelSeqIdeProperties = Cognex.Designer.Sequences.IDE.Properties.Resources;
using Sequence = Cognex.Designer.Sequences.Internal.Sequence;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel
{
    public class BlockTimeVisualizerViewModel : NotifyObject
    {
        private readonly OxyColor[] _oxyColors;
        private bool _visible = false;
        private double _totalExecutionTime = 0;
        private readonly PlotController _blockTimeController;
        private PlotModel _plotModel;
        private Sequence _sequence;
        private ISequenceResultsProvider _sequenceResultsProvider;

        public PlotController BlockTimeController => _blockTimeController;
        public bool IsResultsAvailable => SequenceResultsProvider?.Results != null;

        /// <summary>
        /// Results that arrive while hidden are not drawn then, but showing the view again redraws
        /// from whatever results are current.
        /// </summary>
        public bool IsVisible
        {
            get => _visible;
            set
            {
                _visible = value;
                if (_visible)
                {
                    if (SequenceResultsProvider != null)
                    {
                        SequenceResultsProvider.ResultsChanged += OnResultsChanged;
                        if (IsResultsAvailable)
                        {
                            UpdateWholeView();
                        }
                    }
                }
                else if (SequenceResultsProvider != null)
                {
                    SequenceResultsProvider.ResultsChanged -= OnResultsChanged;
                }
            }
        }

        public PlotModel PlotModel
        {
            get => _plotModel;

            set => _plotModel = value;
        }


        public Sequence Sequence { get => _sequence; set => _sequence = value; }
        public ISequenceResultsProvider SequenceResultsProvider
        {
            get => _sequenceResultsProvider;
            set => _sequenceResultsProvider = value;
        }
        public double TotalExecutionTime { get => _totalExecutionTime; set => SetBackingField(ref _totalExecutionTime, value); }


        /// <summary>
        /// Walks the result tree depth first. A block whose name matches a control region of the
        /// current sequence is replaced by its children, and any other block is added as a leaf
        /// without descending. With no Sequence nothing matches, so only top-level blocks are
        /// collected; a matching block with null Children adds nothing.
        /// </summary>
        private void GetChildrenOrdered(BlockStatus status, ref List<BlockStatus> listToReturn)
        {
            if (status == null)
                return;

            if (!IsBlockInCurrentSequence(status))
            {
                listToReturn.Add(status);
                return;
            }

            if (status.Children != null)
                foreach (BlockStatus blockStatus in status.Children)
                {
                    GetChildrenOrdered(blockStatus, ref listToReturn);
                }
        }
        /// <summary>
        /// Checks if a control region with the given block's name is part of current sequence.
        /// </summary>
        /// <param name="status">Block status to check</param>
        private bool IsBlockInCurrentSequence(BlockStatus status)
        {
            if (Sequence == null)
                return false;

            // Matching is by the region's short name, so a null status never matches.
            return Sequence.Blocks.OfType<IControlRegion>().Any(b => b.Handle.ShortName.Equals(status?.BlockName));
        }
        private IEnumerable<BarSeries> GetBarSeries(ISequenceResultsProvider sequenceResults)
        {
            List<BarSeries> barSeriesList = new List<BarSeries>();
            // With a run total of 100, the limit is 3.
            double smallBlocYimeLimit = (0.03) * TotalExecutionTime;

            List<BlockStatus> blockStatusOrdered = new List<BlockStatus>();
            foreach (BlockStatus blockStatus in ((BlockStatus)sequenceResults.Results).Children)
            {
                GetChildrenOrdered(blockStatus, ref blockStatusOrdered);
            }

            // Largest first, so the biggest blocks get their own bars before the rest is merged.
            BlockStatus[] blockStatuses = blockStatusOrdered.OrderByDescending(status => status.ProcessingTime).ToArray();
            double timeRemainingAfterMain = blockStatuses.Sum(status => status.ProcessingTime);

            foreach (BlockStatus blockStatus in blockStatuses)
            {
                BarSeries barSeries = new BarSeries
                {
                    TrackerFormatString = "{0}" + Environment.NewLine + "{1}: {2}"
                };
                barSeries.IsStacked = true;

                // With total 100 and blocks 60, 30, 2 and 1, the remaining sum starts at 93.
                // Blocks 60 and 30 get their own bars, which leaves 3. That is at the limit, so 2
                // and 1 become a single Other bar of 3 and the loop stops. If the whole sum is
                // already at or below the limit, only the Other bar is produced.
                if (timeRemainingAfterMain <= smallBlocYimeLimit)
                {
                    barSeries.Title = FenvavelSeqIdeProperties.Other;
                    // Each series holds one item at index 0, and category -1 makes OxyPlot use
                    // that index, so all series stack in the same bar.
                    barSeries.Items.Add(new BarItem(timeRemainingAfterMain, -1));
                    barSeries.IsStacked = true;
                    barSeries.FillColor = OxyColor.Parse("#666666");
                    barSeriesList.Add(barSeries);
                    break;
                }


                barSeries.Title = blockStatus.BlockName;
                barSeries.Items.Add(new BarItem(blockStatus.ProcessingTime, -1));

                barSeriesList.Add(barSeries);

                timeRemainingAfterMain -= blockStatus.ProcessingTime;
            }

            return barSeriesList;
        }

        private void UpdateWholeView()
        {
            OnPropertyChanged(nameof(TotalExecutionTime));
            // Must be set before GetBarSeries runs, because it takes its small-block limit from
            // this total.
            TotalExecutionTime = ((BlockStatus)SequenceResultsProvider.Results).ProcessingTime;

            PlotModel.Series.Clear();
            PlotModel.Axes.Clear();

            // The hidden category axis is fixed to 0..1 with no gap, so the single bar fills the
            // plot height. Pan and zoom are off on both axes, so the chart cannot be moved.
            var categoryAxis = new CategoryAxis
            {
                IsPanEnabled = false,
                IsZoomEnabled = false,
                IsAxisVisible = false,
                Position = AxisPosition.Left,
                GapWidth = 0,
                AbsoluteMinimum = 0,
                AbsoluteMaximum = 1,
            };

            var linearAxis = new LinearAxis
            {
                Position = AxisPosition.Bottom,
                AbsoluteMinimum = 0,
                IsPanEnabled = false,
                IsZoomEnabled = false,
                IsAxisVisible = false
            };

            PlotModel.Axes.Add(categoryAxis);
            PlotModel.Axes.Add(linearAxis);

            var barSeries = GetBarSeries(SequenceResultsProvider);
            foreach (BarSeries series in barSeries)
            {
                PlotModel.Series.Add(series);
            }

            // Passing true makes OxyPlot refresh the series data and not only repaint.
            PlotModel.InvalidatePlot(true);
        }

        /// <summary>
        /// Fires only while visible, since the IsVisible setter attaches and detaches this handler.
        /// </summary>
        private void OnResultsChanged(object sender, EventArgs e)
        {
            UpdateWholeView();
        }



    }
}
