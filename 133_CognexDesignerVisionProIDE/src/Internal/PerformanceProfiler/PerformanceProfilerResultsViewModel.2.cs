/*
 * Backs the execution-time results view for one CSV file of profiling data, exposing display
 * strings, a chart view model and two commands. The constructor rejects a missing path and builds
 * the chart model from it. The chart then supplies the statistics that the copy command formats
 * onto the clipboard. Title and Name derive display text from the path, and if path parsing throws
 * they log at debug level and fall back to resource text or an empty string.
 */
using System;
using System.IO;
using System.Windows;
using System.Text;
using System.Diagnostics;

using Cognex.Designer.Core.ObjectModel;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;

using Environment = System.Environment;

namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
	internal class PerformanceProfilerResultsViewModel : NotifyObject
	{		
		public PerformanceProfilerResultsViewModel(string filename, IBackgroundWaiter backgroundWaiter)
		{
			// An empty string is rejected the same way as null, with ArgumentNullException in both
			// cases.
			if (string.IsNullOrEmpty(filename))
			{
				throw new ArgumentNullException("filename");
			}

			// This must run before the chart is built, because the chart reads the path through
			// the Filename property.
			fileName = filename;
			ChartViewModel = new PerformanceProfilerChartViewModel(Filename, backgroundWaiter);
		}

		#region Properties

		public PerformanceProfilerChartViewModel ChartViewModel { get; set; }

		/// <summary>
		/// Each read returns a new RelayCommand that wraps the handler, and ShowInExplorer works
		/// the same way.
		/// </summary>
		public RelayCommand CopyCommand
		{
			get
			{
				return new RelayCommand(CopyCommand_Executed);
			}
		}

		public string Filename { get { return fileName; } }

		public string OpenCsvToolTip
		{
			get
			{
				return Resources.ShowsTheSourceCsvFileInExplorer + Environment.NewLine + Name;
			}
		}

		public RelayCommand ShowInExplorer
		{
			get
			{
				return new RelayCommand(ShowInExplorer_Executed);
			}
		}

		public string Title
		{
			get
			{
				try
				{
					// For example, a path ending in job1\times.csv yields "times.csv - [job1]":
					// the file name followed by its parent folder's name.
					var name = Name;
					var directoryName = Path.GetFileName(Path.GetDirectoryName(Filename));
					return name + " - [" + directoryName + "]";
				}
				catch (Exception ex)
				{
					logger.DebugException("Exception getting Title", ex);
				}

				return Resources.ExecutionTimes;
			}
		}

		public string Name
		{
			get
			{
				try
				{
					return Path.GetFileName(Filename);
				}
				catch (Exception ex)
				{
					logger.DebugException(String.Format("Exception getting name for csv file '{0}'", Filename), ex);
				}

				return string.Empty;
			}
		}

		#endregion

		#region Member Variables		

		private ILogger logger = LogManager.GetLogger(typeof(PerformanceProfilerResultsViewModel).FullName);
		private readonly string fileName;

		#endregion

		#region Command Handlers

		private void CopyCommand_Executed(object o)
		{
			// Builds six "label : value" lines from the chart statistics, and the last line has no
			// trailing newline.
			StringBuilder stats = new StringBuilder();
			stats.AppendLine(String.Format("{0} : {1}", Resources.TimesRun, ChartViewModel.TotalNumberOfResults));
			stats.AppendLine(String.Format("{0} : {1}", Resources.Min, ChartViewModel.Min));
			stats.AppendLine(String.Format("{0} : {1}", Resources.Median, ChartViewModel.Median));
			stats.AppendLine(String.Format("{0} : {1}", Resources.Max, ChartViewModel.Max));
			stats.AppendLine(String.Format("{0} : {1}", Resources.StdDev, ChartViewModel.StandardDev));
			stats.Append(String.Format("{0} : {1}", Resources.Average, ChartViewModel.Average));
			Clipboard.SetText(stats.ToString());
		}

		private void ShowInExplorer_Executed(object value)
		{
			Process.Start("explorer", @"/select,""" + Filename);
		}		

		#endregion
	}
}
