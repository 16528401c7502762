/*
 * Backs the view of one profiler results CSV file. It checks the path, builds a chart view model
 * from it, and derives the name, title and tooltip text from the path. Two commands act on the
 * file: one copies the chart's summary statistics to the clipboard as labeled lines, and the other
 * opens Explorer at the file. The path-based properties catch exceptions, log them at debug level,
 * and fall back to empty or resource text rather than throwing to the binding.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
	using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
	internal class PerformanceProfilerResultsViewModel : NotifyObject
	{
		private readonly string _filename;
		private readonly ILogger _log = LogManager.GetLogger("PerformanceProfilerResultsViewModel");
		private PerformanceProfilerChartViewModel _chartViewModel;

		public PerformanceProfilerResultsViewModel(string filename, IBackgroundWaiter backgroundWaiter)
		{
			// A null path and an empty path are both rejected with ArgumentNullException.
			if (string.IsNullOrEmpty(filename))
				throw new ArgumentNullException("filename");

			_filename = filename;
			// The chart view model receives the same path and the background waiter, and the
			// statistics copied later are read from it.
			ChartViewModel = new PerformanceProfilerChartViewModel(Filename, backgroundWaiter);
		}

		public PerformanceProfilerChartViewModel ChartViewModel
		{
			get { return _chartViewModel; }
			set { _chartViewModel = value; }
		}

		public RelayCommand CopyCommand
		{
			get { return new RelayCommand(CopyClick); }
		}

		public string Filename
		{
			get { return _filename; }
		}

		public string Name
		{
			get
			{
				try
				{
					return Path.GetFileName(_filename);
				}
				catch (Exception ex)
				{
					_log.DebugException("GetFileName throws an exception: ", ex);
					// An invalid path yields an empty name, which also empties the name part of
					// the tooltip and the title.
					return string.Empty;
				}
			}
		}

		/// <summary>
		///   Gets the tool tip for showing the source csv-File in the explorer.
		/// </summary>
		public string OpenCsvToolTip
		{
			get
			{
				var tooltip = Resources.ShowsTheSourceCsvFileInExplorer + Environment.NewLine + Name;
				return tooltip;
			}
		}

		public RelayCommand ShowInExplorer
		{
			get { return new RelayCommand(OpenInExplorer); }
		}

		public string Title
		{
			get
			{
				string title;
				try
				{
					var name = Name;
					// For example, C:\runs\job1\times.csv gives the name times.csv and the parent
					// job1, so the title starts with times.csv@job1 and ends with a resource
					// suffix.
					var parent = Path.GetFileName(Path.GetDirectoryName(Filename));
					title = name + "@" + parent + Resources.HistogramM_W_h_n;
				}
				catch (Exception ex)
				{
					_log.DebugException("Getting the title throws an exception: ", ex);
					title = Cognex.Designer.VisionPro.IDE.Properties.Resources.Histogram;
				}
				return title;
			}
		}

		private void CopyLabels()
		{
			var sb = new StringBuilder();
			sb.AppendLine(string.Format(Resources._0__1, Cognex.Designer.VisionPro.IDE.Properties.Resources.TimesRun, ChartViewModel.TotalNumberOfResults));
			sb.AppendLine(string.Format(Resources._0__1, Cognex.Designer.VisionPro.IDE.Properties.Resources.Min, ChartViewModel.Min));
			sb.AppendLine(string.Format(Resources._0__1, Cognex.Designer.VisionPro.IDE.Properties.Resources.Median, ChartViewModel.Median));
			sb.AppendLine(string.Format(Resources._0__1, Cognex.Designer.VisionPro.IDE.Properties.Resources.Max, ChartViewModel.Max));
			sb.AppendLine(string.Format(Resources._0__1, Cognex.Designer.VisionPro.IDE.Properties.Resources.StdDev, ChartViewModel.StandardDev));
			// The last line uses Append, so the clipboard text has no trailing newline.
			sb.Append(string.Format(Resources._0__1, Cognex.Designer.VisionPro.IDE.Properties.Resources.Average, ChartViewModel.Average));
			System.Windows.Clipboard.SetText(sb.ToString());
		}

		private void CopyClick(object obj)
		{
			CopyLabels();
		}

		private void OpenInExplorer(object obj)
		{
			// The path is quoted so that any spaces in it stay part of the single argument to
			// /select.
			Process.Start(Resources.Explorer, "/select, \"" + Filename + "\"");
		}
	}
}
