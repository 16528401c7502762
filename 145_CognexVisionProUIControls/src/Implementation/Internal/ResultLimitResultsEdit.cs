/*
 * Shows a result limit tool's results in a user control: read-only text boxes bound through
 * mPropertyProvider paths to the aggregate status and counts, and a grid with one row per entry in
 * Subject.Results. The grid is reconciled in place from Subject.Results when the subject is
 * initialized, when it raises a change carrying the results state flag, and when the
 * buffered-statistics checkbox is turned on. Each row's running and buffered statistics come from
 * the RunParams channel that shares the result's key. Column and cell tooltips are rebuilt from
 * resource keys whenever ShowToolTips changes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

using MivaNix;
using EventArgs = System.EventArgs;
using MivaNix.ResultLimit;
using MivaNix.ResultLimit.Implementation;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.Controls.Properties;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// A control for editing the results of a result limit tool.
	/// </summary>
	/// <seealso cref="IEditControl"/>
	/// <seealso cref="EditControlBase"/>
	internal class ResultLimitResultsEdit : EditControlBase
	{
		/// <summary>
		/// Create a control for editing the results of a result limit tool.
		/// </summary>
		public ResultLimitResultsEdit() : this (false, false)
		{
		}

		/// <summary>
		/// To make the control thread-safe, you must specify the <paramref name="subjectInUse"/> parameter.
		/// If <paramref name="subjectInUse"/> is irrelevant to the caller's purpose, use <see cref="ResultLimitResultsEdit()"/> instead.
		/// </summary>
		/// <param name="subjectInUse">Specify true if the subject will maintain an interactive GUI.</param>
		/// <param name="enableDelegateQueuing">Specify true to enable delegate queuing. This allows background threads to update data read by the control.</param>
		public ResultLimitResultsEdit(bool subjectInUse, bool enableDelegateQueuing) : base (false, enableDelegateQueuing, false)
		{
			// Must run first, because every helper below reads the grid, text box and checkbox
			// fields it creates.
			InitializeComponent();

			// Registers the status converter so bound aggregate status values pass through it and
			// recolor the box.
			InitializeTxtAggregateToleranceStatus();
			// Grid columns are built in code, not by the designer, and their order fixes the array
			// positions that GetCellValues fills.
			InitializeGrdChannelResults();

			LocalizeStrings();

			// The base constructor is always given false for its first argument; the caller's
			// value is applied here, once the child controls exist.
			SubjectInUse = subjectInUse;
		}

        /// <summary>
        /// The result limit tool to be edited.
        /// </summary>
        public ResultLimitTool Subject
		{
			get
			{
				// A direct cast, so a subject of another type throws instead of yielding null.
				return (ResultLimitTool) GetSubject();
			}

			set
			{
				SetSubject(value);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Widens each column to at least its header's preferred width and never narrows a
			// column that is already wider.
			foreach (DataGridViewColumn column in grdChannelResults.Columns)
			{
				int prefWidth = column.GetPreferredWidth(DataGridViewAutoSizeColumnMode.ColumnHeader, true);
				if (column.Width < prefWidth)
				{
					column.Width = prefWidth;
				}
			}
		}

		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();

			// Passing true clears the selection, so a newly assigned subject starts with no
			// highlighted row.
			RefreshGrdChannelResults(true);

			// With no subject or no results, the count boxes are emptied and the status box shows
			// the no-results text; that text goes through the registered converter, which also
			// sets its color.
			if (null == Subject || null == Subject.Results)
			{
				IControlValueConverter valueConverter = mPropertyProvider.GetControlValueConverter(this.txtAggregateToleranceStatus);
				this.txtAggregateToleranceStatus.Text = (string)valueConverter.Convert(Resources.RkResultLimitEditNoResults);
				this.txtNumPassValues.Text = "";
				this.txtNumWarnValues.Text = "";
				this.txtNumRejectValues.Text = "";
				this.txtNumInvalidValues.Text = "";
			}
			// Back colors are reset on every initialization, with or without results: white for
			// the status box, ButtonFace for the count boxes.
			this.txtAggregateToleranceStatus.BackColor = Color.White;
			this.txtNumPassValues.BackColor = SystemColors.ButtonFace;
			this.txtNumWarnValues.BackColor = SystemColors.ButtonFace;
			this.txtNumRejectValues.BackColor = SystemColors.ButtonFace;
			this.txtNumInvalidValues.BackColor = SystemColors.ButtonFace;
		}

		protected override void SubjectValuesChanged(object sender, ChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);

			// Only the results bit of the state flags rebuilds the grid; every other change is
			// left to the base class.
			if (0 != (e.StateFlags & (int) ResultLimitToolStateFlags.ResultLimitToolStateFlagResults))
			{
				RefreshGrdChannelResults(true);
			}
		}

		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();

			UpdatechkShowBufferedResultLimitChannelsEnablement();
		}

		protected override void EnableDelegateQueuingChanged()
		{
			base.EnableDelegateQueuingChanged();

			UpdatechkShowBufferedResultLimitChannelsEnablement();
		}

		private void UpdatechkShowBufferedResultLimitChannelsEnablement()
		{
			// Enabled when the grid can be refreshed directly (subject not in use) or through the
			// delegate queue. With the subject in use and no queuing, showing buffered columns
			// would trigger no refresh, so the box is disabled.
			chkShowBufferedResultLimitChannels.Enabled = (false == SubjectInUse || EnableDelegateQueuing);
		}

		/// <summary>
		/// a)	Update grdChannelResults to display the current results.
		/// </summary>
		/// <remarks>
		/// If the SubjectInUse property is false, this method must be called on the UI thread.
		/// If the SubjectInUse property is true and the EnableDelegateQueuing property is true, it can be called from any thread.
		/// </remarks>
		private void RefreshGrdChannelResults()
		{
			// This overload keeps the current selection and has the shape MethodInvoker needs, so
			// it can be queued.
			RefreshGrdChannelResults(false);
		}

		private void RefreshGrdChannelResults(bool clearSelection)
		{
			AssertSafe();

			// Read once so the row count below and the items passed to GetCellValues come from one
			// collection.
			ResultLimitResultReadOnlyCollection results = Results;

			// Rows are reconciled rather than rebuilt. Example: with 5 rows and 3 results, rows 0
			// to 2 are updated, none are added and rows 4 then 3 are removed. With 2 rows and 4
			// results, rows 0 and 1 are updated and rows 2 and 3 are added.
			int numExistingRows = null != results ? results.Count : 0;

			// Update values of existing rows.
			for (int i = 0; i < grdChannelResults.Rows.Count && i < numExistingRows; i++)
			{
				// SetValues leaves cells beyond the supplied values unchanged, so hidden buffered
				// cells keep earlier contents until a refresh runs with the box checked.
				grdChannelResults.Rows[i].SetValues(GetCellValues(results.GetItem(i)));
			}

			// Add additional rows if necessary.
			for (int i = grdChannelResults.Rows.Count; i < numExistingRows; i++)
			{
				grdChannelResults.Rows.Add(GetCellValues(results.GetItem(i)));
			}

			// Remove excess rows if necessary.
			while (grdChannelResults.Rows.Count > numExistingRows)
			{
				// Removing from the end keeps the indexes of the remaining rows unchanged.
				grdChannelResults.Rows.RemoveAt(grdChannelResults.Rows.Count - 1);
			}

			// Update the text color of the Status cell(s).
			foreach (DataGridViewRow row in grdChannelResults.Rows)
			{
				// Status cell text color
				SetStatusCellTextColor(row);

				// Row element tooltips based on value
				RefreshCellsTips(row); 
			}

			// Clear selection if flag is true
			if (clearSelection) { grdChannelResults.ClearSelection(); }
		}

		private void SetStatusCellTextColor(DataGridViewRow row)
		{
			// The status column is found by reference, not a fixed index; if it is not in the
			// grid, the colors are left as they are.
			int statusColIndex = grdChannelResults.Columns.IndexOf(colStatus);
			if (-1 != statusColIndex)
			{
				DataGridViewCell statusCell = row.Cells[statusColIndex];
				// The cell holds the localized status text written by GetCellValues.
				statusCell.Style.ForeColor = GetStatusColor((string)(statusCell.Value));
			}
		}

		private Color GetStatusColor(string statusString)
		{
			// Compares against localized resource text, so the color follows the string
			// GetStatusAsLocalizedString produced. High and low variants share one color, and any
			// text not matched, including no results, falls through to dim gray.
			if (statusString == Resources.RkResultLimitEditPass)
			{
				return PASS_COLOR;
			}
			else if (statusString == Resources.RkResultLimitEditWarnHigh || statusString == Resources.RkResultLimitEditWarnLow)
			{
				return WARN_COLOR;
			}
			else if (statusString == Resources.RkResultLimitEditRejectHigh || statusString == Resources.RkResultLimitEditRejectLow)
			{
				return REJECT_COLOR;
			}
			else if (statusString == Resources.RkResultLimitEditInvalidValue)
			{
				return INVALID_COLOR;
			}
			else
			{
				return NORESULTS_COLOR;
			}
		}

		private object[] GetCellValues(ResultLimitResult result)
		{
			// Nine base values always; five more only while the buffered checkbox is checked,
			// matching the five columns in mBufferedColumns.
			object[] values = new object[this.BufferedResultLimitChannelVisible ? 14 : 9];

			// Index
			int resultIndex = -1;
			string resultName = "invalid";
            if (null != Results)
            {
                // Scans the keyed collection by position for the entry holding this same
                // reference, and takes that entry's key as the row name.
                for (int i = 0; i < ((ReadOnlyKeyedCollectionOfResultLimitResultPtr)this.Results).Count; ++i)
                {
                    ((ReadOnlyKeyedCollectionOfResultLimitResultPtr)this.Results).TryGetByIndex(i, out resultName, out ResultLimitResult res);
					if (res == result)
                    {
						resultIndex = i;
                        break;
                    }
                }
            }
			// Stays -1 when Results is null or no entry holds this reference.
			values[0] = resultIndex;

			// Name
			values[1] = resultName;

			// Value
			values[2] = GetFormattedCurrentValue(result);

			// Status (localized)
			values[3] = GetStatusAsLocalizedString(result.ToleranceStatus);

			// Samples
			int numSamples = GetNumSamples(result);
			// Mean, deviation, min and max are blank unless there is at least one sample. A
			// missing channel gives zero samples, so the fallback values of the getters below
			// never reach the grid.
			values[4] = numSamples;

			// Mean
			values[5] = numSamples > 0 ? GetMean(result).ToString("g6") : "";

			// Std Dev
			values[6] = numSamples > 0 ? GetStdDev(result).ToString("g6") : "";

			// Min
			values[7] = numSamples > 0 ? GetMin(result).ToString("g6") : "";

			// Max
			values[8] = numSamples > 0 ? GetMax(result).ToString("g6") : "";

			// Same test as the array size, so buffered values are filled only when their columns
			// are shown.
			if (values.Length > 9)
			{
				// Buffered Samples
				numSamples = GetBufferedNumSamples(result);
				values[9] = numSamples;

				// Buffered Mean
				values[10] = numSamples > 0 ? GetBufferedMean(result).ToString("g6") : "";

				// Buffered Std Dev
				values[11] = numSamples > 0 ? GetBufferedStdDev(result).ToString("g6") : "";

				// Buffered Min
				values[12] = numSamples > 0 ? GetBufferedMin(result).ToString("g6") : "";

				// Buffered Max
				values[13] = numSamples > 0 ? GetBufferedMax(result).ToString("g6") : "";
			}
			return values;
		}

		private object GetStatusAsLocalizedString(ResultLimitToleranceStatusConstants status)
		{
			// The resource key is built from the enum member's name: a member named X reads key
			// RkResultLimitEditX. A missing key yields null from ResourceManager.GetString.
			return LocalizeString(string.Format("RkResultLimitEdit{0}", status.ToString()));
		}

		private ResultLimitChannel GetResultLimitChannel(ResultLimitResult result)
		{
			// Repeats the key lookup of GetCellValues, so each statistic getter searches the
			// collection again.
			int resultIndex = -1;
			string resultName = "invalid";

			if (null != Results)
			{
				for (int i = 0; i < ((ReadOnlyKeyedCollectionOfResultLimitResultPtr)this.Results).Count; ++i)
				{
					((ReadOnlyKeyedCollectionOfResultLimitResultPtr)this.Results).TryGetByIndex(i, out resultName, out ResultLimitResult res);
					if (res == result)
					{
						resultIndex = i;
						break;
					}
				}
			}

			ResultLimitChannel channel = null;

			try
			{
				// The key found above indexes RunParams, read as a tracking collection. Any
				// exception from the cast or the lookup is swallowed and yields null, which every
				// getter treats as no channel.
				channel = resultIndex != -1 ? ((TrackingCollectionOfResultLimitChannelPtr)this.Subject.RunParams)[resultName] : null;
			}
			catch{}
			return channel;
		}

		private int GetNumSamples(ResultLimitResult result)
		{
			ResultLimitChannel channel = GetResultLimitChannel(result);
			return channel != null ? channel.RunningNumSamples : 0;
		}

		private double GetMean(ResultLimitResult result)
		{
			ResultLimitChannel channel = GetResultLimitChannel(result);
			return channel != null ? channel.RunningMean : 0.0;
		}

		private double GetStdDev(ResultLimitResult result)
		{
			ResultLimitChannel channel = GetResultLimitChannel(result);
			return channel != null ? channel.RunningStandardDeviation : 0.0;
		}

		private double GetMin(ResultLimitResult result)
		{
			ResultLimitChannel channel = GetResultLimitChannel(result);
			// Without a channel, min falls back to Double.MaxValue and max to Double.MinValue;
			// GetCellValues shows blanks in that case.
			return channel != null ? channel.RunningMinValue : Double.MaxValue;
		}

		private double GetMax(ResultLimitResult result)
		{
			ResultLimitChannel channel = GetResultLimitChannel(result);
			return channel != null ? channel.RunningMaxValue : Double.MinValue;
		}

		private int GetBufferedNumSamples(ResultLimitResult result)
		{
			ResultLimitChannel channel = GetResultLimitChannel(result);
			// Every buffered getter passes the same arguments (0, -1) and returns zero when there
			// is no channel.
			return channel != null ? channel.GetBufferedNumSamples(0, -1) : 0;
		}

		private double GetBufferedMean(ResultLimitResult result)
		{
			ResultLimitChannel channel = GetResultLimitChannel(result);
			return channel != null ? channel.GetBufferedMean(0, -1) : 0.0;
		}

		private double GetBufferedStdDev(ResultLimitResult result)
		{
			ResultLimitChannel channel = GetResultLimitChannel(result);
			return channel != null ? channel.GetBufferedStandardDeviation(0, -1) : 0.0;
		}

		private double GetBufferedMin(ResultLimitResult result)
		{
			ResultLimitChannel channel = GetResultLimitChannel(result);
			return channel != null ? channel.GetBufferedMinValue(0, -1) : 0.0;
		}

		private double GetBufferedMax(ResultLimitResult result)
		{
			ResultLimitChannel channel = GetResultLimitChannel(result);
			return channel != null ? channel.GetBufferedMaxValue(0, -1) : 0.0;
		}

		private String GetFormattedCurrentValue(ResultLimitResult result)
		{
			// An invalid current value gets a trailing " *", for example "3.14159 *"; IsStaleValue
			// looks for this marker and lblStaleValues explains it. With g6, 1234567.0 prints as
			// "1.23457E+06".
			if (result.CurrentValueIsInvalid)
			{
				return string.Format("{0} *", result.CurrentValue.ToString("g6"));
			}

			return result.CurrentValue.ToString("g6");
		}

		private void InitializeTxtAggregateToleranceStatus()
		{
			// The converter keeps the text box so it can recolor it; the designer binds the box to
			// Results.AggregateToleranceStatus.
			IControlValueConverter converter = new ToleranceStatusTextConverter(this.txtAggregateToleranceStatus);
			mPropertyProvider.SetControlValueConverter(this.txtAggregateToleranceStatus, converter);
			this.txtAggregateToleranceStatus.Text = (string)converter.Convert(Resources.RkResultLimitEditNoResults);
		}

		private void InitializeGrdChannelResults()
		{
			// Adds columns in the order GetCellValues fills its array: index, name, value, status,
			// samples, the four running statistics, then the five buffered ones.
			ResultsGridFacade gridFacade = new ResultsGridFacade(this.grdChannelResults, true);
			this.colN = gridFacade.AddIDColumn(Resources.Rk3003);
			this.colName = gridFacade.AddColumn(Resources.RkResultLimitEditName, typeof(string));
			this.colValue = gridFacade.AddColumn(Resources.RkResultLimitEditValue);
			this.colStatus = gridFacade.AddColumn(Resources.RkResultLimitEditStatus, typeof(string));
			this.colSamples = gridFacade.AddColumn(Resources.RkResultLimitEditSamples, typeof(int));
			this.colMean = gridFacade.AddColumn(Resources.RkResultLimitEditMean);
			this.colStdDev = gridFacade.AddColumn(Resources.RkResultLimitEditStdDev);
			this.colMin = gridFacade.AddColumn(Resources.RkResultLimitEditMin);
			this.colMax = gridFacade.AddColumn(Resources.RkResultLimitEditMax);
			this.colBufferedSamples = gridFacade.AddColumn(Resources.RkResultLimitEditBufferedSamples, typeof(int));
			this.colBufferedMean = gridFacade.AddColumn(Resources.RkResultLimitEditBufferedMean);
			this.colBufferedStdDev = gridFacade.AddColumn(Resources.RkResultLimitEditBufferedStdDev);
			this.colBufferedMin = gridFacade.AddColumn(Resources.RkResultLimitEditBufferedMin);
			this.colBufferedMax = gridFacade.AddColumn(Resources.RkResultLimitEditBufferedMax);

			// The five buffered columns are grouped so that showing or hiding them is a single
			// loop.
			mBufferedColumns.AddRange(new DataGridViewColumn[] { colBufferedSamples,
																colBufferedMean,
																colBufferedStdDev,
																colBufferedMin,
																colBufferedMax });
			// Applies the checkbox's starting state; the designer leaves it unchecked, so the
			// buffered columns start hidden and no refresh is triggered.
			RefreshBufferedResultLimitChannelColumnsVisiblity();
		}

		private void RefreshCellsTips(DataGridViewRow row)
        {
			foreach (DataGridViewColumn column in grdChannelResults.Columns)
			{
				DataGridViewCell cell = row.Cells[column.Index];
				// Value and Status cells get per-cell tips only while ShowToolTips is on. Every
				// other cell, and those two when tips are off, copies its column's tip, which
				// RefreshTip empties when tips are off.
				if (ShowToolTips && (column == colValue || column == colStatus)) 
				{ 
					if (column == colValue)
					{
						// A value that carries the stale marker gets the stale-value tip instead
						// of the ordinary value tip.
						if (IsStaleValue(cell.Value.ToString()))
						{
							cell.ToolTipText = Resources.RkResultLimitEdit1083; 
						}
						else
						{
							cell.ToolTipText = Resources.RkResultLimitEdit1041;
						}
					}
					else
					{
						// The status text is mapped to a resource key, and that key is then
						// localized.
						cell.ToolTipText = LocalizeString(GetStatusTip(cell.Value.ToString()));
					}
					// Skips the column-tip copy below, which would overwrite the per-cell tip.
					continue;
				}
				cell.ToolTipText = column.ToolTipText;
			}
		}

		bool IsStaleValue(string value)
        {
			return value.Contains("*");
        }

		string GetStatusTip(string statusString)
		{
			// Maps each localized status string to its tip key; unmatched text gets the same key
			// used for the Status column's own tip.
			if (statusString == Resources.RkResultLimitEditPass)
			{
				return "RkResultLimitEdit1086";
			}
			else if (statusString == Resources.RkResultLimitEditWarnHigh)
			{
				return "RkResultLimitEdit1089";
			}
			else if (statusString == Resources.RkResultLimitEditWarnLow)
			{
				return "RkResultLimitEdit1090";
			}
			else if (statusString == Resources.RkResultLimitEditRejectHigh)
			{
				return "RkResultLimitEdit1087";
			}
			else if (statusString == Resources.RkResultLimitEditRejectLow)
			{
				return "RkResultLimitEdit1088";
			}
			else if (statusString == Resources.RkResultLimitEditInvalidValue)
			{
				return "RkResultLimitEdit1091";
			}
			else
			{
				return "RkResultLimitEdit1085";
			}
		}

		protected override void ShowToolTipsChanged()
		{
			base.ShowToolTipsChanged();

			// Every column tip is reset. RefreshTip skips null columns, and when tips are off it
			// sets each tip to empty.
			RefreshTip(colN, "RkResultLimitEdit1039");
			RefreshTip(colName, "RkResultLimitEdit1040");
			RefreshTip(colValue, "RkResultLimitEdit1041");
			RefreshTip(colStatus, "RkResultLimitEdit1085");
			RefreshTip(colSamples, "RkResultLimitEdit1092");
			RefreshTip(colMean, "RkResultLimitEdit1093");
			RefreshTip(colStdDev, "RkResultLimitEdit1094");
			RefreshTip(colMin, "RkResultLimitEdit1095");
			RefreshTip(colMax, "RkResultLimitEdit1096");
			RefreshTip(colBufferedSamples, "RkResultLimitEdit1097");
			RefreshTip(colBufferedMean, "RkResultLimitEdit1098");
			RefreshTip(colBufferedStdDev, "RkResultLimitEdit1099");
			RefreshTip(colBufferedMin, "RkResultLimitEdit1100");
			RefreshTip(colBufferedMax, "RkResultLimitEdit1101");

			// Cell tips depend on ShowToolTips, so every existing row is recomputed.
			foreach (DataGridViewRow row in grdChannelResults.Rows)
			{
				RefreshCellsTips(row);
			}

			// The grid displays cell tips only while tooltips are enabled.
			this.grdChannelResults.ShowCellToolTips = ShowToolTips;
		}

		/// <summary>
		/// Loads the localized string for the provided key.
		/// </summary>
		private static string LocalizeString(string key)
		{
			// ResourceManager.GetString returns null for a key it does not find.
			return Resources.ResourceManager.GetString(key);
		}

		/// <summary>
		/// Applies the localized strings and tips to the controls.
		/// </summary>
		private void LocalizeStrings()
		{
			// Replaces the designer's placeholder texts, which all begin with "~".
			grpAggregateTolerances.Text		= Resources.RkResultLimitEdit1013;

			lblAggregateToleranceStatus.Text	= Resources.RkResultLimitEdit1018;
			lblNumPassValues.Text				= Resources.RkResultLimitEdit1017;
			lblNumWarnValues.Text				= Resources.RkResultLimitEdit1016;
			lblNumRejectValues.Text				= Resources.RkResultLimitEdit1014;
			lblNumInvalidValues.Text			= Resources.RkResultLimitEdit1015;
			lblStaleValues.Text					= Resources.RkResultLimitEdit1106;

			grpChannels.Text					= Resources.RkResultLimitEdit1003;
			chkShowBufferedResultLimitChannels.Text = Resources.RkResultLimitEdit1012;

			// Each label shares its tip key with the text box beside it.
			SetTip(lblAggregateToleranceStatus, "RkResultLimitEdit1079");
			SetTip(txtAggregateToleranceStatus, "RkResultLimitEdit1079");
			SetTip(lblNumPassValues, "RkResultLimitEdit1078");
			SetTip(txtNumPassValues, "RkResultLimitEdit1078");
			SetTip(lblNumWarnValues, "RkResultLimitEdit1077");
			SetTip(txtNumWarnValues, "RkResultLimitEdit1077");
			SetTip(lblNumRejectValues, "RkResultLimitEdit1075");
			SetTip(txtNumRejectValues, "RkResultLimitEdit1075");
			SetTip(lblNumInvalidValues, "RkResultLimitEdit1076");
			SetTip(txtNumInvalidValues, "RkResultLimitEdit1076");

			SetTip(chkShowBufferedResultLimitChannels, "RkResultLimitEdit1069");
		}

		/// <summary>
		/// Sets the tip for the specified control to the localized string associated with the provided key.
		/// </summary>
		/// <param name="ctrl">The control the tip will apply to.</param>
		/// <param name="key">The name (key) in the Resources of the localized tip's text.</param>
		private void SetTip(Control ctrl, string key)
		{
			mToolTips.SetToolTip(ctrl, LocalizeString(key));
		}

		/// <summary>
		/// Sets the tip for the specified column to the localized string associated with the provided key.
		/// </summary>
		/// <param name="col">The column the tip will apply to.</param>
		/// <param name="key">The name (key) in the Resources of the localized tip's text.</param>
		private void RefreshTip(DataGridViewColumn col, string key)
		{
			if (col != null)
			{
				// When ShowToolTips is off, the column keeps an empty tip.
				col.ToolTipText = ShowToolTips ? LocalizeString(key) : string.Empty;
			}
		}

		private void chkShowBufferedResultLimitChannels_CheckedChanged(object sender, EventArgs e)
		{
			RefreshBufferedResultLimitChannelColumnsVisiblity();
		}

		private bool BufferedResultLimitChannelVisible
		{
			get
			{
				// The checkbox is the only record of buffered visibility; GetCellValues reads it
				// to size each row.
				return chkShowBufferedResultLimitChannels.Checked;
			}
		}

		private void RefreshBufferedResultLimitChannelColumnsVisiblity()
		{
			bool visible = BufferedResultLimitChannelVisible;
			foreach (DataGridViewColumn column in mBufferedColumns)
			{
				column.Visible = visible;
			}

			// Hiding needs no refresh. Showing refreshes the grid at once when the subject is not
			// in use, or queues the refresh when it is in use and queuing is enabled. Otherwise
			// nothing is refreshed, and the checkbox is disabled in that case.
			if (visible)
			{
				if (false == SubjectInUse)
				{
					RefreshGrdChannelResults();
				}
				else
				{
					if (EnableDelegateQueuing)
					{
						mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new System.Windows.Forms.MethodInvoker(RefreshGrdChannelResults));
					}
				}
			}
		}

		private ResultLimitResultReadOnlyCollection Results
		{
			get
			{
				// Null with no subject, which RefreshGrdChannelResults treats as zero rows.
				if (Subject == null) { return null; }
				return Subject.Results;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Child components are disposed only on an explicit Dispose, not during finalization.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpChannels = new System.Windows.Forms.GroupBox();
			this.lblStaleValues = new System.Windows.Forms.Label();
			this.chkShowBufferedResultLimitChannels = new System.Windows.Forms.CheckBox();
			this.grpAggregateTolerances = new System.Windows.Forms.GroupBox();
			this.lblAggregateToleranceStatus = new System.Windows.Forms.Label();
			this.lblNumPassValues = new System.Windows.Forms.Label();
			this.lblNumWarnValues = new System.Windows.Forms.Label();
			this.lblNumInvalidValues = new System.Windows.Forms.Label();
			this.lblNumRejectValues = new System.Windows.Forms.Label();
			this.txtAggregateToleranceStatus = new System.Windows.Forms.TextBox();
			this.txtNumPassValues = new System.Windows.Forms.TextBox();
			this.txtNumWarnValues = new System.Windows.Forms.TextBox();
			this.txtNumInvalidValues = new System.Windows.Forms.TextBox();
			this.txtNumRejectValues = new System.Windows.Forms.TextBox();
			this.grdChannelResults = new System.Windows.Forms.DataGridView();
			this.grpChannels.SuspendLayout();
			this.grpAggregateTolerances.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdChannelResults)).BeginInit();
			this.SuspendLayout();
			// 
			// grpChannels
			// 
			this.grpChannels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grpChannels.Controls.Add(this.grdChannelResults);
			this.grpChannels.Controls.Add(this.lblStaleValues);
			this.grpChannels.Controls.Add(this.chkShowBufferedResultLimitChannels);
			this.grpChannels.Location = new System.Drawing.Point(1, 113);
			this.grpChannels.Name = "grpChannels";
			this.grpChannels.Padding = new System.Windows.Forms.Padding(9, 6, 9, 6);
			this.grpChannels.Size = new System.Drawing.Size(705, 201);
			this.grpChannels.TabIndex = 1;
			this.grpChannels.TabStop = false;
			this.grpChannels.Text = "~Channels";
			// 
			// lblStaleValues
			// 
			this.lblStaleValues.AutoSize = true;
			this.lblStaleValues.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblStaleValues.Location = new System.Drawing.Point(9, 165);
			this.lblStaleValues.Name = "lblStaleValues";
			this.lblStaleValues.Size = new System.Drawing.Size(293, 13);
			this.lblStaleValues.TabIndex = 0;
			this.lblStaleValues.Text = "~* Indicates values that were not updated before the last run";
			// 
			// chkShowBufferedResultLimitChannels
			// 
			this.chkShowBufferedResultLimitChannels.AutoSize = true;
			this.chkShowBufferedResultLimitChannels.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.chkShowBufferedResultLimitChannels.Location = new System.Drawing.Point(9, 178);
			this.chkShowBufferedResultLimitChannels.Name = "chkShowBufferedStatistics";
			this.chkShowBufferedResultLimitChannels.Size = new System.Drawing.Size(687, 17);
			this.chkShowBufferedResultLimitChannels.TabIndex = 0;
			this.chkShowBufferedResultLimitChannels.Text = "~Show [Buffered] Statistics";
			this.chkShowBufferedResultLimitChannels.UseVisualStyleBackColor = true;
			this.chkShowBufferedResultLimitChannels.CheckedChanged += new System.EventHandler(this.chkShowBufferedResultLimitChannels_CheckedChanged);
			// 
			// grpAggregateTolerances
			// 
			this.grpAggregateTolerances.Controls.Add(this.lblAggregateToleranceStatus);
			this.grpAggregateTolerances.Controls.Add(this.lblNumPassValues);
			this.grpAggregateTolerances.Controls.Add(this.lblNumWarnValues);
			this.grpAggregateTolerances.Controls.Add(this.lblNumInvalidValues);
			this.grpAggregateTolerances.Controls.Add(this.lblNumRejectValues);
			this.grpAggregateTolerances.Controls.Add(this.txtAggregateToleranceStatus);
			this.grpAggregateTolerances.Controls.Add(this.txtNumPassValues);
			this.grpAggregateTolerances.Controls.Add(this.txtNumWarnValues);
			this.grpAggregateTolerances.Controls.Add(this.txtNumInvalidValues);
			this.grpAggregateTolerances.Controls.Add(this.txtNumRejectValues);
			this.grpAggregateTolerances.Location = new System.Drawing.Point(1, 0);
			this.grpAggregateTolerances.Name = "grpAggregateTolerances";
			this.grpAggregateTolerances.Size = new System.Drawing.Size(481, 105);
			this.grpAggregateTolerances.TabIndex = 0;
			this.grpAggregateTolerances.TabStop = false;
			this.grpAggregateTolerances.Text = "~Aggregate Tolerances";
			// 
			// lblAggregateToleranceStatus
			// 
			this.lblAggregateToleranceStatus.AutoSize = true;
			this.lblAggregateToleranceStatus.Location = new System.Drawing.Point(16, 24);
			this.lblAggregateToleranceStatus.Name = "lblAggregateToleranceStatus";
			this.lblAggregateToleranceStatus.Size = new System.Drawing.Size(98, 13);
			this.lblAggregateToleranceStatus.TabIndex = 0;
			this.lblAggregateToleranceStatus.Text = "~Tolerance Status:";
			// 
			// lblNumPassValues
			// 
			this.lblNumPassValues.AutoSize = true;
			this.lblNumPassValues.Location = new System.Drawing.Point(16, 56);
			this.lblNumPassValues.Name = "lblNumPassValues";
			this.lblNumPassValues.Size = new System.Drawing.Size(100, 13);
			this.lblNumPassValues.TabIndex = 0;
			this.lblNumPassValues.Text = "~Num Pass Values:";
			// 
			// lblNumWarnValues
			// 
			this.lblNumWarnValues.AutoSize = true;
			this.lblNumWarnValues.Location = new System.Drawing.Point(16, 80);
			this.lblNumWarnValues.Name = "lblNumWarnValues";
			this.lblNumWarnValues.Size = new System.Drawing.Size(103, 13);
			this.lblNumWarnValues.TabIndex = 0;
			this.lblNumWarnValues.Text = "~Num Warn Values:";
			// 
			// lblNumInvalidValues
			// 
			this.lblNumInvalidValues.AutoSize = true;
			this.lblNumInvalidValues.Location = new System.Drawing.Point(256, 80);
			this.lblNumInvalidValues.Name = "lblNumInvalidValues";
			this.lblNumInvalidValues.Size = new System.Drawing.Size(108, 13);
			this.lblNumInvalidValues.TabIndex = 0;
			this.lblNumInvalidValues.Text = "~Num Invalid Values:";
			// 
			// lblNumRejectValues
			// 
			this.lblNumRejectValues.AutoSize = true;
			this.lblNumRejectValues.Location = new System.Drawing.Point(256, 56);
			this.lblNumRejectValues.Name = "lblNumRejectValues";
			this.lblNumRejectValues.Size = new System.Drawing.Size(108, 13);
			this.lblNumRejectValues.TabIndex = 0;
			this.lblNumRejectValues.Text = "~Num Reject Values:";
			// 
			// txtAggregateToleranceStatus
			// 
			this.txtAggregateToleranceStatus.BackColor = System.Drawing.Color.White;
			this.txtAggregateToleranceStatus.Location = new System.Drawing.Point(160, 24);
			this.txtAggregateToleranceStatus.Multiline = true;
			this.txtAggregateToleranceStatus.Name = "txtAggregateToleranceStatus";
			this.mPropertyProvider.SetPath(this.txtAggregateToleranceStatus, "Results.AggregateToleranceStatus");
			this.txtAggregateToleranceStatus.ReadOnly = true;
			this.txtAggregateToleranceStatus.Size = new System.Drawing.Size(121, 19);
			this.txtAggregateToleranceStatus.TabIndex = 0;
			// 
			// txtNumPassValues
			// 
			this.txtNumPassValues.Location = new System.Drawing.Point(160, 56);
			this.txtNumPassValues.Multiline = true;
			this.txtNumPassValues.Name = "txtNumPassValues";
			this.mPropertyProvider.SetPath(this.txtNumPassValues, "Results.NumPassValues");
			this.txtNumPassValues.Size = new System.Drawing.Size(73, 19);
			this.txtNumPassValues.TabIndex = 0;
			// 
			// txtNumWarnValues
			// 
			this.txtNumWarnValues.Location = new System.Drawing.Point(160, 80);
			this.txtNumWarnValues.Multiline = true;
			this.txtNumWarnValues.Name = "txtNumWarnValues";
			this.mPropertyProvider.SetPath(this.txtNumWarnValues, "Results.NumWarnValues");
			this.txtNumWarnValues.Size = new System.Drawing.Size(73, 19);
			this.txtNumWarnValues.TabIndex = 0;
			// 
			// txtNumInvalidValues
			// 
			this.txtNumInvalidValues.Location = new System.Drawing.Point(400, 80);
			this.txtNumInvalidValues.Multiline = true;
			this.txtNumInvalidValues.Name = "txtNumInvalidValues";
			this.mPropertyProvider.SetPath(this.txtNumInvalidValues, "Results.NumInvalidValues");
			this.txtNumInvalidValues.Size = new System.Drawing.Size(73, 19);
			this.txtNumInvalidValues.TabIndex = 0;
			// 
			// txtNumRejectValues
			// 
			this.txtNumRejectValues.Location = new System.Drawing.Point(400, 56);
			this.txtNumRejectValues.Multiline = true;
			this.txtNumRejectValues.Name = "txtNumRejectValues";
			this.mPropertyProvider.SetPath(this.txtNumRejectValues, "Results.NumRejectValues");
			this.txtNumRejectValues.Size = new System.Drawing.Size(73, 19);
			this.txtNumRejectValues.TabIndex = 0;
			// 
			// grdChannelResults
			// 
			this.grdChannelResults.AllowUserToAddRows = false;
			this.grdChannelResults.AllowUserToDeleteRows = false;
			this.grdChannelResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdChannelResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdChannelResults.Location = new System.Drawing.Point(9, 19);
			this.grdChannelResults.Name = "grdChannelResults";
			this.grdChannelResults.ReadOnly = true;
			this.grdChannelResults.Size = new System.Drawing.Size(687, 146);
			this.grdChannelResults.TabIndex = 1;
			// 
			// ResultLimitResultsEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpAggregateTolerances);
			this.Controls.Add(this.grpChannels);
			this.Name = "ResultLimitResultsEdit";
			this.Size = new System.Drawing.Size(707, 315);
			this.grpChannels.ResumeLayout(false);
			this.grpChannels.PerformLayout();
			this.grpAggregateTolerances.ResumeLayout(false);
			this.grpAggregateTolerances.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdChannelResults)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Shared by the grid's status cells and the aggregate status box, so both use the same
		/// color for a given status.
		/// </summary>
		private static readonly Color PASS_COLOR = Color.Green;
		private static readonly Color WARN_COLOR = Color.DarkOrange;
		private static readonly Color REJECT_COLOR = Color.Red;
		private static readonly Color INVALID_COLOR = Color.Magenta;
		private static readonly Color NORESULTS_COLOR = Color.DimGray;

		private System.Windows.Forms.DataGridViewColumn colN;
		private System.Windows.Forms.DataGridViewColumn colName;
		private System.Windows.Forms.DataGridViewColumn colValue;
		private System.Windows.Forms.DataGridViewColumn colStatus;
		private System.Windows.Forms.DataGridViewColumn colSamples;
		private System.Windows.Forms.DataGridViewColumn colMean;
		private System.Windows.Forms.DataGridViewColumn colStdDev;
		private System.Windows.Forms.DataGridViewColumn colMin;
		private System.Windows.Forms.DataGridViewColumn colMax;
		private System.Windows.Forms.DataGridViewColumn colBufferedSamples;
		private System.Windows.Forms.DataGridViewColumn colBufferedMean;
		private System.Windows.Forms.DataGridViewColumn colBufferedStdDev;
		private System.Windows.Forms.DataGridViewColumn colBufferedMin;
		private System.Windows.Forms.DataGridViewColumn colBufferedMax;
		/// <summary>
		/// Filled once by InitializeGrdChannelResults and then read only when buffered visibility
		/// is toggled.
		/// </summary>
		private List<DataGridViewColumn> mBufferedColumns = new List<DataGridViewColumn>();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows.Forms Components
		private System.Windows.Forms.Label				lblAggregateToleranceStatus;
		private System.Windows.Forms.Label				lblNumPassValues;
		private System.Windows.Forms.Label				lblNumWarnValues;
		private System.Windows.Forms.Label				lblNumInvalidValues;
		private System.Windows.Forms.Label				lblNumRejectValues;
		private System.Windows.Forms.TextBox			txtAggregateToleranceStatus;
		private System.Windows.Forms.TextBox			txtNumPassValues;
		private System.Windows.Forms.TextBox			txtNumWarnValues;
		private System.Windows.Forms.TextBox			txtNumInvalidValues;
		private System.Windows.Forms.TextBox			txtNumRejectValues;
		private System.Windows.Forms.GroupBox			grpAggregateTolerances;
		private System.Windows.Forms.Label				lblStaleValues;
		private System.Windows.Forms.CheckBox			chkShowBufferedResultLimitChannels;
		private System.Windows.Forms.GroupBox			grpChannels;
		private System.Windows.Forms.DataGridView       grdChannelResults;

		#endregion

		/// <summary>
		/// Returns bound status text unchanged and, as a side effect, colors the aggregate status
		/// box to match it.
		/// </summary>
		private class ToleranceStatusTextConverter : IControlValueConverter
		{
			private readonly TextBox txtToleranceStatus;
			public ToleranceStatusTextConverter(TextBox textBox)
			{
				txtToleranceStatus = textBox;
			}

			#region IControlValueConverter Members

			object IControlValueConverter.Convert(object rawValue)
			{
				string str = rawValue.ToString();

				// Colors change only on the thread that owns the box; from other threads the text
				// is still returned, with its colors left as they were.
				if (false == txtToleranceStatus.InvokeRequired)
				{
					// The aggregate status is compared with the plain pass, warn and reject
					// strings, not the high and low variants used for grid rows; other text keeps
					// its previous color.
					if (str == Cognex.VisionProUI.Controls.Properties.Resources.RkResultLimitEditPass)
					{
                            txtToleranceStatus.ForeColor = PASS_COLOR;
					}
					else if (str == Cognex.VisionProUI.Controls.Properties.Resources.RkResultLimitEditWarn)
					{
                            txtToleranceStatus.ForeColor = WARN_COLOR;
					}
					else if (str == Cognex.VisionProUI.Controls.Properties.Resources.RkResultLimitEditReject)
					{
                            txtToleranceStatus.ForeColor = REJECT_COLOR;
					}
					else if (str == Cognex.VisionProUI.Controls.Properties.Resources.RkResultLimitEditNoResults)
					{
                            txtToleranceStatus.ForeColor = NORESULTS_COLOR;
					}
					// The back color is set to white on every call made on the owning thread.
					txtToleranceStatus.BackColor = Color.White;
				}
				return str;
			}

			object IControlValueConverter.ConvertBack(object cookedValue)
			{
				// Throws for any input.
				throw new Exception("The method or operation is not implemented.");
			}

			#endregion
		}

	}
}
