/*
 * Shows the defects reported by a bead-inspection defect provider in a Telerik grid. It lets the
 * user group, sort and expand them, offers per-defect fixes through a context menu, and highlights
 * or zooms to the selected defect on a display. Initialize creates the provider and fixer,
 * subscribes to the provider's PropertyChanged and triggers the first Update; after that, each
 * change of Defects rebuilds the bound list through UpdateDefectList. Selection changes reach
 * ShowSelectedDefect, which zooms when the zoom toggle is on and asks the provider to show the
 * selected defect's edges. That work is suppressed while the list is rebuilt, and selection
 * changes are cancelled while a sort runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Cognex.Common;
using Cognex.Extensions;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Internal;
using Cognex.InSight.Analysis;
using System.Collections;
using Telerik.WinControls.Data;

namespace Cognex.InSight.Controls.Display.Internal
{
  partial class SolmetorBeadInspectDefectListControl : UserControl
  {
    /// <summary>
    /// Marks that no defect's edges are currently shown; it is compared against
    /// mSelectedDefectIndex and against real defect indices.
    /// </summary>
    private const int InvalidDefectIndex = -1;
    /// <summary>
    /// Each name is given to a column's constructor and is later used to look up that column, group
    /// or sort by it, and compare against the first word of a group descriptor's expression.
    /// </summary>
    private const string IndexColumnName = "DefectIndex";
    private const string ClassColumnName = "DefectType";
    private const string ParameterColumnName = "Parameter";
    private const string ActualValueColumnName = "ActualValue";
    private const string ExpectedValueColumnName = "ExpectedRange";
    private const string FixCommandColumnName = "FixCommand";

    /// <summary>
    /// Nonzero while UpdateDefectList rebuilds the list and restores the selection;
    /// ShowSelectedDefect does nothing then, so the selection changes those steps cause don't
    /// trigger zooms or edge updates.
    /// </summary>
    private readonly ScopedCounter mUpdateDefectListCounter = new ScopedCounter();
    private readonly RadContextMenu mContextMenu;
    private readonly SolmetorAction mExpandAllAction;
    private readonly SolmetorAction mCollapseAllAction;
    private readonly SolmetorActionToggle mGroupByNilAction;
    private readonly SolmetorActionToggle mGroupByIdAction;
    private readonly SolmetorActionToggle mGroupByClassificationAction;
    private readonly SolmetorActionToggle mZoomToSelectedDefectAction;
    /// <summary>
    /// Data source of the grid; UpdateDefectList updates this same list in place from the
    /// provider's defects, so the grid keeps its binding.
    /// </summary>
    private readonly BindingList<SolmetorBeadInspectDefectViewModel> mDefectList;

    /// <summary>
    /// True between SortChanging and SortChanged; while it is set, every selection change is
    /// cancelled so a sort cannot move the selection.
    /// </summary>
    private bool mSortingInProgress;
    /// <summary>
    /// Display state captured before the first zoom; null means there is nothing to restore.
    /// RestoreZoom always resets it to null.
    /// </summary>
    private DisplayStateRestorer mDisplayStateRestorer;
    private SolmetorInSightDisplay mDisplay;
    private SolmetorBeadInspectDefectProvider mDefectProvider;
    private SolmetorBeadInspectDefectFixer mDefectFixer;
    /// <summary>
    /// Index of the defect whose edges were last sent to the provider, or InvalidDefectIndex; it
    /// lets ShowSelectedDefectEdges skip repeated calls for the same defect.
    /// </summary>
    private int mSelectedDefectIndex = InvalidDefectIndex;
    private ISolmetorBeadInspectExpressionEditor mExpressionEditor;

    public SolmetorBeadInspectDefectListControl()
    {
      // Must run first: the designer creates gridView and the command bar buttons used below, and
      // the grid settings made afterwards override the designer's ReadOnly and AllowEditRow
      // values.
      this.InitializeComponent();

      mDefectList = new BindingList<SolmetorBeadInspectDefectViewModel>();
      mContextMenu = new RadContextMenu();

      InitializeGridView();
      // Columns are created before the data source is set, because InitializeGridView turns
      // automatic column generation off.
      CreateGridViewColumns();

      gridView.DataSource = mDefectList;

      // Each action wraps a callback and is bound to its command bar button below; the toggles
      // also take a callback for when they are cleared.
      mExpandAllAction = new SolmetorAction(delegate() { ExpandOrCollapseAll(true); });
      mCollapseAllAction = new SolmetorAction(delegate() { ExpandOrCollapseAll(false); });
      mGroupByNilAction = new SolmetorActionToggle(delegate() { SetGrouping(null); }, OnGroupingCleared);
      mGroupByIdAction = new SolmetorActionToggle(delegate() { SetGrouping(IndexColumnName); }, OnGroupingCleared);
      mGroupByClassificationAction = new SolmetorActionToggle(delegate() { SetGrouping(ClassColumnName); }, OnGroupingCleared);
      mZoomToSelectedDefectAction = new SolmetorActionToggle(OnZoomToSelectedDefectSet, OnZoomToSelectedDefectCleared);

      mExpandAllAction.Bind(new UIAction(commandBarButtonExpandAll));
      mCollapseAllAction.Bind(new UIAction(commandBarButtonCollapseAll));
      mGroupByNilAction.Bind(new UIAction(commandBarToggleButtonGroupByNone));
      mGroupByIdAction.Bind(new UIAction(commandBarToggleButtonGroupByDefectIndex));
      mGroupByClassificationAction.Bind(new UIAction(commandBarToggleButtonGroupByDefectType));
      mZoomToSelectedDefectAction.Bind(new UIAction(commandBarToggleButtonZoomToDefect));

      // Icons are loaded only at run time, not in the designer.
      if (!this.DesignMode)
      {
        commandBarButtonExpandAll.Image = Cognex.Explorer.IconResources.ezbv_expand_16;
        commandBarButtonCollapseAll.Image = Cognex.Explorer.IconResources.ezbv_cntrct_16;
        commandBarToggleButtonGroupByNone.Image = Cognex.Explorer.IconResources.visiontools_beadInspect_Nogrp16;
        commandBarToggleButtonGroupByDefectIndex.Image = Cognex.Explorer.IconResources.visiontools_beadInspect_Grpbydfctindx16;
        commandBarToggleButtonGroupByDefectType.Image = Cognex.Explorer.IconResources.visiontools_beadInspect_Grpbydfcttype16;
        commandBarToggleButtonZoomToDefect.Image = Cognex.Explorer.IconResources.visiontools_beadInspect_Zmtosel16;
      }

      // Sets the toggle states for the still-empty grouping; SetGrouping below calls this again
      // once grouping by defect index is in place.
      UpdateCommandBars();

      // Default view: grouped by defect index in ascending order, rows sorted by defect type, and
      // group headers formatted by GetGroupSummary.
      SetGrouping(IndexColumnName);
      SetSorting(ClassColumnName);
      gridView.SetGroupHeaderFormat(GetGroupSummary);
    }

    /// <summary>
    /// Releases the provider and fixer and unhooks the grid handlers that InitializeGridView added.
    /// Dispose calls it only after the zoom is restored and the edges are cleared, because those
    /// steps still use mDisplay and mDefectProvider.
    /// </summary>
    private void DoDispose()
    {
      mDisplay = null;
      mExpressionEditor = null;

      if (mDefectProvider != null)
      {
        mDefectProvider.PropertyChanged -= DefectProvider_PropertyChanged;
        mDefectProvider.Dispose();
        mDefectProvider = null;
      }

      if (mDefectFixer != null)
      {
        mDefectFixer.Dispose();
        mDefectFixer = null;
      }

      gridView.SelectionChanged -= GridView1_SelectionChanged;
      gridView.SelectionChanging -= gridView1_SelectionChanging;
      gridView.ToolTipTextNeeded -= gridView1_ToolTipTextNeeded;
      gridView.CommandCellClick -= gridView1_CommandCellClick;
      gridView.SortChanging -= gridView1_SortChanging;
      gridView.SortChanged -= gridView1_SortChanged;
      gridView.CellFormatting -= gridView1_CellFormatting;
      mContextMenu.Dispose();
    }

    private void InitializeGridView()
    {
      gridView.SetPropertiesToList(false);
      gridView.UseSmallStyleGridView();

      // Keeps the selected row highlighted when the grid loses focus, and stops the grid from
      // selecting rows by itself on focus or when rows are added, so the selection changes only
      // through the user or RestoreSelection.
      gridView.HideSelection = false;
      gridView.SelectFirstRowOnFocus = false;
      gridView.MasterTemplate.SelectLastAddedRow = false;

      gridView.CellToolTipMode = GridView.GridViewCellToolTipMode.AllToolTipsFromGridView;

      gridView.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;

      gridView.AutoGenerateColumns = false;
      gridView.ShowColumnHeaders = true;
      gridView.AllowAutoSizeColumns = true;

      // Grouped columns are hidden and the group panel is off, so grouping changes only through
      // the command bar toggles.
      gridView.ShowGroupedColumns = false;
      gridView.ShowGroupPanel = false;
      gridView.AutoExpandGroups = true;

      gridView.AllowMultiColumnSorting = false;
      gridView.EnableCustomSorting = false;
      gridView.EnableSorting = true;

      // Editing stays on for the Fix command column, which is the only column not marked
      // read-only; adding, deleting and reordering rows are all off.
      gridView.ReadOnly = false;
      gridView.AllowAddNewRow = false;
      gridView.AllowDeleteRow = false;
      gridView.AllowEditRow = true;
      gridView.AllowRowReorder = false;

      // Each handler added here is removed again in DoDispose.
      gridView.SelectionChanged += GridView1_SelectionChanged;
      gridView.SelectionChanging += gridView1_SelectionChanging;
      gridView.ToolTipTextNeeded += gridView1_ToolTipTextNeeded;
      gridView.CommandCellClick += gridView1_CommandCellClick;
      gridView.SortChanging += gridView1_SortChanging;
      gridView.SortChanged += gridView1_SortChanged;
      gridView.CellFormatting += gridView1_CellFormatting;
    }

    private void CreateGridViewColumns()
    {
      gridView.Columns.Clear();

      GridViewTextBoxColumn indexColumn = new GridViewTextBoxColumn(IndexColumnName);
      indexColumn.HeaderText = InSightDisplay.BeadInspect_DefectColumn_Index;
      indexColumn.ReadOnly = true;
      indexColumn.Width = 25;
      gridView.Columns.Add(indexColumn);

      GridViewTextBoxColumn classificationColumn = new GridViewTextBoxColumn(ClassColumnName);
      classificationColumn.HeaderText = InSightDisplay.BeadInspect_DefectColumn_Classification;
      classificationColumn.ReadOnly = true;
      classificationColumn.Width = 80;
      gridView.Columns.Add(classificationColumn);

      GridViewTextBoxColumn parameterColumn = new GridViewTextBoxColumn(ParameterColumnName);
      parameterColumn.HeaderText = InSightDisplay.BeadInspect_DefectColumn_Parameter;
      parameterColumn.ReadOnly = true;
      parameterColumn.Width = 145;
      gridView.Columns.Add(parameterColumn);

      GridViewTextBoxColumn actualValueColumn = new GridViewTextBoxColumn(ActualValueColumnName);
      actualValueColumn.HeaderText = InSightDisplay.BeadInspect_DefectColumn_Actual;
      actualValueColumn.ReadOnly = true;
      // Actual values are shown with one decimal place; for example, 12.34 is shown as 12.3.
      actualValueColumn.FormatString = "{0:0.0}";
      actualValueColumn.Width = 50;
      gridView.Columns.Add(actualValueColumn);

      GridViewTextBoxColumn expectedValueColumn = new GridViewTextBoxColumn(ExpectedValueColumnName);
      expectedValueColumn.HeaderText = InSightDisplay.BeadInspect_DefectColumn_Expected;
      expectedValueColumn.ReadOnly = true;
      expectedValueColumn.TextAlignment = ContentAlignment.MiddleRight;
      expectedValueColumn.Width = 75;
      gridView.Columns.Add(expectedValueColumn);

      // The fix column shows the same localized button text in every row. CellFormatting enables
      // the button per row, clicking it opens the fix menu, and the column cannot be sorted.
      GridViewCommandColumn commandColumn = new GridViewCommandColumn(FixCommandColumnName);
      commandColumn.HeaderText = string.Empty;
      commandColumn.ReadOnly = false;
      commandColumn.UseDefaultText = true;
      commandColumn.DefaultText = InSightDisplay.BeadInspect_DefectColumn_Fix;
      commandColumn.Width = 30;
      commandColumn.AllowSort = false;
      gridView.Columns.Add(commandColumn);
    }

    /// <summary>
    /// Can be called more than once: the previous provider is unhooked and disposed, and the
    /// previous fixer is disposed, before new ones are made for the given cell location. Update is
    /// called last, after the handler is attached, so the first set of defects reaches
    /// UpdateDefectList.
    /// </summary>
    internal void Initialize(SolmetorInSight inSight, SolmetorInSightDisplay display, SolmetorCellLocation location, ISolmetorBeadInspectExpressionEditor expressionEditor)
    {
      if (mDefectProvider != null)
      {
        mDefectProvider.PropertyChanged -= DefectProvider_PropertyChanged;
        mDefectProvider.Dispose();
      }

      if (mDefectFixer != null)
      {
        mDefectFixer.Dispose();
      }

      mDisplay = display;
      mExpressionEditor = expressionEditor;

      mDefectFixer = new SolmetorBeadInspectDefectFixer(inSight, location);
      mDefectProvider = new SolmetorBeadInspectDefectProvider(inSight, location);
      mDefectProvider.PropertyChanged += new PropertyChangedEventHandler(DefectProvider_PropertyChanged);
      mDefectProvider.Update();
    }

    /// <summary>
    /// Passed to the provider each time defect edges are shown or cleared.
    /// </summary>
    internal IProcessPropertySheetUpdates PropertySheetUpdateProcessor { get; set; }

    /// <summary>
    /// Reads and writes the zoom toggle's Activated state, which ShowSelectedDefect checks before
    /// zooming.
    /// </summary>
    public bool ZoomToDefectOnClick
    {
      get
      {
        return mZoomToSelectedDefectAction.Activated;
      }
      set
      {
        mZoomToSelectedDefectAction.Activated = value;
      }
    }

    /// <summary>
    /// Restores the zoom, hides the selected defect's edges and clears the grid selection. Any
    /// exception is logged rather than thrown, so this can run during handle destruction and
    /// disposal.
    /// </summary>
    public void RestoreZoomAndClearSelectedDefectEdges()
    {
      try
      {
        this.RestoreZoom();
        this.ClearSelectedDefectEdges();
        this.gridView.ClearSelection();
      } catch( Exception exception ) {
        ExceptionHelper.Log(exception);
      }
    }

    /// <summary>
    /// Rebuilds the list with refresh deferred, then reselects the row that best matches the
    /// previous current row. The counter stays raised through both steps, so ShowSelectedDefect
    /// runs only once, at the end, after the counter drops back.
    /// </summary>
    private void UpdateDefectList()
    {
      using (mUpdateDefectListCounter.Increment())
      {
        // Taken before the update; its DataBoundItem is used afterwards to find the matching row.
        GridViewRowInfo priorSelection = gridView.CurrentRow;

        using (gridView.DeferRefresh())
        {
          if (this.mDefectProvider != null)
          {
            SolmetorBeadInspectDefectViewModel.UpdateList(mDefectList, this.mDefectProvider.Defects);
          }
          else
          {
            // Without a provider the list is emptied; FindBestMatchingRow then returns null and
            // RestoreSelection leaves the grid's selection as it is.
            mDefectList.Clear();
          }
        }

        RestoreSelection(priorSelection);
      }

      this.ShowSelectedDefect();
    }

    private void DefectProvider_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // By the PropertyChanged convention, a null or empty name means all properties changed, so
      // it also rebuilds the list; any other property name is ignored.
      switch (e.PropertyName)
      {
      case null:
      case "":
      case "Defects":
        UpdateDefectList();
        break;
      }
    }

    /// <summary>
    /// Returns the first word of a group descriptor's expression, splitting on spaces and commas;
    /// for example, an expression such as "DefectIndex ASC" gives "DefectIndex". A null descriptor
    /// gives an empty string.
    /// </summary>
    private string GetGroupByColumn(GroupDescriptor descriptor)
    {
      string columnName = String.Empty;
      if (descriptor != null)
      {
        string[] columns = descriptor.Expression.Split(new char[] { ' ', ',' });
        columnName = columns[0];
      }

      return columnName;
    }

    /// <summary>
    /// Same as above, but for the grid's first group descriptor; with no grouping it returns an
    /// empty string.
    /// </summary>
    private string GetGroupByColumn()
    {
      GroupDescriptorCollection descriptors = gridView.GroupDescriptors;
      string columnName = String.Empty;
      if (descriptors.Count > 0)
      {
        string[] columns = descriptors[0].Expression.Split(new char[] { ' ', ',' });
        columnName = columns[0];
      }

      return columnName;
    }

    /// <summary>
    /// For each of the three missing-edge classifications, keeps the type text of the last defect
    /// seen with it; other classifications are ignored.
    /// </summary>
    private static string GetMissingEdgeSummary(IEnumerable<SolmetorBeadInspectDefectViewModel> defectModels)
    {
      string gapDefectType = null;
      string localizedGapDefectType = null;
      string scratchDefectType = null;

      foreach (SolmetorBeadInspectDefectViewModel defectModel in defectModels)
      {
        SolmetorBeadInspectDefectClassificationId defectClassId = defectModel.DefectClassification.ClassificationId;
        switch (defectClassId)
        {
        case SolmetorBeadInspectDefectClassificationId.MissingBothEdges:
          gapDefectType = defectModel.DefectType;
          break;
        case SolmetorBeadInspectDefectClassificationId.MissingFirstEdge:
          localizedGapDefectType = defectModel.DefectType;
          break;
        case SolmetorBeadInspectDefectClassificationId.MissingSecondEdge:
          scratchDefectType = defectModel.DefectType;
          break;
        }
      }

      var missingEdgeDefectTypes = new List<string>();
      missingEdgeDefectTypes.AddIff(gapDefectType);
      missingEdgeDefectTypes.AddIff(localizedGapDefectType);
      missingEdgeDefectTypes.AddIff(scratchDefectType);

      // With exactly one entry, that entry is the summary; with more than one, the shared
      // missing-edges text is used; with none, the result is null.
      string summary = null;
      if (missingEdgeDefectTypes.Count == 1)
      {
        summary = missingEdgeDefectTypes[0];
      }
      else if  (missingEdgeDefectTypes.Count > 1)
      {
        summary = InSightDisplay.BeadInspect_Defect_Summary_MissingEdges;
      }

      return summary;
    }

    /// <summary>
    /// Builds one group's summary: the missing-edge summary first, then each remaining defect type
    /// once, joined by commas. For example, other defects typed A, B, A give "A, B" after the
    /// missing-edge part. ToArray makes the lazy group query run only once, although it is read
    /// twice below.
    /// </summary>
    private static string GetDefectSummary(IEnumerable<SolmetorBeadInspectDefectViewModel> defectModels)
    {
      var allDefectModels = defectModels.ToArray();
      var nonMissingEdgeDefectModels = allDefectModels.Where(d => !d.IsMissingEdgeDefect).ToArray();

      var defectSummary = new List<string>();
      defectSummary.AddIff(GetMissingEdgeSummary( allDefectModels ) );
      defectSummary.AddRange(nonMissingEdgeDefectModels.Select(d => d.DefectType).Distinct());

      string defectListString = defectSummary.JoinToString(", ");
      return defectListString;
    }

    /// <summary>
    /// When grouping by defect index, the header puts the group's index value and a summary of its
    /// defect types into the localized group text. For any other grouping it shows only the group
    /// value, or an empty string when there is no value.
    /// </summary>
    private string GetGroupSummary(GroupSummaryEvaluationEventArgs e)
    {
      string groupHeaderText = String.Empty;
      if ((e.Group != null) && (GetGroupByColumn(e.Group.GroupDescriptor) == IndexColumnName))
      {
        IEnumerable<SolmetorBeadInspectDefectViewModel> groupChildModels = e.Group.Select(rowInfo => rowInfo.DataBoundItem).OfType<SolmetorBeadInspectDefectViewModel>();
        groupHeaderText = string.Format(InSightDisplay.BeadInspect_DefectGroupText, e.Value, GetDefectSummary( groupChildModels ) );
      }
      else if( e.Value != null )
      {
        groupHeaderText = e.Value.ToString();
      }

      return groupHeaderText;
    }

    /// <summary>
    /// Derives every toggle state from the grid's first group descriptor, so the buttons match the
    /// actual grouping. Expand and collapse are enabled only while some grouping exists, since they
    /// act on groups.
    /// </summary>
    private void UpdateCommandBars()
    {
      GroupDescriptorCollection descriptors = gridView.GroupDescriptors;

      string groupByColumn = string.Empty;

      if (descriptors.Count > 0)
      {
        string[] columns = descriptors[0].Expression.Split(new char[] { ' ', ',' });
        groupByColumn = columns[0];
      }

      bool groupByEnabled = descriptors.Count > 0;
      bool groupByDefectIndex = descriptors.Count > 0 && groupByColumn == IndexColumnName;
      bool groupByDefectClassification = descriptors.Count > 0 && groupByColumn == ClassColumnName;

      mGroupByNilAction.Activated = !groupByEnabled;
      mGroupByIdAction.Activated = groupByDefectIndex;
      mGroupByClassificationAction.Activated = groupByDefectClassification;

      SolmetorAction.SetEnabled(mGroupByNilAction, true);
      SolmetorAction.SetEnabled(mGroupByIdAction, true);
      SolmetorAction.SetEnabled(mGroupByClassificationAction, true);

      SolmetorAction.SetEnabled(mExpandAllAction, groupByEnabled);
      SolmetorAction.SetEnabled(mCollapseAllAction, groupByEnabled);

      SolmetorAction.SetEnabled(mZoomToSelectedDefectAction, true);
    }

    private void ExpandOrCollapseAll(bool expand)
    {
      if (expand)
      {
        gridView.MasterTemplate.ExpandAllGroups();
      }
      else
      {
        gridView.MasterTemplate.CollapseAllGroups();
      }
    }

    /// <summary>
    /// Replaces any grouping with a single ascending grouping on the given column; null or empty
    /// removes the grouping. The toggle states are refreshed afterwards.
    /// </summary>
    private void SetGrouping(string column)
    {
      if (string.IsNullOrEmpty(column))
      {
        gridView.GroupDescriptors.Clear();
      }
      else
      {
        gridView.GroupDescriptors.Clear();
        gridView.GroupDescriptors.Add(column, ListSortDirection.Ascending);
      }

      UpdateCommandBars();
    }

    private void OnGroupingCleared()
    {
    }

    /// <summary>
    /// Replaces the current sort with one on the named column's field. If the column lookup gives
    /// null, nothing changes, and exceptions are logged rather than thrown.
    /// </summary>
    private void SetSorting(string columnName, bool ascending = true)
    {
      try
      {
        GridViewDataColumn column = gridView.Columns[columnName];

        if (column != null)
        {
          ListSortDirection direction = (ascending) ? ListSortDirection.Ascending : ListSortDirection.Descending;
          gridView.SortDescriptors.Clear();
          gridView.SortDescriptors.Add(column.FieldName, direction);
        }
      } catch (Exception exception) {
        ExceptionHelper.LogAndDebug(exception);
      }
    }

    /// <summary>
    /// Picks the row to reselect after a rebuild. The prior defect index is clamped to the largest
    /// index still present; for example, prior index 7 with indices 1 to 5 left looks for index 5,
    /// while a missing index in the middle matches nothing. Among rows with that index, a row with
    /// the same classification and parameter wins, then any row with the same classification, then
    /// any row with the index.
    /// </summary>
    private GridViewRowInfo FindBestMatchingRow(SolmetorBeadInspectDefectViewModel priorSelection)
    {
      GridViewRowInfo bestMatchingRow = null;

      if (priorSelection != null && mDefectList.Any())
      {
        int priorDefectIndex = Math.Min(priorSelection.DefectIndex, mDefectList.Max(d => d.DefectIndex));
        var matchingRows = (from row in gridView.Rows
                     let viewModel = row.DataBoundItem as SolmetorBeadInspectDefectViewModel
                     where viewModel != null &&
                           viewModel.DefectIndex == priorDefectIndex
                     select new { ViewModel = viewModel, Row = row }).ToArray();

        var matchingClassRows = (from item in matchingRows
                       where item.ViewModel.ClassificationId == priorSelection.ClassificationId
                       select item).ToArray();

        var bestMatchingRowInfo = matchingClassRows.FirstOrDefault(e => e.ViewModel.Parameter == priorSelection.Parameter) ??
                                  matchingClassRows.FirstOrDefault() ??
                                  matchingRows.FirstOrDefault();

        bestMatchingRow = bestMatchingRowInfo?.Row;
      }

      return bestMatchingRow;
    }

    /// <summary>
    /// A null prior row clears the selection. Otherwise the best match becomes the current row and
    /// the only selected row, and is scrolled into view; with no match the selection is left
    /// unchanged.
    /// </summary>
    private void RestoreSelection(GridViewRowInfo previouslySelectedRow)
    {
      if (previouslySelectedRow == null)
      {
        gridView.ClearSelection();
        return;
      }

      GridViewRowInfo bestMatchingRow = FindBestMatchingRow(previouslySelectedRow.DataBoundItem as SolmetorBeadInspectDefectViewModel);
      if (bestMatchingRow != null)
      {
        gridView.CurrentRow = bestMatchingRow;

        foreach (GridViewRowInfo row in gridView.Rows)
        {
          row.IsSelected = (object.ReferenceEquals(row,bestMatchingRow));
        }

        gridView.TableElement.ScrollToRow(bestMatchingRow);
      }
    }

    /// <summary>
    /// Does nothing while the list is being rebuilt. Communication and invalid-operation errors are
    /// only logged; any other exception is logged and rethrown.
    /// </summary>
    private void ShowSelectedDefect()
    {
      if( this.mUpdateDefectListCounter.IsZero )
      {
        SolmetorBeadInspectDefectViewModel defectModel = gridView.SelectedRows.FirstOrDefault()?.DataBoundItem as SolmetorBeadInspectDefectViewModel;

        try
        {
          if( this.ZoomToDefectOnClick )
          {
            ZoomToSelectedDefect();
          }

          // Edges are shown after any zoom, whether or not zooming is on.
          this.ShowSelectedDefectEdges();
        }
        catch( SolmetorCommunicationException exception )
        {
          ExceptionHelper.Log(exception);
        }
        catch (InvalidOperationException exception)
        {
          ExceptionHelper.Log(exception);
        }
        catch (Exception exception)
        {
          ExceptionHelper.LogAndDebug(exception);
          throw;
        }
      }
    }

    private void GridView1_SelectionChanged(object sender, EventArgs e)
    {
      this.ShowSelectedDefect();
    }

    /// <summary>
    /// Cancels every selection change while a sort is running.
    /// </summary>
    private void gridView1_SelectionChanging(object sender, CancelEventArgs cancelEventArgs)
    {
      cancelEventArgs.Cancel = mSortingInProgress;
    }

    private void gridView1_SortChanged(object sender, GridViewCollectionChangedEventArgs gridViewCollectionChangedEventArgs)
    {
      mSortingInProgress = false;
    }

    private void gridView1_SortChanging(object sender, GridViewCollectionChangingEventArgs gridViewCollectionChangingEventArgs)
    {
      mSortingInProgress = true;
    }

    /// <summary>
    /// Builds the tooltip for the defect under the cursor, with the defect's name as title. The fix
    /// button lists the available fixes one per line. A group header cell shows its first defect's
    /// tooltip only when grouping by index and no text otherwise. Any other cell shows the defect's
    /// tooltip.
    /// </summary>
    private void gridView1_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs toolTipTextNeededEventArgs)
    {
      SolmetorBeadInspectDefectViewModel defect = this.GetDefectFromSender(sender);
      if (defect != null)
      {
        // Moves the tooltip back by the cursor's hot spot.
        toolTipTextNeededEventArgs.Offset = new Size(-(Cursor.HotSpot.X), -(Cursor.HotSpot.Y));
        toolTipTextNeededEventArgs.ToolTip.AutoPopDelay = 0;
        toolTipTextNeededEventArgs.ToolTip.ToolTipTitle = defect.Name;

        if (sender is RadButtonElement)
        {
          toolTipTextNeededEventArgs.ToolTipText = defect.AvailableFixes.JoinToString(Environment.NewLine);
        }
        else if (sender is GridGroupContentCellElement)
        {
          if (this.GetGroupByColumn() == IndexColumnName)
          {
            toolTipTextNeededEventArgs.ToolTipText = defect.TooltipText;
          }
          else
          {
            toolTipTextNeededEventArgs.ToolTipText = null;
          }
        }
        else
        {
          toolTipTextNeededEventArgs.ToolTipText = defect.TooltipText;
        }
      }
    }

    /// <summary>
    /// The defect shown where a grid event came from: a cell gives its row's defect, an element
    /// inside a cell (the fix button) that of the cell's row, and a group header cell the first
    /// defect of its group. Anything else gives null.
    /// </summary>
    private SolmetorBeadInspectDefectViewModel GetDefectFromSender(object sender)
    {
      GridCellElement cell = sender as GridCellElement ?? (sender as RadElement)?.FindAncestor<GridCellElement>();
      GridViewRowInfo row = cell?.RowInfo;
      if (row is GridViewGroupRowInfo)
      {
        return row.Group?.Select(rowInfo => rowInfo.DataBoundItem).OfType<SolmetorBeadInspectDefectViewModel>().FirstOrDefault();
      }
      return row?.DataBoundItem as SolmetorBeadInspectDefectViewModel;
    }

    /// <summary>
    /// Applies one fix through the fixer with the expression editor. Nothing happens before
    /// Initialize has created a fixer, and any failure is shown in a message box instead of
    /// propagating out of the menu click.
    /// </summary>
    private void FixDefect(SolmetorBeadInspectDefectFixViewModel fix)
    {
      try
      {
        if (fix != null && mDefectFixer != null)
        {
          mDefectFixer.Fix(fix.Fix, mExpressionEditor);
        }
      }
      catch (Exception exception)
      {
        SolmetorMessageBox.Show(exception.Message);
      }
    }

    /// <summary>
    /// Opens the fix menu at the top-right corner of the clicked command cell; a sender that isn't
    /// a command cell opens nothing. Errors are shown in a message box.
    /// </summary>
    private void gridView1_CommandCellClick(object sender, EventArgs e)
    {
      try
      {
        SolmetorBeadInspectDefectViewModel defect = this.GetDefectFromSender(sender);
        if (defect != null)
        {
          GridCommandCellElement commandCell = sender as GridCommandCellElement;
          if (commandCell != null)
          {
            Point cursorPos = new Point( commandCell.ControlBoundingRectangle.Right, commandCell.ControlBoundingRectangle.Top );
            this.ShowFixContextMenu(defect, cursorPos);
          }
        }
      }
      catch (Exception exception)
      {
        SolmetorMessageBox.Show(exception.Message);
      }
    }

    /// <summary>
    /// Enables the fix button only for rows whose view model has FixEnabled set; a row without a
    /// view model gets a disabled button.
    /// </summary>
    private void gridView1_CellFormatting(object sender, CellFormattingEventArgs args)
    {
      if (args.Column.Name == FixCommandColumnName)
      {
        SolmetorBeadInspectDefectViewModel model = args.Row.DataBoundItem as SolmetorBeadInspectDefectViewModel;
        args.CellElement.Enabled = model?.FixEnabled ?? false;
      }
    }

    /// <summary>
    /// Rebuilds the menu for this defect with one item per fix, each carrying its fix as Tag; a
    /// defect with no fixes shows no menu.
    /// </summary>
    private void ShowFixContextMenu(SolmetorBeadInspectDefectViewModel defect, Point pt)
    {
      ClearFixContextMenuItems();

      foreach (SolmetorBeadInspectDefectFixViewModel fix in defect.AvailableFixes)
      {
        RadMenuItem menuItem = new RadMenuItem(fix.Description, fix);
        menuItem.Click += new EventHandler(FixContextMenu_Click);
        mContextMenu.Items.Add(menuItem);
      }

      if (mContextMenu.Items.Any())
      {
        mContextMenu.Show(gridView, pt);
      }
    }

    /// <summary>
    /// Click handlers are removed before the items are cleared, so items from earlier menus don't
    /// stay subscribed.
    /// </summary>
    private void ClearFixContextMenuItems()
    {
      foreach (RadItem menuItem in mContextMenu.Items)
      {
        menuItem.Click -= FixContextMenu_Click;
      }

      mContextMenu.Items.Clear();
    }

    private void FixContextMenu_Click(object sender, EventArgs eventArgs)
    {
      RadMenuItem menuItem = sender as RadMenuItem;
      if (menuItem != null)
      {
        SolmetorBeadInspectDefectFixViewModel fix = menuItem.Tag as SolmetorBeadInspectDefectFixViewModel;
        if (fix != null)
        {
          FixDefect(fix);
        }
      }
    }

    /// <summary>
    /// Sends the selected defect, or null when nothing is selected, to the provider only when its
    /// index differs from the last one sent. For example, reselecting defect 3 after defect 3 makes
    /// no call, while clearing the selection after 3 sends null once.
    /// </summary>
    private void ShowSelectedDefectEdges()
    {
      SolmetorBeadInspectDefectViewModel defectModel = gridView.SelectedRows.FirstOrDefault()?.DataBoundItem as SolmetorBeadInspectDefectViewModel;
      SolmetorBeadInspectDefect defect = defectModel?.Defect;
      int defectIndex = (defect != null ) ? defect.DefectIndex : InvalidDefectIndex;
      if (defectIndex != mSelectedDefectIndex)
      {
        this.mDefectProvider?.ShowDefectEdges(defect, this.PropertySheetUpdateProcessor);
        mSelectedDefectIndex = (defect != null) ? defect.DefectIndex : InvalidDefectIndex;
      }
    }

    /// <summary>
    /// Hides edges only if some defect's edges are shown. It resets the index as well, so
    /// ShowSelectedDefectEdges sends the next selection again.
    /// </summary>
    private void ClearSelectedDefectEdges()
    {
      if (mSelectedDefectIndex != InvalidDefectIndex)
      {
        mSelectedDefectIndex = InvalidDefectIndex;
        this.mDefectProvider?.ShowDefectEdges(null, this.PropertySheetUpdateProcessor);
      }
    }

    /// <summary>
    /// Zooms the display to the selected defect's bounds, widened by 100 on every side; for
    /// example, a box at (200, 300) of size 50 by 20 becomes one at (100, 200) of size 250 by 220.
    /// The state is captured only before the first zoom, so RestoreZoom returns to the view from
    /// before any of the zooms.
    /// </summary>
    private void ZoomToSelectedDefect()
    {
      if (this.mDisplay != null)
      {
        GridViewRowInfo priorSelection = gridView.SelectedRows.FirstOrDefault();

        if (priorSelection != null)
        {
          SolmetorBeadInspectDefectViewModel defectModel = priorSelection.DataBoundItem as SolmetorBeadInspectDefectViewModel;
          if (defectModel != null)
          {
            if (this.mDisplayStateRestorer == null)
            {
              mDisplayStateRestorer = DisplayStateRestorer.CaptureState(mDisplay, true, false);
            }

            SolmetorDisplayableRegion region = new SolmetorDisplayableRegion(defectModel.Bounds);
            RectangleF viewArea = region.BoundingBox;
            viewArea.Inflate(100.0f, 100.0f);
            this.mDisplay.Controller.ZoomToRectangle(viewArea);
          }
        }
      }
    }

    /// <summary>
    /// The restorer is dropped even if restoring throws, so the next zoom captures a fresh state;
    /// without a display, nothing is restored.
    /// </summary>
    private void RestoreZoom()
    {
      try
      {
        if (this.mDisplay != null && mDisplayStateRestorer != null)
        {
          mDisplayStateRestorer.Restore();
        }
      }
      finally
      {
        mDisplayStateRestorer = null;
      }
    }

    private void OnZoomToSelectedDefectSet()
    {
      ZoomToSelectedDefect();
    }

    private void OnZoomToSelectedDefectCleared()
    {
      RestoreZoom();
    }

    /// <summary>
    /// Undoes the zoom and edge highlight when the window handle goes away, before the base
    /// handling runs.
    /// </summary>
    protected override void OnHandleDestroyed(EventArgs e)
    {
      this.RestoreZoomAndClearSelectedDefectEdges();
      base.OnHandleDestroyed(e);
    }

    /// <summary>
    /// Restores the zoom and edges before DoDispose clears the display and provider those steps
    /// use.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        this.RestoreZoomAndClearSelectedDefectEdges();
        this.DoDispose();
        if (this.components != null)
          this.components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
