using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.VisionPro.IDE.Properties;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using System;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
	// The namespace Cognex.Designer.Resources would take the name Resources before the file's usings.
	using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
	internal class PerformanceProfilerChartViewModel : NotifyObject
	{
		private static readonly ILogger Logger = LogManager.GetLogger<PerformanceProfilerChartViewModel>();

		private readonly IBackgroundWaiter backgroundWaiter;

		public PerformanceProfilerChartViewModel(string filePath, IBackgroundWaiter backgroundWaiter)
		{
			this.backgroundWaiter = backgroundWaiter;
			this.distributionChartController = new PlotController();
			this.scatterChartController = new PlotController();
			this.chartTypes = new string[] { Resources.ScatterPlot, Resources.DistributionPlot };
			this.selectedChartType = Resources.ScatterPlot;
			// A quick first load of 1000 rows shows the scatter chart; then the full load, which the
			// chart switches and "load more" wait on, fills the statistics and the distribution.
			Task firstLoadTask = Task.Run(() => this.LoadFirstResultsAndShowScatterChart(filePath));
			this.loadingTask = Task.Run(() =>
			{
				this.IsResultsLoading = true;
				firstLoadTask.Wait();
				this.LoadAllResults(filePath);
			});
		}

		/// <summary>
		/// Gets or sets the displayed average execution time.
		/// </summary>
		/// <value>
		/// The displayed average execution time, or <c>null</c> if a value has not been loaded yet.
		/// </value>
		public double? Average
		{
			get
			{
				return this.average;
			}
			set
			{
				base.SetBackingField<double?>(ref this.average, value, "Average");
			}
		}

		/// <summary>
		/// Gets or sets whether the user can load more results (on big datasets)
		/// </summary>
		public bool CanLoadMore
		{
			get
			{
				return this.canLoadMore;
			}
			set
			{
				base.SetBackingField<bool>(ref this.canLoadMore, value, "CanLoadMore");
			}
		}

		/// <summary>
		/// Gets the available chart types.
		/// </summary>
		public string[] ChartTypes
		{
			get
			{
				return this.chartTypes;
			}
		}

		/// <summary>
		/// Gets the display results text.
		/// </summary>
		/// <value>
		/// The display results text.
		/// </value>
		public string DisplayedResultsText
		{
			get
			{
				return string.Format(Resources._01Results, this.displayedResultCount, this.TotalNumberOfResults);
			}
		}

		/// <summary>
		/// Gets the distribution chart controller.
		/// </summary>
		public PlotController DistributionChartController
		{
			get
			{
				return this.distributionChartController;
			}
		}

		/// <summary>
		/// Gets the distribution chart model.
		/// </summary>
		/// <value>
		/// The distribution chart model.
		/// </value>
		public PlotModel DistributionChartModel
		{
			get
			{
				return this.distributionChartModel;
			}
			set
			{
				base.SetBackingField<PlotModel>(ref this.distributionChartModel, value, "DistributionChartModel");
			}
		}

		/// <summary>
		/// Gets the distribution fit all command.
		/// </summary>
		/// <value>
		/// The distribution fit all command.
		/// </value>
		public RelayCommand DistributionFitAllCommand
		{
			// A new command instance is created on each get.
			get
			{
				return new RelayCommand(new Action<object>(parameter => this.FitDistributionChart()));
			}
		}

		/// <summary>
		/// Gets or sets whether or not the charts are loading.
		/// </summary>
		public bool IsChartLoading
		{
			get
			{
				return this.isChartLoading;
			}
			set
			{
				base.SetBackingField<bool>(ref this.isChartLoading, value, "IsChartLoading");
			}
		}

		/// <summary>
		/// Gets or sets whether or not to ignore the first 5 loop results from charting.
		/// </summary>
		public bool IsFirstResultsIgnored
		{
			get
			{
				return this.isFirstResultsIgnored;
			}
			// Statistics and both charts are rebuilt on a thread pool thread, only when the value
			// actually changes.
			set
			{
				if (base.SetBackingField<bool>(ref this.isFirstResultsIgnored, value, "IsFirstResultsIgnored"))
				{
					Task.Run(new Action(this.RefreshCharts));
				}
			}
		}

		/// <summary>
		/// Gets whether the total number of results is larger than the maximum of 50000.
		/// </summary>
		public bool IsResultSetLargerThanMax
		{
			get
			{
				return this.totalNumberOfResults.GetValueOrDefault() > 50000 && this.totalNumberOfResults != null;
			}
		}

		/// <summary>
		/// Gets or sets whether or not the results are loading.
		/// </summary>
		public bool IsResultsLoading
		{
			get
			{
				return this.isResultsLoading;
			}
			set
			{
				base.SetBackingField<bool>(ref this.isResultsLoading, value, "IsResultsLoading");
			}
		}

		/// <summary>
		/// Gets the load more results command.
		/// </summary>
		public RelayCommand LoadMoreResultsCommand
		{
			get
			{
				return new RelayCommand(new Action<object>(parameter => this.ShowScatterChart()));
			}
		}

		/// <summary>
		/// Gets or sets the displayed max execution time.
		/// </summary>
		/// <value>
		/// The displayed max execution time, or <c>null</c> if a value has not been loaded yet.
		/// </value>
		public double? Max
		{
			get
			{
				return this.max;
			}
			set
			{
				base.SetBackingField<double?>(ref this.max, value, "Max");
			}
		}

		/// <summary>
		/// Gets the max results to import from file tooltip.
		/// </summary>
		public string MaxResultsToolTip
		{
			get
			{
				return string.Format(Resources.DesignerSupportsAMaximumOf0Results, 50000);
			}
		}

		/// <summary>
		/// Gets or sets the displayed median execution time.
		/// </summary>
		/// <value>
		/// The displayed median execution time, or <c>null</c> if a value has not been loaded yet.
		/// </value>
		public double? Median
		{
			get
			{
				return this.median;
			}
			set
			{
				base.SetBackingField<double?>(ref this.median, value, "Median");
			}
		}

		/// <summary>
		/// Gets or sets the displayed min execution time.
		/// </summary>
		/// <value>
		/// The displayed min execution time, or <c>null</c> if a value has not been loaded yet.
		/// </value>
		public double? Min
		{
			get
			{
				return this.min;
			}
			set
			{
				base.SetBackingField<double?>(ref this.min, value, "Min");
			}
		}

		/// <summary>
		/// Gets or sets the results.
		/// </summary>
		/// <value>
		/// The results to chart.
		/// </value>
		public IEnumerable<PerformanceProfilerResult> Results
		{
			get
			{
				return this.results;
			}
			set
			{
				// Dependent computed properties are raised only when the collection reference
				// changes.
				if (base.SetBackingField<IEnumerable<PerformanceProfilerResult>>(ref this.results, value, "Results"))
				{
					base.OnPropertyChanged("ScatterPoints");
					base.OnPropertyChanged("DisplayedResultsText");
				}
			}
		}

		/// <summary>
		/// Gets the scatter chart controller.
		/// </summary>
		public PlotController ScatterChartController
		{
			get
			{
				return this.scatterChartController;
			}
		}

		/// <summary>
		/// Gets the scatter chart model.
		/// </summary>
		/// <value>
		/// The scatter chart model.
		/// </value>
		public PlotModel ScatterChartModel
		{
			get
			{
				return this.scatterChartModel;
			}
			set
			{
				base.SetBackingField<PlotModel>(ref this.scatterChartModel, value, "ScatterChartModel");
			}
		}

		/// <summary>
		/// Gets the scatter points.
		/// </summary>
		/// <value>
		/// The scatter points.
		/// </value>
		public IEnumerable<ScatterPoint> ScatterPoints
		{
			// Evaluated anew on every access from the current Results, with the same five-result
			// skip as the statistics.
			get
			{
				return this.Results.Select(new Func<PerformanceProfilerResult, ScatterPoint>(this.CreateScatterPoint)).Skip(this.IsFirstResultsIgnored ? 5 : 0);
			}
		}

		/// <summary>
		/// Gets or sets the selected chart type.
		/// </summary>
		public string SelectedChartType
		{
			get
			{
				return this.selectedChartType;
			}
			set
			{
				if (!base.SetBackingField<string>(ref this.selectedChartType, value, "SelectedChartType"))
				{
					return;
				}
				if (value == Resources.ScatterPlot)
				{
					this.ShowScatterChart();
				}
				else if (value == Resources.DistributionPlot)
				{
					this.ShowDistributionChart();
				}
			}
		}

		/// <summary>
		/// Gets or sets the displayed Standard Deviation.
		/// </summary>
		/// <value>
		/// The displayed Standard Deviation, or <c>null</c> if a value has not been loaded yet.
		/// </value>
		public double? StandardDev
		{
			get
			{
				return this.standardDev;
			}
			set
			{
				base.SetBackingField<double?>(ref this.standardDev, value, "StandardDev");
			}
		}

		/// <summary>
		/// Gets or sets the total number of results.
		/// </summary>
		/// <value>
		/// The total number of results, or <c>null</c> if a value has not been loaded yet.
		/// </value>
		public int? TotalNumberOfResults
		{
			get
			{
				return this.totalNumberOfResults;
			}
			set
			{
				if (!base.SetBackingField<int?>(ref this.totalNumberOfResults, value, "TotalNumberOfResults"))
				{
					return;
				}
				base.OnPropertyChanged("DisplayedResultsText");
				base.OnPropertyChanged("IsResultSetLargerThanMax");
			}
		}

		/// <summary>
		/// Expects values sorted ascending and non-empty, since the range is read from the first
		/// and last elements. With percentile at 1.0, excludedCount is 0 and the range reaches the
		/// largest value. Each bin spans binWidth whole units from floor(values[0]). For example,
		/// 0.4..512.1 with 100 bins gives start 0, range 513 and binWidth ceil(5.13) = 6. A range
		/// of 100 or less keeps the width at 1.
		/// </summary>
		private static HistogramBin[] CreateHistogramBins(double[] values, int binCount)
		{
			HistogramBin[] bins = new HistogramBin[binCount];
			double percentile = 1.0;
			int excludedCount = (int)Math.Floor((1.0 - percentile) * values.Length);
			int start = (int)Math.Floor(values[0]);
			int range = (int)Math.Ceiling(values[values.Length - 1 - excludedCount]) - start;
			int binWidth = 1;
			if (range > binCount)
			{
				binWidth = (int)Math.Ceiling(1.0 * range / binCount);
			}
			double binStart = start;
			// Only binCount - 1 bins get a fixed width. Bins hold values in (Min, Max], and the
			// first bin also holds values equal to its Min.
			for (int i = 0; i < binCount - 1; i++)
			{
				double binMin = binStart;
				double binMax = binStart + binWidth;
				binStart = binMax;
				bins[i] = new HistogramBin(binMin, binMax);
				bins[i].Count = values.Count(t => (t > bins[i].Min || (i == 0 && t == bins[i].Min)) && t <= bins[i].Max);
			}
			// The last bin stretches to the largest value and counts everything above its start,
			// so values past the fixed bins are never dropped.
			HistogramBin lastBin = new HistogramBin(binStart, values.Last<double>());
			lastBin.Count = values.Count(t => t > lastBin.Min);
			bins[binCount - 1] = lastBin;
			return bins;
		}

		/// <summary>
		/// Requires a sorted, non-empty array. For an even length the two middle values are
		/// averaged, so [1, 2, 3, 4] gives middle 2 and (3 + 2) / 2 = 2.5.
		/// </summary>
		private double CalculateMedian(double[] a)
		{
			int length = a.Length;
			if (length == 1)
			{
				return a[0];
			}
			int middle = length / 2;
			if (length % 2 != 0)
			{
				return a[middle];
			}
			return (a[middle] + a[middle - 1]) / 2.0;
		}

		/// <summary>
		/// Population deviation: divides by N, not N - 1. For [2, 4], the mean is 3, the squares
		/// sum to 2, and the result is sqrt(2 / 2) = 1.
		/// </summary>
		private double CalculateStandardDeviation(double[] a)
		{
			double mean = a.Average();
			return Math.Sqrt(a.Select(val => (val - mean) * (val - mean)).Sum() / (double)a.Length);
		}

		/// <summary>
		/// Column 0 is the iteration id and column 4 is the execution time. An unparsable field
		/// becomes -1 instead of failing the import. double.TryParse uses the current culture's
		/// number format.
		/// </summary>
		private PerformanceProfilerResult ParseResult(IList<string> a, IList<string> b)
		{
			long id;

			if (!long.TryParse(a[0], out id))
			{
				id = -1L;
			}

			double num;

			if (!double.TryParse(a[4], out num))
			{
				num = -1.0;
			}
			return new PerformanceProfilerResult(id, num);
		}

		/// <summary>
		/// Resets zoom and pan on the UI thread. InvalidatePlot(false) redraws without updating
		/// data, because the data has not changed.
		/// </summary>
		private void FitDistributionChart()
		{
			Application.Current.Dispatcher.BeginInvoke(new Action(() =>
			{
				this.DistributionChartModel.ResetAllAxes();
				this.DistributionChartModel.InvalidatePlot(false);
			}), new object[0]);
		}

		/// <summary>
		/// The first five results in file order are skipped before sorting, not the five smallest.
		/// The sorted order is what the median, min/max and histogram code relies on.
		/// </summary>
		private double[] GetSortedExecutionTimes(IEnumerable<PerformanceProfilerResult> a)
		{
			return (from t in (from r in a
				select r.ExecutionTime).Skip(this.IsFirstResultsIgnored ? 5 : 0)
			orderby t
			select t).ToArray<double>();
		}

		private void InitializeScatterChart()
		{
			this.ScatterChartModel = new PlotModel();
			this.ScatterChartModel.Axes.Clear();
			this.ScatterChartModel.Series.Clear();
			this.ScatterChartModel.Title = Resources.ExecutionTimeVsIterations;

			ElementCollection<Axis> elementCollection = this.ScatterChartModel.Axes;
			LinearAxis linearAxis = new LinearAxis();
			linearAxis.Position = AxisPosition.Left;
			linearAxis.Minimum = 0.0;
			linearAxis.AbsoluteMinimum = 0.0;
			linearAxis.Title = Resources.ExecutionTimeMs;
			linearAxis.IsPanEnabled = false;
			linearAxis.IsZoomEnabled = false;
			elementCollection.Add(linearAxis);

			ElementCollection<Axis> elementCollection2 = this.ScatterChartModel.Axes;
			LinearAxis linearAxis2 = new LinearAxis();
			linearAxis2.Position = AxisPosition.Bottom;
			linearAxis2.AbsoluteMinimum = 0.0;
			linearAxis2.Title = Resources.Iteration;
			linearAxis2.IsPanEnabled = false;
			linearAxis2.IsZoomEnabled = false;
			elementCollection2.Add(linearAxis2);
		}

		private void InitializeDistributionChart()
		{
			this.DistributionChartModel = new PlotModel();
			this.DistributionChartModel.Axes.Clear();
			this.DistributionChartModel.Series.Clear();
			this.DistributionChartModel.Title = Resources.DistributionChartTitle;

			ElementCollection<Axis> elementCollection2 = this.DistributionChartModel.Axes;
			LinearAxis linearAxis2 = new LinearAxis();
			linearAxis2.Position = AxisPosition.Left;
			linearAxis2.Minimum = 0.0;
			linearAxis2.AbsoluteMinimum = 0.0;
			linearAxis2.Title = Resources.Count;
			linearAxis2.IsPanEnabled = true;
			linearAxis2.IsZoomEnabled = true;
			elementCollection2.Add(linearAxis2);

			ElementCollection<Axis> elementCollection = this.DistributionChartModel.Axes;
			LinearAxis linearAxis = new LinearAxis();
			linearAxis.Position = AxisPosition.Bottom;
			linearAxis.Minimum = 0.0;
			linearAxis.AbsoluteMinimum = 0.0;
			linearAxis.Title = Resources.ExecutionTimeMs;
			linearAxis.IsPanEnabled = true;
			linearAxis.IsZoomEnabled = true;
			elementCollection.Add(linearAxis);
		}

		/// <summary>
		/// The series is cleared first, so an empty input leaves an empty chart.
		/// </summary>
		private void PopulateDistributionChart(double[] a)
		{
			this.DistributionChartModel.Series.Clear();
			if (a.Length == 0)
			{
				return;
			}
			RectangleBarSeries rectangleBarSeries = new RectangleBarSeries();
			rectangleBarSeries.TrackerFormatString = Resources.DistributionTrackerFormat;
			rectangleBarSeries.FillColor = PerformanceProfilerChartViewModel.ChartColor;
			HistogramBin[] array = PerformanceProfilerChartViewModel.CreateHistogramBins(a, 100);
			for (int i = 0; i < array.Length; i++)
			{
				HistogramBin bin = array[i];
				RectangleBarItem rectangleBarItem = new RectangleBarItem(bin.Min, 0.0, bin.Max, (double)bin.Count);
				rectangleBarSeries.Items.Add(rectangleBarItem);
			}
			// Relies on InitializeDistributionChart having added a bottom axis, because First
			// throws otherwise. The axis ends at the largest value, rounded up.
			this.DistributionChartModel.Axes.First(axis => axis.Position == AxisPosition.Bottom).Maximum = Math.Ceiling(array.Last<HistogramBin>().Max);
			this.DistributionChartModel.Series.Add(rectangleBarSeries);
		}

		/// <summary>
		/// The point count is capped at a (50000 by default). scatterPointCount records how many
		/// points were actually added, which ShowScatterChart later displays.
		/// </summary>
		private void PopulateScatterChart(int a = 50000)
		{
			this.ScatterChartModel.Series.Clear();
			ScatterSeries scatterSeries = new ScatterSeries
			{
				MarkerFill = PerformanceProfilerChartViewModel.ChartColor,
				MarkerSize = 3.0
			};
			scatterSeries.Points.Clear();
			scatterSeries.Points.AddRange(this.ScatterPoints.Take(a));
			this.ScatterChartModel.Series.Add(scatterSeries);
			this.scatterPointCount = scatterSeries.Points.Count;
		}

		/// <summary>
		/// Rebuilds everything from the full results, with the scatter chart capped at 50000
		/// points, and then shows whichever chart is selected.
		/// </summary>
		private void RefreshCharts()
		{
			using (this.backgroundWaiter.Wait(Resources.LoadingPleaseWait))
			{
				double[] executionTimes = this.GetSortedExecutionTimes(this.results);
				this.UpdateStatistics(executionTimes);
				this.PopulateScatterChart(50000);
				this.PopulateDistributionChart(executionTimes);
				if (this.SelectedChartType == Resources.ScatterPlot)
				{
					this.ShowScatterChart();
				}
				else
				{
					this.ShowDistributionChart();
				}
			}
		}

		/// <summary>
		/// X is the result id and Y is the execution time. The NaN size and value leave the series
		/// defaults in effect.
		/// </summary>
		private ScatterPoint CreateScatterPoint(PerformanceProfilerResult a)
		{
			return new ScatterPoint((double)a.Id, a.ExecutionTime, double.NaN, double.NaN, null);
		}

		/// <summary>
		/// The total is set from the array length, so after skipping, the total is five lower than
		/// the line count that LoadResults stored.
		/// </summary>
		private void UpdateStatistics(double[] a)
		{
			this.TotalNumberOfResults = new int?(a.Length);
			// An empty set shows zeros rather than null, and it also keeps CalculateMedian from
			// indexing an empty array.
			if (this.TotalNumberOfResults == 0)
			{
				this.Min = new double?(0.0);
				this.Max = new double?(0.0);
				this.Average = new double?(0.0);
				this.Median = new double?(0.0);
				this.StandardDev = new double?(0.0);
				return;
			}
			// First and last are the min and max only because the input is sorted. All statistics
			// are rounded to two decimals.
			this.Min = new double?(Math.Round(a.First<double>(), 2));
			this.Max = new double?(Math.Round(a.Last<double>(), 2));
			this.Average = new double?(Math.Round(a.Average(), 2));
			this.Median = new double?(Math.Round(this.CalculateMedian(a), 2));
			this.StandardDev = new double?(Math.Round(this.CalculateStandardDeviation(a), 2));
		}

		/// <summary>
		/// The histogram always covers the whole set, so the displayed count is the total. The
		/// method blocks on the loading task only while full results are still loading.
		/// </summary>
		private void ShowDistributionChart()
		{
			this.displayedResultCount = this.totalNumberOfResults.GetValueOrDefault(0);
			this.OnPropertyChanged("DisplayedResultsText");
			if (this.IsResultsLoading)
			{
				using (this.backgroundWaiter.Wait(Resources.LoadingPleaseWait))
				{
					this.loadingTask.Wait();
				}
			}
			WpfApplication.DoEvents();
			Application.Current.Dispatcher.BeginInvoke(new Action(() => this.DistributionChartModel.InvalidatePlot(true)), new object[0]);
		}

		/// <summary>
		/// The line count taken here sets TotalNumberOfResults and CanLoadMore before any rows are
		/// parsed, so the UI can show the size early.
		/// </summary>
		private void LoadResults(string a, int b = 2147483646)
		{
			List<PerformanceProfilerResult> loadedResults = new List<PerformanceProfilerResult>();
			try
			{
				List<string> headers;
				using (FileStream fileStream = new FileStream(a, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					StreamReader streamReader = new StreamReader(fileStream);
					int position = 0;
					headers = CsvHelper.ReadRow(streamReader, ref position);
					int count = 0;
					// Counts every line after the header row read above.
					while (streamReader.ReadLine() != null)
					{
						count++;
					}
					this.TotalNumberOfResults = new int?(count);
					this.CanLoadMore = count > 1000;
				}
				// b + 1 is passed as the import limit. The default 2147483646 keeps it at
				// int.MaxValue rather than overflowing.
				CsvHelper.Import<PerformanceProfilerResult>(a, headers, new Func<IList<string>, IList<string>, PerformanceProfilerResult>(this.ParseResult), ref loadedResults, b + 1);
			}
			catch (Exception ex)
			{
				// The error is logged and rethrown, and Results stays unchanged on failure.
				PerformanceProfilerChartViewModel.Logger.ErrorException("Failed to load results from file: " + a, ex);
				throw;
			}
			this.Results = loadedResults;
		}

		/// <summary>
		/// This also serves LoadMoreResultsCommand. It waits for the full load, which has already
		/// filled the scatter series with up to 50000 points, and then redraws it. CanLoadMore is
		/// cleared because nothing further can be added.
		/// </summary>
		private void ShowScatterChart()
		{
			using (this.backgroundWaiter.Wait(Resources.LoadingPleaseWait))
			{
				this.loadingTask.Wait();
				this.CanLoadMore = false;
				this.displayedResultCount = this.scatterPointCount;
				this.OnPropertyChanged("DisplayedResultsText");
				WpfApplication.DoEvents();
				// Invoke runs synchronously, so the redraw finishes before the waiter is disposed.
				Application.Current.Dispatcher.Invoke(new Action(() => this.ScatterChartModel.InvalidatePlot(true)));
				WpfApplication.DoEvents();
			}
		}

		/// <summary>
		/// Loads only 1000 rows for a quick first scatter chart. Errors are logged and swallowed so
		/// the loading flag is always cleared.
		/// </summary>
		private void LoadFirstResultsAndShowScatterChart(string filePath)
		{
			try
			{
				this.IsChartLoading = true;
				this.LoadResults(filePath, 1000);
				this.InitializeScatterChart();
				this.ScatterChartController.UnbindAll();
				this.PopulateScatterChart(1000);
				this.displayedResultCount = this.scatterPointCount;
				this.OnPropertyChanged("DisplayedResultsText");
				// BeginInvoke, because the full load waits for this method and the UI thread may be
				// waiting for the full load.
				Application.Current.Dispatcher.BeginInvoke(new Action(() => this.ScatterChartModel.InvalidatePlot(true)), new object[0]);
			}
			catch (Exception ex)
			{
				PerformanceProfilerChartViewModel.Logger.ErrorException("Failed to generate the charts", ex);
			}
			finally
			{
				this.IsChartLoading = false;
			}
		}

		/// <summary>
		/// The distribution model is created before loading, so ShowDistributionChart has a model
		/// to invalidate even if loading fails. Errors are logged, not rethrown.
		/// </summary>
		private void LoadAllResults(string filePath)
		{
			try
			{
				this.IsResultsLoading = true;
				this.InitializeDistributionChart();
				this.LoadResults(filePath, 2147483646);
				double[] executionTimes = this.GetSortedExecutionTimes(this.results);
				this.UpdateStatistics(executionTimes);
				this.PopulateDistributionChart(executionTimes);
				this.PopulateScatterChart(50000);
			}
			catch (Exception ex)
			{
				PerformanceProfilerChartViewModel.Logger.ErrorException("Failed to load the results", ex);
			}
			finally
			{
				this.IsResultsLoading = false;
			}
		}

		private static readonly OxyColor ChartColor = OxyColor.Parse("#FF9999FF");

		private readonly Task loadingTask;

		private int displayedResultCount;

		private double? average;

		private bool canLoadMore;

		private PlotModel distributionChartModel;

		private bool isChartLoading;

		private bool isFirstResultsIgnored;

		private bool isResultsLoading;

		private double? max;

		private double? median;

		private double? min;

		private IEnumerable<PerformanceProfilerResult> results;

		private PlotModel scatterChartModel;

		private int scatterPointCount;

		private string selectedChartType;

		private double? standardDev;

		private int? totalNumberOfResults;

		private readonly string[] chartTypes;

		private readonly PlotController distributionChartController;

		private readonly PlotController scatterChartController;

		/// <summary>
		/// Min is exclusive and Max is inclusive when values are counted.
		/// </summary>
		private class HistogramBin
		{
			public HistogramBin(double a, double b)
			{
				this.Min = a;
				this.Max = b;
				this.Count = 0;
			}

			public readonly double Max;

			public readonly double Min;

			public int Count;
		}
	}
}
