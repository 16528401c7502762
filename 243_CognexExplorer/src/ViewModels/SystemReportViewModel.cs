/*
 * Builds a plain-text report for the selected targets on a background task. Create runs
 * CreateReport on the thread pool, which asks the target management for one report per target and
 * appends each to a shared buffer. ReportText is raised after each append, so the text grows
 * target by target. Close cancels a token shared with the running task, but only while the report
 * is unfinished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.Report;
using Cognex.Explorer.Internal;

namespace Cognex.Explorer.ViewModels
{
	internal class SystemReportViewModel : ViewModelBase
	{
		private readonly ITargetManagement _targetManagement;
		
		private readonly IEnumerable<IManagedTarget> _targets;
		
		/// <summary>
		/// Written by the background task and read through ReportText, so every access locks on
		/// this builder.
		/// </summary>
		private readonly StringBuilder _reportText;
		
		/// <summary>
		/// One source serves every Create run, and once it is cancelled it stays cancelled.
		/// </summary>
		private readonly CancellationTokenSource _cancellationTokenSource;

		private readonly ICommand _createCommand;
		
		private readonly ICommand _closeCommand;
		
		private bool _reportCompleted;

		public SystemReportViewModel(ITargetManagement targetManagement, IEnumerable<IManagedTarget> selectedTargets)
		{
			this._reportText = new StringBuilder();
			this._cancellationTokenSource = new CancellationTokenSource();
			this._targetManagement = targetManagement;
			this._targets = selectedTargets;
			this._createCommand = new AsyncCommand(this.OnCreate, () => true);
			this._closeCommand = new RelayCommand<object>(this.OnClose);
		}

		/// <summary>
		/// A top-level report is framed by dashed rules with its header and properties unindented,
		/// and is followed by two blank lines. Its children start at indent 0, level with the
		/// report's own properties.
		/// </summary>
		private void AppendReport(TargetReport report)
		{
			this._reportText.AppendLine("-----------------------------------");
			this._reportText.AppendLine(report.Header);
			this._reportText.AppendLine("-----------------------------------");
			foreach (var keyValuePair in report)
			{
				this._reportText.AppendLine(string.Format(Strings.ReportPropertyLine, keyValuePair.Key, keyValuePair.Value));
			}
			foreach (var child in report.Children)
			{
				this.AppendReport(child, 0);
			}
			this._reportText.AppendLine("-----------------------------------");
			this._reportText.AppendLine();
			this._reportText.AppendLine();
		}

		/// <summary>
		/// Each level adds five spaces to the header and property lines. For example, a child of a
		/// top-level child is at indent 1, which gives 5 spaces.
		/// </summary>
		private void AppendReport(TargetReportNode node, int indent = 0)
		{
			if (indent > 0)
			{
				this._reportText.Append(' ', 5 * indent);
			}
			this._reportText.AppendLine(node.Header);
			foreach (var keyValuePair in node)
			{
				if (indent > 0)
				{
					this._reportText.Append(' ', 5 * indent);
				}
				this._reportText.AppendLine(string.Format(Strings.ReportPropertyLine, keyValuePair.Key, keyValuePair.Value));
			}
			foreach (var child in node.Children)
			{
				this.AppendReport(child, indent + 1);
			}
		}

		public ICommand Create
		{
			get
			{
				return this._createCommand;
			}
		}

		public ICommand Close
		{
			get
			{
				return this._closeCommand;
			}
		}

		public string ReportText
		{
			get
			{
				lock (this._reportText)
				{
					return this._reportText.ToString();
				}
			}
		}

		public bool ReportCompleted
		{
			get
			{
				return this._reportCompleted;
			}
			private set
			{
				this._reportCompleted = value;
			}
		}

		private async Task OnCreate()
		{
			// Cancellation is only checked between targets, so a report request already in
			// progress still finishes.
			await Task.Run(() => this.CreateReport(this._cancellationTokenSource.Token), this._cancellationTokenSource.Token);
		}

        private void CreateReport(CancellationToken token)
        {
            var targetIds = this._targets.Select(t => t.Identifier).ToArray();

            for (int i = 0; i < targetIds.Length; i++)
            {
                if (token.IsCancellationRequested)
                {
                    return;
                }

                var targetId = targetIds[i];
                // Requesting one target at a time lets each report be shown as soon as it arrives.
                // A target that returns no report is skipped.
                var report = this._targetManagement.CreateReport(new[] { targetId }).FirstOrDefault();
                if (report != null)
                {
                    // The lock keeps ReportText from reading a half-appended report.
                    lock (this._reportText)
                    {
                        this.AppendReport(report);
                    }
                    this.OnPropertyChanged(nameof(ReportText));
                }
            }

            // This is reached only when no cancellation was seen, so a cancelled run leaves the
            // flag false.
            this.ReportCompleted = true;
        }

        private void OnClose(object token)
		{
			if (!this.ReportCompleted)
			{
				this._cancellationTokenSource.Cancel();
			}
		}
	}
}
