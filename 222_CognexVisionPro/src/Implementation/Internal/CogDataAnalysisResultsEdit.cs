/*
 * Shows the results of a data analysis tool in two parts: aggregate pass, warn, reject and invalid
 * counts in text boxes, and a grid with one row per channel result. The text boxes are linked to
 * paths such as "Results.NumPassValues" through mPropertyProvider in InitializeComponent, while
 * the grid is filled by hand in RefreshGrdChannelResults. That method runs when the subject is
 * first loaded, when a change carries the results state flag, and when buffered statistics are
 * switched on. Each row's status text picks its color and tooltip by comparing against localized
 * strings, so cell values, colors and tips all depend on the same resource keys. The five buffered
 * statistics columns are shown or hidden together by a checkbox, and whether the grid refreshes
 * then depends on SubjectInUse and EnableDelegateQueuing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.Implementation.Internal {
  /// <summary>
  /// Edit control whose Subject is a CogDataAnalysisTool; the grid columns and the tolerance status
  /// converter are built in the constructor, not in the designer code.
  /// </summary>
  internal class CogDataAnalysisResultsEdit : CogEditControlBaseV2 {

    #region Events, event handlers...

    #region Protected methods

    /// <summary>
    /// Rebuilds the grid and clears its selection only when the change flags include
    /// RESULTS_STATE_FLAG; any other value change leaves the rows as they are.
    /// </summary>
    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e) {
      base.SubjectValuesChanged(sender, e);
      if ((e.StateFlags & RESULTS_STATE_FLAG) != 0) {
        RefreshGrdChannelResults(true);
      }
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Rows built while the box was unchecked hold only nine values, so checking it must also
    /// refill the rows for the buffered cells to get numbers;
    /// RefreshBufferedStatisticsColumnsVisiblity does both.
    /// </summary>
    private void chkShowBufferedStatistics_CheckedChanged(object sender, EventArgs e) {
      RefreshBufferedStatisticsColumnsVisiblity();
    }
    #endregion

    #endregion

    #region Shadow/override methods...

    #region Protected methods

    /// <summary>
    /// GetPreferredWidth with ColumnHeader mode measures only the header, and a column is only ever
    /// widened here, never narrowed.
    /// </summary>
    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);
      // Set the column width for all available rows to prevent it from being shortened every tick to accommodate
      // longer strings when they come up
      foreach (DataGridViewColumn grdChannelResultsColumn in grdChannelResults.Columns) {
        int maxWidthInCurrentColumn = grdChannelResultsColumn.GetPreferredWidth(DataGridViewAutoSizeColumnMode
                                                                 .ColumnHeader, true);
        if (grdChannelResultsColumn.Width < maxWidthInCurrentColumn) grdChannelResultsColumn.Width = maxWidthInCurrentColumn;
      }
    }

    /// <summary>
    /// Clears the selection on the first fill; with no subject or no results, the no-results text
    /// goes through the registered converter, so the box also turns gray.
    /// </summary>
    protected override void InitializeFromSubject() {
      base.InitializeFromSubject();
      RefreshGrdChannelResults(true);
      if ((Subject == null) || (Subject.Results == null)) {
        ICogControlValueConverter controlValueConverter = mPropertyProvider.GetControlValueConverter(txtAggregateToleranceStatus);
        txtAggregateToleranceStatus.Text = (string)controlValueConverter.Convert(LocalizeString("RkDataAnalysisEditNoResults"));
      }
      txtAggregateToleranceStatus.BackColor = Color.White;
      txtNumPassValues.BackColor = SystemColors.ButtonFace;
      txtNumWarnValues.BackColor = SystemColors.ButtonFace;
      txtNumRejectValues.BackColor = SystemColors.ButtonFace;
      txtNumInvalidValues.BackColor = SystemColors.ButtonFace;
    }

    /// <summary>
    /// Whether the checkbox can be used depends on SubjectInUse, so it is recomputed on each
    /// change.
    /// </summary>
    protected override void SubjectInUseChanged() {
      base.SubjectInUseChanged();
      UpdateChkShowBufferedStatisticsEnablement();
    }

    /// <summary>
    /// Same enablement rule as SubjectInUseChanged, driven this time by EnableDelegateQueuing.
    /// </summary>
    protected override void EnableDelegateQueuingChanged() {
      base.EnableDelegateQueuingChanged();
      UpdateChkShowBufferedStatisticsEnablement();
    }

    /// <summary>
    /// Column tips become empty strings when tips are off (see RefreshTip). Every existing row is
    /// then walked, because the value and status cells carry their own per-cell tips.
    /// </summary>
    protected override void ShowToolTipsChanged() {
      base.ShowToolTipsChanged();
      RefreshTip(colN, "RkDataAnalysisEdit1039");
      RefreshTip(colName, "RkDataAnalysisEdit1040");
      RefreshTip(colValue, "RkDataAnalysisEdit1041");
      RefreshTip(colStatus, "RkDataAnalysisEdit1085");
      RefreshTip(colSamples, "RkDataAnalysisEdit1092");
      RefreshTip(colMean, "RkDataAnalysisEdit1093");
      RefreshTip(colStdDev, "RkDataAnalysisEdit1094");
      RefreshTip(colMin, "RkDataAnalysisEdit1095");
      RefreshTip(colMax, "RkDataAnalysisEdit1096");
      RefreshTip(colBufferedSamples, "RkDataAnalysisEdit1097");
      RefreshTip(colBufferedMean, "RkDataAnalysisEdit1098");
      RefreshTip(colBufferedStdDev, "RkDataAnalysisEdit1099");
      RefreshTip(colBufferedMin, "RkDataAnalysisEdit1100");
      RefreshTip(colBufferedMax, "RkDataAnalysisEdit1101");
      foreach (DataGridViewRow rowResult in grdChannelResults.Rows)
        RefreshCellsTips(rowResult);
      grdChannelResults.ShowCellToolTips = ShowToolTips;
    }

    /// <summary>
    /// Disposes the designer container before the base control is disposed.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #endregion

    #region Constructors, Disposers, etc...
    /// <summary>
    /// Default: subject not in use and no delegate queuing.
    /// </summary>
    public CogDataAnalysisResultsEdit()
      : this(false, false) {
    }

    /// <summary>
    /// The base always receives false for subjectInUse, and the requested value is set only after
    /// the controls, grid columns and strings exist, so UpdateChkShowBufferedStatisticsEnablement,
    /// if called by the setting, finds the checkbox built.
    /// </summary>
    public CogDataAnalysisResultsEdit(bool subjectInUse, bool enableDelegateQueuing)
      : base(false, enableDelegateQueuing) {
      InitializeComponent();
      InitializeTxtAggregateToleranceStatus();
      InitializeGrdChannelResults();
      LocalizeStrings();
      SubjectInUse = subjectInUse;
    }
    #endregion

    #region Public static properties

    #endregion

    #region Public properties

    /// <summary>
    /// Typed view over the base subject; the getter casts whatever GetSubject returns to
    /// CogDataAnalysisTool.
    /// </summary>
    public CogDataAnalysisTool Subject {
      get {
        return (CogDataAnalysisTool)GetSubject();
      }
      set {
        SetSubject(value);
      }
    }

    #endregion

    #region Implementation

    #region Private Fields
    /// <summary>
    /// Bit tested against CogChangedEventArgs.StateFlags in SubjectValuesChanged.
    /// </summary>
    private const long RESULTS_STATE_FLAG = 64L;

    /// <summary>
    /// Colors shared by the grid status cells and the aggregate status converter; NORESULTS_COLOR
    /// is also the fallback for any text that is not recognized.
    /// </summary>
    private static readonly Color PASS_COLOR = Color.Green;
    private static readonly Color WARN_COLOR = Color.DarkOrange;
    private static readonly Color REJECT_COLOR = Color.Red;
    private static readonly Color INVALID_COLOR = Color.Magenta;
    private static readonly Color NORESULTS_COLOR = Color.DimGray;

    /// <summary>
    /// Holds the five buffered columns, added in InitializeGrdChannelResults, so their visibility
    /// can be set in one loop.
    /// </summary>
    private List<DataGridViewColumn> mBufferedColumns = new List<DataGridViewColumn>();
    #endregion

    #region Private Methods

    /// <summary>
    /// Parameterless form so it can be wrapped in a MethodInvoker and queued; it keeps the current
    /// selection.
    /// </summary>
    private void RefreshGrdChannelResults() {
      RefreshGrdChannelResults(false);
    }

    /// <summary>
    /// Updates rows in place, adds missing ones and trims extras. Example: 5 rows and 3 results
    /// updates rows 0 to 2 and removes rows 4 then 3; 2 rows and 4 results updates rows 0 and 1 and
    /// adds rows 2 and 3. With null results the count is 0 and every row is removed.
    /// </summary>
    private void RefreshGrdChannelResults(bool clearSelection) {
      AssertSafe();
      CogDataAnalysisResults results = Results;
      int resultsCount = (results != null) ? results.Count : 0;

      for (int resultIndex = 0; resultIndex < grdChannelResults.Rows.Count && resultIndex < resultsCount; resultIndex++) {
        grdChannelResults.Rows[resultIndex].SetValues(GetCellValues(results[resultIndex]));
      }

      for (int resultIndex = grdChannelResults.Rows.Count; resultIndex < resultsCount; resultIndex++) {
        grdChannelResults.Rows.Add(GetCellValues(results[resultIndex]));
      }

      while (grdChannelResults.Rows.Count > resultsCount) {
        grdChannelResults.Rows.RemoveAt(grdChannelResults.Rows.Count - 1);
      }

      // Colors and tips are set again for every row, reused or new, because the status and value
      // text may have changed.
      foreach (DataGridViewRow row in grdChannelResults.Rows) {
        SetStatusCellTextColor(row);
        RefreshCellsTips(row);
      }

      if (clearSelection) {
        grdChannelResults.ClearSelection();
      }
    }


    /// <summary>
    /// The status column index is looked up on each call; if colStatus is not in the grid, the
    /// index is -1 and nothing is colored.
    /// </summary>
    private void SetStatusCellTextColor(DataGridViewRow row) {
      int statusColumnIndex = grdChannelResults.Columns.IndexOf(colStatus);
      if (statusColumnIndex == -1) return;
      DataGridViewCell statusCell = row.Cells[statusColumnIndex];
      statusCell.Style.ForeColor = GetStatusColor((string)statusCell.Value);
    }

    /// <summary>
    /// WarnHigh and WarnLow share one color, as do RejectHigh and RejectLow. Any other text,
    /// including an empty or unknown status, gets NORESULTS_COLOR.
    /// </summary>
    private Color GetStatusColor(string statusString) {
      if (statusString == LocalizeString("RkDataAnalysisEditPass")) return PASS_COLOR;
      if ((statusString == LocalizeString("RkDataAnalysisEditWarnHigh"))
          || (statusString == LocalizeString("RkDataAnalysisEditWarnLow")))
        return WARN_COLOR;
      if ((statusString == LocalizeString("RkDataAnalysisEditRejectHigh"))
          || (statusString == LocalizeString("RkDataAnalysisEditRejectLow")))
        return REJECT_COLOR;
      if (statusString == LocalizeString("RkDataAnalysisEditInvalidValue"))
        return INVALID_COLOR;
      return NORESULTS_COLOR;
    }

    /// <summary>
    /// Value order must match the column order built in InitializeGrdChannelResults: 0 is colN, 3
    /// is colStatus, 9 to 13 are the buffered columns. Statistics stay blank when the sample count
    /// is 0, and "g6" keeps six significant digits, so 3.14159265 becomes "3.14159".
    /// </summary>
    private object[] GetCellValues(CogDataAnalysisResult result) {
      object[] cellValues = new object[(BufferedStatisticsVisible) ? 14 : 9];
      int resultIndex = Results.IndexOf(result);
      cellValues[0] = resultIndex;
      cellValues[1] = Results.GetKey(resultIndex);
      cellValues[2] = GetFormattedCurrentValue(result);
      cellValues[3] = GetStatusAsLocalizedString(result.ToleranceStatus);
      int numSamples = GetNumSamples(result);
      cellValues[4] = numSamples;
      cellValues[5] = (numSamples > 0) ? GetMean(result).ToString("g6") : "";
      cellValues[6] = (numSamples > 0) ? GetStdDev(result).ToString("g6") : "";
      cellValues[7] = (numSamples > 0) ? GetMin(result).ToString("g6") : "";
      cellValues[8] = (numSamples > 0) ? GetMax(result).ToString("g6") : "";
      // Reached only when the checkbox is checked; otherwise SetValues leaves the buffered cells
      // with whatever they held before.
      if (cellValues.Length > 9) {
        numSamples = GetBufferedNumSamples(result);
        cellValues[9] = numSamples;
        cellValues[10] = (numSamples > 0) ? GetBufferedMean(result).ToString("g6") : "";
        cellValues[11] = (numSamples > 0) ? GetBufferedStdDev(result).ToString("g6") : "";
        cellValues[12] = (numSamples > 0) ? GetBufferedMin(result).ToString("g6") : "";
        cellValues[13] = (numSamples > 0) ? GetBufferedMax(result).ToString("g6") : "";
      }
      return cellValues;
    }

    /// <summary>
    /// Builds the key from the enum name, so a status named WarnHigh gives
    /// "RkDataAnalysisEditWarnHigh", one of the keys GetStatusColor and GetStatusTip compare
    /// against.
    /// </summary>
    private object GetStatusAsLocalizedString(CogDataAnalysisToleranceStatusConstants status) {
      return LocalizeString(String.Format("RkDataAnalysisEdit{0}", status));
    }

    /// <summary>
    /// Finds the statistics by the result's key in Subject.RunParams. A missing key or any other
    /// exception gives null, and each getter below then returns its fallback.
    /// </summary>
    private CogStatistics GetStatistics(CogDataAnalysisResult result) {
      int resultIndex = (Results != null) ? Results.IndexOf(result) : -1;
      try {
        return (resultIndex != -1) ? Subject.RunParams[Results.GetKey(resultIndex)] : null;
      } catch {
        // The statistics are looked up by the key of the result; when the run params
        // hold no statistics for that key, no statistics are shown.
        return null;
      }
    }

    /// <summary>
    /// Returns 0 when there are no statistics, which makes GetCellValues leave the running columns
    /// blank.
    /// </summary>
    private int GetNumSamples(CogDataAnalysisResult result) {
      CogStatistics stats = GetStatistics(result);
      if (stats == null) {
        return 0;
      }
      return stats.RunningNumSamples;
    }

    /// <summary>
    /// Falls back to 0; GetCellValues shows it only when the sample count is above 0.
    /// </summary>
    private double GetMean(CogDataAnalysisResult result) {
      CogStatistics stats = GetStatistics(result);
      if (stats == null) {
        return 0;
      }
      return stats.RunningMean;
    }

    /// <summary>
    /// Falls back to 0, like the mean.
    /// </summary>
    private double GetStdDev(CogDataAnalysisResult result) {
      CogStatistics stats = GetStatistics(result);
      if (stats == null) {
        return 0;
      }
      return stats.RunningStandardDeviation;
    }

    /// <summary>
    /// Falls back to double.MaxValue. Since the sample count is 0 whenever statistics are null,
    /// GetCellValues never formats this fallback.
    /// </summary>
    private double GetMin(CogDataAnalysisResult result) {
      CogStatistics stats = GetStatistics(result);
      if (stats == null) {
        return double.MaxValue;
      }
      return stats.RunningMinValue;
    }

    /// <summary>
    /// Falls back to double.MinValue, which is never shown for the same reason as GetMin.
    /// </summary>
    private double GetMax(CogDataAnalysisResult result) {
      CogStatistics stats = GetStatistics(result);
      if (stats == null) {
        return double.MinValue;
      }
      return stats.RunningMaxValue;
    }

    /// <summary>
    /// All buffered queries pass the same arguments (0, -1) to CogStatistics.
    /// </summary>
    private int GetBufferedNumSamples(CogDataAnalysisResult result) {
      CogStatistics stats = GetStatistics(result);
      if (stats == null) {
        return 0;
      }
      return stats.GetBufferedNumSamples(0, -1);
    }

    /// <summary>
    /// Falls back to 0; shown only when GetBufferedNumSamples is above 0.
    /// </summary>
    private double GetBufferedMean(CogDataAnalysisResult result) {
      CogStatistics stats = GetStatistics(result);
      if (stats == null) {
        return 0;
      }
      return stats.GetBufferedMean(0, -1);
    }

    /// <summary>
    /// Falls back to 0 under the same rule as the buffered mean.
    /// </summary>
    private double GetBufferedStdDev(CogDataAnalysisResult result) {
      CogStatistics stats = GetStatistics(result);
      if (stats == null) {
        return 0;
      }
      return stats.GetBufferedStandardDeviation(0, -1);
    }

    /// <summary>
    /// Unlike GetMin, this falls back to 0; it is still shown only when there are buffered samples.
    /// </summary>
    private double GetBufferedMin(CogDataAnalysisResult result) {
      CogStatistics stats = GetStatistics(result);
      if (stats == null) {
        return 0;
      }
      return stats.GetBufferedMinValue(0, -1);
    }

    /// <summary>
    /// Falls back to 0, mirroring GetBufferedMin.
    /// </summary>
    private double GetBufferedMax(CogDataAnalysisResult result) {
      CogStatistics stats = GetStatistics(result);
      if (stats == null) {
        return 0;
      }
      return stats.GetBufferedMaxValue(0, -1);
    }

    /// <summary>
    /// An invalid current value still shows its number, with " *" added: 12.5 becomes "12.5 *".
    /// IsStaleValue looks for that star to pick the tooltip, and lblStaleValues explains the mark
    /// to the user.
    /// </summary>
    private string GetFormattedCurrentValue(CogDataAnalysisResult result) {
      if (result.CurrentValueIsInvalid) {
        return string.Format("{0} *", result.CurrentValue.ToString("g6"));
      }
      return result.CurrentValue.ToString("g6");
    }

    /// <summary>
    /// The converter is registered before the first text is set, so the status box is gray with the
    /// no-results text from the start.
    /// </summary>
    private void InitializeTxtAggregateToleranceStatus() {
      ICogControlValueConverter converter = new CogToleranceStatusTextConverter(txtAggregateToleranceStatus);
      mPropertyProvider.SetControlValueConverter(txtAggregateToleranceStatus, converter);
      txtAggregateToleranceStatus.Text = (string)converter.Convert(LocalizeString("RkDataAnalysisEditNoResults"));
    }

    /// <summary>
    /// Column order here fixes the indexes used by GetCellValues. The buffered columns are grouped
    /// and then hidden or shown according to the checkbox state.
    /// </summary>
    private void InitializeGrdChannelResults() {
      CogResultsGridFacade grdFacade = new CogResultsGridFacade(grdChannelResults, true /* useToolTips */);
      colN = grdFacade.AddIDColumn(LocalizeString("Rk3003"));
      colName = grdFacade.AddColumn(LocalizeString("RkDataAnalysisEditName"), typeof(string));
      colValue = grdFacade.AddColumn(LocalizeString("RkDataAnalysisEditValue"));
      colStatus = grdFacade.AddColumn(LocalizeString("RkDataAnalysisEditStatus"), typeof(string));
      colSamples = grdFacade.AddColumn(LocalizeString("RkDataAnalysisEditSamples"), typeof(int));
      colMean = grdFacade.AddColumn(LocalizeString("RkDataAnalysisEditMean"));
      colStdDev = grdFacade.AddColumn(LocalizeString("RkDataAnalysisEditStdDev"));
      colMin = grdFacade.AddColumn(LocalizeString("RkDataAnalysisEditMin"));
      colMax = grdFacade.AddColumn(LocalizeString("RkDataAnalysisEditMax"));
      colBufferedSamples = grdFacade.AddColumn(LocalizeString("RkDataAnalysisEditBufferedSamples"), typeof(int));
      colBufferedMean = grdFacade.AddColumn(LocalizeString("RkDataAnalysisEditBufferedMean"));
      colBufferedStdDev = grdFacade.AddColumn(LocalizeString("RkDataAnalysisEditBufferedStdDev"));
      colBufferedMin = grdFacade.AddColumn(LocalizeString("RkDataAnalysisEditBufferedMin"));
      colBufferedMax = grdFacade.AddColumn(LocalizeString("RkDataAnalysisEditBufferedMax"));
      mBufferedColumns.AddRange(new DataGridViewColumn[]
        { colBufferedSamples, colBufferedMean, colBufferedStdDev, colBufferedMin, colBufferedMax });
      RefreshBufferedStatisticsColumnsVisiblity();
    }

    /// <summary>
    /// Value and status cells get tips that depend on their content. Every other cell copies its
    /// column tip, which RefreshTip empties when tips are off.
    /// </summary>
    private void RefreshCellsTips(DataGridViewRow row) {
      foreach (DataGridViewColumn column in grdChannelResults.Columns) {
        DataGridViewCell cell = row.Cells[column.Index];

        // The value cell always holds the string from GetFormattedCurrentValue, and the status
        // cell holds the localized status string.
        if (ShowToolTips && (column == colValue || column == colStatus))
        {
            if(column == colValue)
                cell.ToolTipText = IsStaleValue(cell.Value.ToString()) ? LocalizeString("RkDataAnalysisEdit1083") : LocalizeString("RkDataAnalysisEdit1041");
            else 
                cell.ToolTipText = LocalizeString(GetStatusTip(cell.Value.ToString()));
        }
        else 
          cell.ToolTipText = column.ToolTipText;
      }
    }

    /// <summary>
    /// Any star in the text counts as stale; it relies on only GetFormattedCurrentValue adding one.
    /// </summary>
    private bool IsStaleValue(string value) {
        return value.Contains("*");
    }

    /// <summary>
    /// Returns a resource key, not text; the caller localizes it. Unknown status text gets
    /// "RkDataAnalysisEdit1085", the same key RefreshTip uses for colStatus.
    /// </summary>
    private string GetStatusTip(string statusString) {
        if (statusString == LocalizeString("RkDataAnalysisEditPass")) return "RkDataAnalysisEdit1086";
        if (statusString == LocalizeString("RkDataAnalysisEditWarnHigh")) return "RkDataAnalysisEdit1089";
        if (statusString == LocalizeString("RkDataAnalysisEditWarnLow")) return "RkDataAnalysisEdit1090";
        if (statusString == LocalizeString("RkDataAnalysisEditRejectHigh")) return "RkDataAnalysisEdit1087";
        if (statusString == LocalizeString("RkDataAnalysisEditRejectLow")) return "RkDataAnalysisEdit1088";
        if (statusString == LocalizeString("RkDataAnalysisEditInvalidValue")) return "RkDataAnalysisEdit1091";
        return "RkDataAnalysisEdit1085";
    }

    /// <summary>
    /// One-way converter for the aggregate status box: it colors the box and passes the text
    /// through unchanged.
    /// </summary>
    private class CogToleranceStatusTextConverter : ICogControlValueConverter {
      private readonly TextBox txtToleranceStatus;

      public CogToleranceStatusTextConverter(TextBox textBox) {
        txtToleranceStatus = textBox;
      }

      object ICogControlValueConverter.Convert(object rawValue) {
        string toleranceStatus = rawValue.ToString();
        // Colors are changed only on the control's own thread; from any other thread the text is
        // still returned but the colors stay as they were.
        if (!txtToleranceStatus.InvokeRequired) {
          // Matches the aggregate keys Warn and Reject, not the High and Low keys used in the
          // grid. Text matching none of them keeps the previous ForeColor.
          if (toleranceStatus == LocalizeString("RkDataAnalysisEditPass")) {
            txtToleranceStatus.ForeColor = PASS_COLOR;
          } else if (toleranceStatus == LocalizeString("RkDataAnalysisEditWarn")) {
            txtToleranceStatus.ForeColor = WARN_COLOR;
          } else if (toleranceStatus == LocalizeString("RkDataAnalysisEditReject")) {
            txtToleranceStatus.ForeColor = REJECT_COLOR;
          } else if (toleranceStatus == LocalizeString("RkDataAnalysisEditNoResults")) {
            txtToleranceStatus.ForeColor = NORESULTS_COLOR;
          }
          txtToleranceStatus.BackColor = Color.White;
        }
        return toleranceStatus;
      }

      object ICogControlValueConverter.ConvertBack(object cookedValue) {
        throw new Exception("The method or operation is not implemented.");
      }
    }

    /// <summary>
    /// Static so that the nested converter class can call it too.
    /// </summary>
    private static string LocalizeString(string key) {
      return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
    }

    /// <summary>
    /// Replaces the designer texts with localized strings and sets tooltips on the aggregate
    /// labels, text boxes and checkbox.
    /// </summary>
    private void LocalizeStrings() {
      grpAggregateTolerances.Text = LocalizeString("RkDataAnalysisEdit1013");
      lblAggregateToleranceStatus.Text = LocalizeString("RkDataAnalysisEdit1018");
      lblNumPassValues.Text = LocalizeString("RkDataAnalysisEdit1017");
      lblNumWarnValues.Text = LocalizeString("RkDataAnalysisEdit1016");
      lblNumRejectValues.Text = LocalizeString("RkDataAnalysisEdit1014");
      lblNumInvalidValues.Text = LocalizeString("RkDataAnalysisEdit1015");
      lblStaleValues.Text = LocalizeString("RkDataAnalysisEdit1106");
      grpChannels.Text = LocalizeString("RkDataAnalysisEdit1003");
      chkShowBufferedStatistics.Text = LocalizeString("RkDataAnalysisEdit1012");

      SetTip(lblAggregateToleranceStatus, "RkDataAnalysisEdit1079");
      SetTip(txtAggregateToleranceStatus, "RkDataAnalysisEdit1079");
      SetTip(lblNumPassValues, "RkDataAnalysisEdit1078");
      SetTip(txtNumPassValues, "RkDataAnalysisEdit1078");
      SetTip(lblNumWarnValues, "RkDataAnalysisEdit1077");
      SetTip(txtNumWarnValues, "RkDataAnalysisEdit1077");
      SetTip(lblNumRejectValues, "RkDataAnalysisEdit1075");
      SetTip(txtNumRejectValues, "RkDataAnalysisEdit1075");
      SetTip(lblNumInvalidValues, "RkDataAnalysisEdit1076");
      SetTip(txtNumInvalidValues, "RkDataAnalysisEdit1076");
      SetTip(chkShowBufferedStatistics, "RkDataAnalysisEdit1069");
    }

    /// <summary>
    /// Looks up the key and gives the localized text to mToolTips.
    /// </summary>
    private void SetTip(Control ctrl, string key) {
      mToolTips.SetToolTip(ctrl, LocalizeString(key));
    }

    /// <summary>
    /// The null check covers columns that have not been created yet; when tips are off the text is
    /// cleared rather than kept.
    /// </summary>
    private void RefreshTip(DataGridViewColumn col, string key) {
      if (col != null) {
        col.ToolTipText = ShowToolTips ? LocalizeString(key) : string.Empty;
      }
    }

    /// <summary>
    /// Enabled when the subject is idle or when queued delegates are allowed, the same cases in
    /// which RefreshBufferedStatisticsColumnsVisiblity can refresh the grid.
    /// </summary>
    private void UpdateChkShowBufferedStatisticsEnablement() {
      chkShowBufferedStatistics.Enabled = !SubjectInUse || EnableDelegateQueuing;
    }

    private bool BufferedStatisticsVisible { get { return chkShowBufferedStatistics.Checked; } }

    /// <summary>
    /// Hiding only changes visibility. Showing also refills the rows: at once when the subject is
    /// idle, through LoopSafeDelegateQueue when it is in use with queuing, and not at all when it
    /// is in use without queuing.
    /// </summary>
    private void RefreshBufferedStatisticsColumnsVisiblity() {
      bool visible = BufferedStatisticsVisible;
      foreach (DataGridViewColumn column in mBufferedColumns) {
        column.Visible = visible;
      }
      if (visible) {
        if (!SubjectInUse) {
          RefreshGrdChannelResults();
        } else {
          if (EnableDelegateQueuing) {
            mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new MethodInvoker(RefreshGrdChannelResults));
          }
        }
      }
    }

    /// <summary>
    /// Null when there is no subject, which callers treat as zero results.
    /// </summary>
    private CogDataAnalysisResults Results {
      get {
        if (Subject == null) {
          return null;
        }
        return Subject.Results;
      }
    }
    #endregion

    #region UI Designer

    /// <summary>
    /// Controls and grid columns; the columns are assigned in InitializeGrdChannelResults, not in
    /// InitializeComponent.
    /// </summary>
    private IContainer components;
    private Label lblAggregateToleranceStatus;
    private Label lblNumPassValues;
    private Label lblNumWarnValues;
    private Label lblNumInvalidValues;
    private Label lblNumRejectValues;
    private TextBox txtAggregateToleranceStatus;
    private TextBox txtNumPassValues;
    private TextBox txtNumWarnValues;
    private TextBox txtNumInvalidValues;
    private TextBox txtNumRejectValues;
    private GroupBox grpAggregateTolerances;
    private Label lblStaleValues;
    private CheckBox chkShowBufferedStatistics;
    private GroupBox grpChannels;
    private DataGridView grdChannelResults;
    private DataGridViewColumn colN;
    private DataGridViewColumn colName;
    private DataGridViewColumn colValue;
    private DataGridViewColumn colStatus;
    private DataGridViewColumn colSamples;
    private DataGridViewColumn colMean;
    private DataGridViewColumn colStdDev;
    private DataGridViewColumn colMin;
    private DataGridViewColumn colMax;
    private DataGridViewColumn colBufferedSamples;
    private DataGridViewColumn colBufferedMean;
    private DataGridViewColumn colBufferedStdDev;
    private DataGridViewColumn colBufferedMin;
    private DataGridViewColumn colBufferedMax;

    /// <summary>
    /// Lays out the two group boxes, links the aggregate text boxes to their result paths through
    /// mPropertyProvider, and connects the checkbox handler.
    /// </summary>
    private void InitializeComponent() {
      this.grpChannels = new System.Windows.Forms.GroupBox();
      this.lblStaleValues = new System.Windows.Forms.Label();
      this.chkShowBufferedStatistics = new System.Windows.Forms.CheckBox();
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
      this.grpChannels.Controls.Add(this.chkShowBufferedStatistics);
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
      // chkShowBufferedStatistics
      // 
      this.chkShowBufferedStatistics.AutoSize = true;
      this.chkShowBufferedStatistics.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.chkShowBufferedStatistics.Location = new System.Drawing.Point(9, 178);
      this.chkShowBufferedStatistics.Name = "chkShowBufferedStatistics";
      this.chkShowBufferedStatistics.Size = new System.Drawing.Size(687, 17);
      this.chkShowBufferedStatistics.TabIndex = 0;
      this.chkShowBufferedStatistics.Text = "~Show [Buffered] Statistics";
      this.chkShowBufferedStatistics.UseVisualStyleBackColor = true;
      this.chkShowBufferedStatistics.CheckedChanged += new System.EventHandler(this.chkShowBufferedStatistics_CheckedChanged);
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
      // CogDataAnalysisResultsEdit
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.grpAggregateTolerances);
      this.Controls.Add(this.grpChannels);
      this.Name = "CogDataAnalysisResultsEdit";
      this.Size = new System.Drawing.Size(707, 315);
      this.grpChannels.ResumeLayout(false);
      this.grpChannels.PerformLayout();
      this.grpAggregateTolerances.ResumeLayout(false);
      this.grpAggregateTolerances.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdChannelResults)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    #endregion
  }
}
