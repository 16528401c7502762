/*
 * Loads performance-profiler results from a CSV file and shows them in a WPF view as an OxyPlot
 * scatter chart of execution time against result id, a 100-bar histogram of execution times, and
 * rounded summary statistics. The constructor starts two background tasks: a quick partial load
 * that builds the scatter model, then a full load that builds the histogram model, computes the
 * statistics and refills the scatter series with up to 50000 points. LoadMoreResults and
 * LoadDistributionChart wait for the full load before repainting, and SelectedChartType calls one
 * of them when it changes. Toggling IsFirstResultsIgnored recomputes everything from the loaded
 * Results, dropping or keeping the first five, without reading the file again. Repaints go through
 * the WPF dispatcher because the models are filled on pool threads.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;

    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Utils.IO;
    using Cognex.Diagnostics.Logging;

    using OxyPlot;
    using OxyPlot.Axes;
    using OxyPlot.Series;

    /// <summary>
    /// Results is the one source for the scatter points, the statistics and the histogram, and each
    /// chart has its own PlotModel and PlotController.
    /// </summary>
    internal class PerformanceProfilerChartViewModel : NotifyObject
    {
        /// <summary>
        /// Number of leading results dropped from the scatter points, statistics and histogram
        /// while IsFirstResultsIgnored is true.
        /// </summary>
        private const int firstResultIndex = 5;
        private static readonly ILogger log = LogManager.GetLogger<PerformanceProfilerChartViewModel>();
        /// <summary>
        /// These are the same resource strings that SelectedChartType compares against, so an entry
        /// picked from this list matches one of its two branches.
        /// </summary>
        private readonly string[] chartTypes = new string[] { Cognex.Designer.VisionPro.IDE.Properties.Resources.ScatterPlot, Cognex.Designer.VisionPro.IDE.Properties.Resources.DistributionPlot };
        private readonly IBackgroundWaiter backgroundWaiter;
        /// <summary>
        /// The full-load task. LoadMoreResults and LoadDistributionChart wait on it, and it is
        /// assigned in the constructor, so it exists before either of them can run.
        /// </summary>
        private readonly Task updateChartsTask;

        /// <summary>
        /// Count shown by DisplayedResultsText: the scatter point count after LoadMoreResults, or
        /// TotalNumberOfResults after LoadDistributionChart.
        /// </summary>
        private int displayedResults;
        private double? average;
        private bool canLoadMore;
        private PlotModel distributionChartModel;
        private bool isChartLoading;
        /// <summary>
        /// Starts true, so the first results are dropped unless the user turns this off.
        /// </summary>
        private bool isFirstResultsIgnored = true;
        private bool isResultsLoading;
        private double? max;
        private double? median;
        private double? min;
        private IEnumerable<PerformanceProfilerResult> results;
        /// <summary>
        /// Starts as an empty model so ScatterChartModel is not null before the first task replaces
        /// it. DistributionChartModel stays null until the full load creates it.
        /// </summary>
        private PlotModel scatterChartModel = new PlotModel();
        /// <summary>
        /// Number of points in the scatter series last built by UpdateScatterSeries.
        /// LoadMoreResults copies it into displayedResults.
        /// </summary>
        private int allResults;
        private string chartType;
        private double? standardDev;
        private int? totalNumberOfResults;
        private readonly PlotController distributionChartController = new PlotController();
        private readonly PlotController scatterChartController = new PlotController();
        private static readonly OxyColor color = OxyColor.Parse("#007ACC");

        public PerformanceProfilerChartViewModel(string filePath, IBackgroundWaiter backgroundWaiter)
        {
            this.backgroundWaiter = backgroundWaiter;
            this.chartType = Cognex.Designer.VisionPro.IDE.Properties.Resources.ScatterPlot;
            // Two loads run in turn. This one reads at most 1000 rows so the scatter appears
            // quickly. The second task starts after it, reads every row for the stats and
            // histogram, and LoadMoreResults waits on it. Both tasks assign Results and
            // TotalNumberOfResults, so the full load decides the values.
            var scatterTask = Task.Run(
                () =>
                    {
                        try
                        {
                            this.IsChartLoading = true;
                            this.LoadPerformanceProfilerResults(filePath, 1000);
                            this.UpdateScatterChartModel();
                            // UnbindAll removes OxyPlot's default mouse and keyboard bindings, so
                            // the scatter chart takes no pan, zoom or tracker input. Its axes
                            // disable pan and zoom as well.
                            this.ScatterChartController.UnbindAll();
                            // Takes at most 1000 points, counted after the skip that ScatterPoints
                            // applies.
                            this.UpdateScatterSeries(1000);
                            this.displayedResults = this.allResults;
                            this.OnPropertyChanged("DisplayedResultsText");
                            // BeginInvoke, because the full load waits for this task and the UI
                            // thread may be waiting for the full load.
                            Application.Current.Dispatcher.BeginInvoke(
                                new Action(
                                () =>
                                    {
                                        this.ScatterChartModel.InvalidatePlot(true);
                                    }));
                        }
                        catch (Exception exc)
                        {
                            log.ErrorException("Error loading performance profiler scatter chart view model.", exc);
                        }
                        finally
                        {
                            // Runs even when the load throws, so the loading flag does not stay
                            // set after a logged failure.
                            this.IsChartLoading = false;
                        }
                    });
            this.updateChartsTask = Task.Run(
                () =>
                    {
                        try
                        {
                            this.IsResultsLoading = true;
                            // Waiting keeps the two loads from assigning Results at the same time.
                            // It also ensures the scatter series written below goes into the
                            // ScatterChartModel the first task created.
                            scatterTask.Wait();
                            // The histogram model is created before the file is read, so
                            // DistributionChartModel is not null even if the read throws.
                            // FitAllFitSize and LoadDistributionChart dereference it.
                            this.UpdateDistributionChartModel();
                            // int.MaxValue - 1 because LoadPerformanceProfilerResults adds one
                            // before passing the limit on. With int.MaxValue the sum would wrap to
                            // a negative number.
                            this.LoadPerformanceProfilerResults(filePath, int.MaxValue - 1);
                            // The array is sorted ascending, which the statistics and the bin
                            // calculation depend on.
                            var array = this.GetResultsArray();
                            this.UpdateStandardStats(array);
                            this.UpdateDistributionChart(array);
                            // This replaces the series without invalidating the plot.
                            // LoadMoreResults repaints it and updates the count text.
                            this.UpdateScatterSeries(50000);
                        }
                        catch (Exception exc)
                        {
                            log.ErrorException("Error fitting all fit size of performance profiler chart view model.", exc);
                        }
                        finally
                        {
                            this.IsResultsLoading = false;
                        }
                    });
        }

        public double? Average
        {
            get => this.average;
            set => this.SetBackingField(ref this.average, value, nameof(this.Average));
        }

        public bool CanLoadMore
        {
            get => this.canLoadMore;

            set => this.SetBackingField(ref this.canLoadMore, value, nameof(this.CanLoadMore));
        }

        public string[] ChartTypes => this.chartTypes;

        /// <summary>
        /// Shows displayedResults against TotalNumberOfResults. Both Results and
        /// TotalNumberOfResults raise a change for this property, but changes to displayedResults
        /// raise it by hand.
        /// </summary>
        public string DisplayedResultsText => string.Format(CultureInfo.CurrentCulture, Cognex.Designer.VisionPro.IDE.Properties.Resources._01Results, this.displayedResults, this.TotalNumberOfResults);

        public PlotController DistributionChartController => this.distributionChartController;

        public PlotModel DistributionChartModel
        {
            get => this.distributionChartModel;
            set => this.SetBackingField(ref this.distributionChartModel, value, nameof(this.DistributionChartModel));
        }

        public RelayCommand DistributionFitAllCommand
        {
            // Each read of the property creates a new RelayCommand instance.
            get => new RelayCommand(x => FitAllFitSize());
        }

        public bool IsChartLoading
        {
            get => this.isChartLoading;
            set => this.SetBackingField(ref this.isChartLoading, value, nameof(this.IsChartLoading));
        }

        public bool IsFirstResultsIgnored
        {
            get => this.isFirstResultsIgnored;
            set
            {
                if (this.SetBackingField(ref this.isFirstResultsIgnored, value, nameof(this.IsFirstResultsIgnored)))
                {
                    // Runs only when the value really changed. The recomputation runs on a pool
                    // thread and uses the Results already in memory.
                    Task.Run(() => this.UpdateCharts());
                }
            }
        }

        public bool IsResultSetLargerThanMax
        {
            get
            {
                // A null TotalNumberOfResults compares as false. 50000 is the same cap
                // UpdateScatterSeries uses by default and the full load passes.
                return this.TotalNumberOfResults > 50000;
            }
        }

        public bool IsResultsLoading
        {
            get => this.isResultsLoading;
            set => this.SetBackingField(ref this.isResultsLoading, value, nameof(this.IsResultsLoading));
        }

        public RelayCommand LoadMoreResultsCommand
        {
            get => new RelayCommand(x => LoadMoreResults());
        }

        public double? Max
        {
            get => this.max;
            set => this.SetBackingField(ref this.max, value, nameof(this.Max));
        }

        public string MaxResultsToolTip
        {
            get
            {
                // Reports the same 50000 cap as IsResultSetLargerThanMax.
                return string.Format(CultureInfo.CurrentCulture, Cognex.Designer.VisionPro.IDE.Properties.Resources.DesignerSupportsAMaximumOf0Results, 50000);
            }
        }

        public double? Median
        {
            get => this.median;
            set => this.SetBackingField(ref this.median, value, nameof(this.Median));
        }

        public double? Min
        {
            get => this.min;
            set => this.SetBackingField(ref this.min, value, nameof(this.Min));
        }

        public IEnumerable<PerformanceProfilerResult> Results
        {
            get => this.results;
            set
            {
                if (this.SetBackingField(ref this.results, value, nameof(this.Results)))
                {
                    // ScatterPoints is computed from Results, so bindings to it must be told when
                    // Results is replaced.
                    this.OnPropertyChanged(nameof(this.ScatterPoints));
                    this.OnPropertyChanged(nameof(this.DisplayedResultsText));
                }
            }
        }

        public PlotController ScatterChartController => this.scatterChartController;

        public PlotModel ScatterChartModel
        {
            get => this.scatterChartModel;

            set => this.SetBackingField(ref this.scatterChartModel, value, nameof(this.ScatterChartModel));
        }

        /// <summary>
        /// X is the result id and Y is the execution time. The skip counts rows in file order,
        /// before any sorting.
        /// </summary>
        public IEnumerable<ScatterPoint> ScatterPoints => this.Results.Select(this.ConvertToScatterPoint).Skip(this.IsFirstResultsIgnored ? firstResultIndex : 0);

        public string SelectedChartType
        {
            get => this.chartType;
            set
            {
                if (this.SetBackingField(ref this.chartType, value, nameof(this.SelectedChartType)))
                {
                    // A value that matches neither resource string still changes the field but
                    // loads nothing.
                    if (value == Cognex.Designer.VisionPro.IDE.Properties.Resources.ScatterPlot)
                    {
                        this.LoadMoreResults();
                    }
                    else if (value == Cognex.Designer.VisionPro.IDE.Properties.Resources.DistributionPlot)
                    {
                        this.LoadDistributionChart();
                    }
                }
            }
        }

        public double? StandardDev
        {
            get => this.standardDev;
            set => this.SetBackingField(ref this.standardDev, value, nameof(this.StandardDev));
        }

        public int? TotalNumberOfResults
        {
            get => this.totalNumberOfResults;
            set
            {
                if (this.SetBackingField(ref this.totalNumberOfResults, value, nameof(this.TotalNumberOfResults)))
                {
                    this.OnPropertyChanged(nameof(this.DisplayedResultsText));
                    this.OnPropertyChanged(nameof(this.IsResultSetLargerThanMax));
                }
            }
        }

        /// <summary>
        /// Requires array to be sorted ascending and non-empty, since the edges come from array[0]
        /// and the last element. For example, with min 0.5, max 99.6 and 100 bins, lowerBound is 0
        /// and range is 100. range is not greater than 100, so binWidth stays 1. Bars 0 to 98 span
        /// 0 to 99, and the last bar spans 99 to 99.6. Each bar's count is a full pass over the
        /// array, so the cost is bins times values.
        /// </summary>
        private static FrequencyBar[] CalculateBinsArraySpacing(double[] array, int numberOfBins)
        {
            var bins = new FrequencyBar[numberOfBins];
            double percentile = 1d;
            // With percentile fixed at 1, outliers is 0, so range reaches the largest value.
            int outliers = (int)Math.Floor((1d - percentile) * array.Length);
            int lowerBound = (int)Math.Floor(array[0]);
            int range = (int)Math.Ceiling(array[array.Length - 1 - outliers]) - lowerBound;
            int binWidth = 1;
            if (range > numberOfBins)
            {
                binWidth = (int)Math.Ceiling(1d * range / numberOfBins);
            }

            double binStart = lowerBound;
            // Every bar but the first and last counts values in (Min, Max]. The first bar also
            // counts a value equal to lowerBound.
            for (int index = 0; index < numberOfBins - 1; index++)
            {
                double binEnd = binStart + binWidth;
                var bin = new FrequencyBar(binStart, binEnd);
                binStart = binEnd;
                bins[index] = bin;
                // Count runs at once, inside the iteration, so the lambda uses this iteration's
                // index and bin rather than later values.
                bin.Frequency = array.Count(t => (index == 0 ? t >= bin.Min : t > bin.Min) && t <= bin.Max);
            }

            // The last bar ends at the largest value instead of at a whole bin width.
            var lastBin = new FrequencyBar(binStart, array.Last());
            // There is no upper limit here, so every value above the last bar's start is counted
            // in it.
            lastBin.Frequency = array.Count(t => t > lastBin.Min);
            bins[numberOfBins - 1] = lastBin;
            return bins;
        }

        /// <summary>
        /// Requires dataArray to be sorted and non-empty. For [1, 3, 5, 7], middle is 2 and the
        /// result is (5 + 3) / 2 = 4. For [1, 3, 5], it is dataArray[1] = 3.
        /// </summary>
        private double CalculateMedian(double[] dataArray)
        {
            int num = dataArray.Length;
            int middle = num / 2;
            if (num % 2 == 0)
            {
                return (dataArray[middle] + dataArray[middle - 1]) / 2;
            }
            else
            {
                return dataArray[middle];
            }
        }

        private double CalculateStdDev(double[] values)
        {
            var avg = values.Average();
            var squares = values.Select(val => (val - avg) * (val - avg));

            // Divides by the count, not count minus one, so this is the population deviation. For
            // [2, 4, 4, 4, 5, 5, 7, 9], the mean is 5, the squares sum to 32, and sqrt(32 / 8) =
            // 2.
            var sigma = Math.Sqrt(squares.Sum() / values.Length);
            return sigma;
        }

        private PerformanceProfilerResult ConvertFromStringToPerformanceProfilerResult(IList<string> itemsRead, IList<string> lastItemsRead)
        {
            // The id comes from the first column and the time from the fifth. A value that fails
            // to parse becomes -1 rather than skipping the row. double.TryParse without a culture
            // argument uses the current culture.
            var id = long.TryParse(itemsRead[0], out long resultId) ? resultId : -1;
            var executionTime = double.TryParse(itemsRead[4], out double actualExectionTime) ? actualExectionTime : -1;
            return new PerformanceProfilerResult(id, executionTime);
        }

        private void FitAllFitSize()
        {
            // ResetAllAxes undoes any user pan or zoom on the histogram. It is queued to the UI
            // thread because the command may not run there.
            Application.Current.Dispatcher.BeginInvoke(
                new Action(
                    () =>
                        {
                            this.DistributionChartModel.ResetAllAxes();
                            this.DistributionChartModel.InvalidatePlot(false);
                        }));
        }

        private double[] GetResultsArray()
        {
            // The order is project, then skip the leading rows in file order, then sort, so the
            // dropped results are the first ones in the file, not the fastest.
            return this.Results.Select(r => r.ExecutionTime).Skip(this.IsFirstResultsIgnored ? firstResultIndex : 0).OrderBy(t => t).ToArray();
        }

        private void UpdateScatterChartModel()
        {
            // A fresh model replaces the old one through the property, so the view rebinds to it.
            // This is why the Clear calls find nothing to remove.
            this.ScatterChartModel = new PlotModel();
            this.ScatterChartModel.Axes.Clear();
            this.ScatterChartModel.Series.Clear();
            this.ScatterChartModel.Title = Cognex.Designer.VisionPro.IDE.Properties.Resources.ExecutionTimeVsIterations;
            this.ScatterChartModel.Axes.Add(new LinearAxis
            {
                Position = AxisPosition.Left,
                Minimum = 0,
                AbsoluteMinimum = 0,
                Title = Cognex.Designer.VisionPro.IDE.Properties.Resources.ExecutionTimeMs,
                IsPanEnabled = false,
                IsZoomEnabled = false,
            });
            this.ScatterChartModel.Axes.Add(new LinearAxis
            {
                Position = AxisPosition.Bottom,
                AbsoluteMinimum = 0,
                Title = Cognex.Designer.VisionPro.IDE.Properties.Resources.Iteration,
                IsPanEnabled = false,
                IsZoomEnabled = false,
            });
        }

        /// <summary>
        /// Each call builds a new series from ScatterPoints rather than appending, so repeated
        /// calls never duplicate points.
        /// </summary>
        private void UpdateScatterSeries(int maxPoints = 50000)
        {
            this.ScatterChartModel.Series.Clear();
            var scatterSeries = new ScatterSeries
            {
                MarkerFill = color,
                MarkerSize = 3,
            };
            scatterSeries.Points.Clear();
            scatterSeries.Points.AddRange(this.ScatterPoints.Take(maxPoints));
            this.ScatterChartModel.Series.Add(scatterSeries);
            // Counted after Take, so this never exceeds maxPoints.
            this.allResults = scatterSeries.Points.Count;
        }

        /// <summary>
        /// Recomputes the statistics, the scatter series and the histogram from Results, then
        /// repaints whichever chart is selected. Its LoadMoreResults call also waits on the
        /// full-load task.
        /// </summary>
        private void UpdateCharts()
        {
            using (this.backgroundWaiter.Wait(Cognex.Designer.VisionPro.IDE.Properties.Resources.LoadingPleaseWait))
            {
                var array = this.GetResultsArray();
                this.UpdateStandardStats(array);
                this.UpdateScatterSeries(50000);
                this.UpdateDistributionChart(array);
                if (this.SelectedChartType == Cognex.Designer.VisionPro.IDE.Properties.Resources.ScatterPlot)
                {
                    this.LoadMoreResults();
                }
                else
                {
                    this.LoadDistributionChart();
                }
            }
        }

        /// <summary>
        /// Shows the full scatter series once the full load has finished. It sets CanLoadMore to
        /// false, so the load-more option is offered only until it is first used.
        /// </summary>
        private void LoadMoreResults()
        {
            using (this.backgroundWaiter.Wait(Cognex.Designer.VisionPro.IDE.Properties.Resources.LoadingPleaseWait))
            {
                // Blocks until the full load has finished, so allResults and the series reflect
                // every loaded row when copied below.
                this.updateChartsTask.Wait();
                this.CanLoadMore = false;
                this.displayedResults = this.allResults;
                this.OnPropertyChanged(nameof(this.DisplayedResultsText));
                WpfApplication.DoEvents();
                // Invoke, unlike the BeginInvoke calls elsewhere, blocks until the invalidation
                // has run on the UI thread. When called on the UI thread, it runs directly.
                Application.Current.Dispatcher.Invoke(() => this.ScatterChartModel.InvalidatePlot(true));
                WpfApplication.DoEvents();
            }
        }

        private void LoadDistributionChart()
        {
            // The histogram covers every value in the statistics, so the shown count is the total.
            // A null total, before any load, shows as 0.
            this.displayedResults = this.totalNumberOfResults.GetValueOrDefault(0);
            this.OnPropertyChanged(nameof(this.DisplayedResultsText));
            // Waits only while the full load is still running, so the wait message is skipped once
            // data is ready.
            if (this.IsResultsLoading)
            {
                using (this.backgroundWaiter.Wait(Cognex.Designer.VisionPro.IDE.Properties.Resources.LoadingPleaseWait))
                {
                    this.updateChartsTask.Wait();
                }
            }

            WpfApplication.DoEvents();
            Application.Current.Dispatcher.BeginInvoke(new Action(() => this.DistributionChartModel.InvalidatePlot(true)));
        }

        /// <summary>
        /// Sets TotalNumberOfResults and CanLoadMore from a line count, then imports rows into a
        /// new list assigned to Results. Read errors are logged and rethrown to the calling task.
        /// </summary>
        private void LoadPerformanceProfilerResults(string filePath, int maxSuppoortedResults = int.MaxValue - 1)
        {
            var results = new List<PerformanceProfilerResult>();
            try
            {
                List<string> metadata;
                using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (var textReader = new StreamReader(stream))
                {
                    int row = 0;
                    // The first row is read as metadata and passed to the import. It is not
                    // counted as a result.
                    metadata = CsvHelper.ReadRow(textReader, ref row);
                    var numberOfResults = 0;

                    // Each remaining line counts as one result, blank lines included.
                    while (textReader.ReadLine() != null)
                    {
                        numberOfResults += 1;
                    }

                    this.TotalNumberOfResults = numberOfResults;
                    // Set on every load. The full load sets it again, but LoadMoreResults waits
                    // for that load before clearing it.
                    CanLoadMore = numberOfResults > 1000;
                }

                // maxSuppoortedResults + 1 is computed with int arithmetic, so the default limit
                // keeps the sum at int.MaxValue.
                CsvHelper.Import(filePath, metadata, this.ConvertFromStringToPerformanceProfilerResult, ref results, maxSuppoortedResults + 1);

                this.Results = results;
            }
            catch (Exception exc)
            {
                // Logged here with the path, then rethrown so the task's own handler also records
                // the failure and ends that task's steps.
                log.ErrorException("Error reading performance profiler csv file " + filePath + ".", exc);
                throw;
            }
        }

        private ScatterPoint ConvertToScatterPoint(PerformanceProfilerResult result)
        {
            return new ScatterPoint(result.Id, result.ExecutionTime);
        }

        private void UpdateStandardStats(double[] array)
        {
            // Overwrites the file line count with the number of values left after the skip, so the
            // total shown matches the statistics.
            this.TotalNumberOfResults = array.Length;
            if (this.TotalNumberOfResults == 0)
            {
                // With no values, every statistic shows as 0 instead of staying null or failing in
                // First, Last or Average.
                this.Min = 0;
                this.Max = 0;
                this.Average = 0;
                this.Median = 0;
                this.StandardDev = 0;
            }
            else
            {
                // Because the array is sorted, the first and last elements are the minimum and
                // maximum. Each statistic is rounded to two decimals.
                this.Min = Math.Round(array.First(), 2);
                this.Max = Math.Round(array.Last(), 2);
                this.Average = Math.Round(array.Average(), 2);
                this.Median = Math.Round(this.CalculateMedian(array), 2);
                this.StandardDev = Math.Round(this.CalculateStdDev(array), 2);
            }
        }

        /// <summary>
        /// Clears the old bars first, so an empty array leaves the histogram with no series. This
        /// requires UpdateDistributionChartModel to have run, since it looks up the bottom axis.
        /// </summary>
        private void UpdateDistributionChart(double[] array)
        {
            this.DistributionChartModel.Series.Clear();
            if (array.Length == 0)
            {
                return;
            }

            var distributionChartSeries = new RectangleBarSeries();
            distributionChartSeries.TrackerFormatString = Cognex.Designer.VisionPro.IDE.Properties.Resources.DistributionTrackerFormat;
            distributionChartSeries.FillColor = color;
            // Always uses 100 bars, whatever the number of values.
            FrequencyBar[] bins = CalculateBinsArraySpacing(array, 100);
            int binIndex = 0;
            while (binIndex < bins.Length)
            {
                var bin = bins[binIndex];
                // Each bar spans its bin edges on the time axis and rises from 0 to its frequency
                // on the count axis.
                var distributionChartItem = new RectangleBarItem(bin.Min, 0, bin.Max, bin.Frequency);
                distributionChartSeries.Items.Add(distributionChartItem);
                binIndex += 1;
            }

            // Limits the time axis to the rounded-up largest value, which is the last bar's Max.
            this.DistributionChartModel.Axes.First(a => a.Position == AxisPosition.Bottom).Maximum = Math.Ceiling(bins.Last().Max);
            this.DistributionChartModel.Series.Add(distributionChartSeries);
        }

        /// <summary>
        /// Unlike the scatter model, both axes here allow pan and zoom, and its controller keeps
        /// OxyPlot's default bindings. FitAllFitSize resets the view.
        /// </summary>
        private void UpdateDistributionChartModel()
        {
            this.DistributionChartModel = new PlotModel();
            this.DistributionChartModel.Axes.Clear();
            this.DistributionChartModel.Series.Clear();
            this.DistributionChartModel.Title = Cognex.Designer.VisionPro.IDE.Properties.Resources.DistributionChartTitle;
            this.DistributionChartModel.Axes.Add(new LinearAxis
            {
                Position = AxisPosition.Left,
                Minimum = 0,
                AbsoluteMinimum = 0,
                Title = Cognex.Designer.VisionPro.IDE.Properties.Resources.Count,
                IsPanEnabled = true,
                IsZoomEnabled = true,
            });
            this.DistributionChartModel.Axes.Add(new LinearAxis
            {
                Position = AxisPosition.Bottom,
                Minimum = 0,
                AbsoluteMinimum = 0,
                Title = Cognex.Designer.VisionPro.IDE.Properties.Resources.ExecutionTimeMs,
                IsPanEnabled = true,
                IsZoomEnabled = true,
            });
        }

        /// <summary>
        /// One histogram bar. The edges are fixed at construction, and Frequency is filled in
        /// afterward by CalculateBinsArraySpacing.
        /// </summary>
        private class FrequencyBar
        {
            public readonly double Max;
            public readonly double Min;
            public int Frequency;

            public FrequencyBar(double min, double max)
            {
                this.Min = min;
                this.Max = max;
                this.Frequency = 0;
            }
        }
    }
}
