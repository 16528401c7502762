/*
 * Connects a symbolic tag editor view to a sensor. It loads a tag collection into the view and
 * handles name, checkbox, add, delete and selection events by editing the view's rows. On request
 * it builds a new collection from those rows. Validation covers every row at once, counting names
 * and locations to catch duplicates, and maps exception messages from name checks to localized
 * text. Cell picking goes through the display, either as a live reference range or as an edit
 * session whose completion callback writes the chosen location back. InSight must be set before
 * tags are loaded, because the error lookup, Isp and Results all read it.
 */
namespace Cognex.InSight.Controls.Display.Internal {
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using Cognex.Telvaren.Services;
  using Cognex.Telvaren.UserInterface;
  using Cognex.Extensions;
  using Cognex.InSight;
  using Cognex.InSight.Cell;
  using Cognex.InSight.Controls.Internal;
  using Cognex.InSight.Explorer.Resources;
  using Cognex.InSight.Internal;

  using Resource = Cognex.InSight.Controls.Display.Resources.InSightDisplay;

  public class SymbolicTagEditorController {
    /// <summary>
    /// Display text for yes and no values, keyed by the boolean.
    /// </summary>
    public static readonly Dictionary<bool, string> BooleanText = new Dictionary<bool, string>(2) {
      { false, Resource.NoOpc },
      { true, Resource.YesOpc },
    };

    private readonly ISymbolicTagEditorView mView;
    /// <summary>
    /// True while LoadEditSession fills the view's controls. Every change handler checks it, so
    /// values pushed into the view during loading are not written back to the selected tags.
    /// </summary>
    private bool mloadingEditSession;
    /// <summary>
    /// Row whose location the display is editing. A value of -1 means none, and
    /// EditCellReferencesCompleted resets it to -1 after each session.
    /// </summary>
    private int mSelectedIndex;

    /// <summary>
    /// Snapshot of the easy view items, taken in LoadSymbolicTags and passed to SynchronizeEasyView
    /// when a valid collection is built.
    /// </summary>
    private List<SolmetorEasyViewItem> mCurrentEasyView;
    private SolmetorInSight mInSight;
    private SolmetorInSightDisplay mDisplay;
    private SolmetorCellLocation mCurrentCellLocation;

    /// <summary>
    /// The tags as loaded. BuildSymbolicTags returns a copy of this set when the edited rows fail
    /// validation.
    /// </summary>
    private SolmetorSymbolicTagCollection initialTags;

    /// <summary>
    /// Maps validation exception messages to localized error text. It is rebuilt each time InSight
    /// is set.
    /// </summary>
    public Dictionary<string, string> ErrorMessageLookUp;

    public SymbolicTagEditorController(ISymbolicTagEditorView view) {
      this.mView = view; 
      this.mloadingEditSession = false;
      this.mSelectedIndex = -1;
    }

    public SolmetorInSight InSight {
      get {
        return this.mInSight;
      }
      set {
        this.mInSight = value;
        // Falls back to 31 characters for the length message when no sensor is attached.
        var maxCellNameLength = 31;
        if (this.mInSight != null) {
          maxCellNameLength = this.mInSight.Sensor.MaxCellNameLength;
          this.mView.AuditMessageVisible = this.mInSight.Sensor.AuditMessagesSupported; 
        }
        // Keys must match exception message text exactly, because ValidateItem looks errors up by
        // Message. Any other message falls back to the Unknown entry. ValidateItem throws the
        // duplicate message itself.
        this.ErrorMessageLookUp = new Dictionary<string, string>(7);
        this.ErrorMessageLookUp.Add("Cell name matches a pre-defined tag.", Resource.OpcTagDialogMayNotBePredefinedTagErrorProvider);
        this.ErrorMessageLookUp.Add("Cell name already exists.", Resource.OpcTagDialogDuplicateTagErrorProvider);
        this.ErrorMessageLookUp.Add("Name cannot look like a cell location reference.", Resource.OpcTagDialogMayNotBeCellNameErrorProvider);
        this.ErrorMessageLookUp.Add("Name cannot start with a digit.", Resource.OpcTagDialogMayNotStartWithDigitErrorProvider);
        this.ErrorMessageLookUp.Add("Name has invalid character.", Resource.OpcTagDialogInvalidCharactersErrorProvider);
        var nameLengthRangeMessage = string.Format(Resource.SymbolicTagNameMustBe1ToNCharacters, maxCellNameLength);
        // Too long and empty share one text, formatted with maxCellNameLength.
        this.ErrorMessageLookUp.Add("Name is too long.", nameLengthRangeMessage);
        this.ErrorMessageLookUp.Add("Name is empty.", nameLengthRangeMessage);
        this.ErrorMessageLookUp.Add("Unknown", Resource.InvalidEntry);
      }
    }

    public SolmetorIspClient Isp {
      get {
        return this.mInSight.GetInternalIsp();
      }
    }

    public SolmetorResultSet Results {
      get { 
        return this.mInSight.Results;        
      }
    }

    public SolmetorInSightDisplay Display {
      get {
        return this.mDisplay;
      }
      set {
        this.mDisplay = value;
      }
    }

    public SolmetorCellLocation CurrentCellLocation {
      get {
        return this.mCurrentCellLocation;
      }
      set {
        this.mCurrentCellLocation = value;
      }
    }

    /// <summary>
    /// Reading this property validates every row and, when all rows pass, synchronizes the easy
    /// view through Isp. Setting it clears and reloads the view.
    /// </summary>
    public SolmetorSymbolicTagCollection SymbolicTags {
      get {
        return this.BuildSymbolicTags();
      }
      set {
        this.LoadSymbolicTags(value);
      }
    }

    /// <summary>
    /// Needs at least one selected row. The name box is enabled only for exactly one selection, so
    /// index 0 is the edited row. All rows are revalidated because renaming one row can create or
    /// clear a duplicate on another.
    /// </summary>
    public void OnEditNameTextChanged(string text) {
      if (!this.mloadingEditSession) {
        var selectedIndices = this.mView.SelectedIndices;
        this.mView.SetName(selectedIndices[0], text);
        this.ValidateAllTags(selectedIndices);
        this.SetUpErrorString(selectedIndices);
      }
    }

    public void OnAuditMessageCheckChanged(bool auditMessage) {
      if (!this.mloadingEditSession) {
        var selectedIndices = this.mView.SelectedIndices;
        foreach (var i in selectedIndices) {
          this.mView.SetAuditMessage(i, auditMessage);
        }
      }
    }

    /// <summary>
    /// A selected tag that IsTagAllowedInEasyView rejects is always set to false, whatever the
    /// checkbox says.
    /// </summary>
    public void OnInEasyViewCheckChanged(bool inEasyView) {
      if (!this.mloadingEditSession) {
        var selectedIndices = this.mView.SelectedIndices;
        foreach (var i in selectedIndices) {
          SolmetorSymbolicTag tag = this.mView[i];
          if (tag != null) {
            var isAllowedInEasyView = SolmetorEasyViewHelper.IsTagAllowedInEasyView(this.Isp, tag);
            this.mView.SetInEasyView(i, inEasyView && isAllowedInEasyView);
          }
        }
      }
    }

    public void OnExposeToOpcCheckChanged(bool exposeToOpc) {
      if (!this.mloadingEditSession) {
        var selectedIndices = this.mView.SelectedIndices;
        foreach (var i in selectedIndices) {
          this.mView.SetExposeToOpc(i, exposeToOpc);
        }
      }
    }

    /// <summary>
    /// Starts an interactive pick on the display for the first selected tag's cell. mSelectedIndex
    /// remembers the row so EditCellReferencesCompleted knows where to store the result.
    /// </summary>
    public void OnSelectCell() {
      var selectedIndices = this.mView.SelectedIndices;
      if (selectedIndices.Count > 0) {
        var index = selectedIndices[0];
        var tag = this.mView[index];
        if (tag == null) {
          return;
        }
        this.mSelectedIndex = index;
        var tagLocation = tag.Location;
        var range = new SolmetorReferenceRange(new SolmetorCellRange(tagLocation), Color.Red, false, true, true, true, true);
        this.mDisplay.EditCellReferences(
          new[] { range }, 
          null, 
          new SolmetorEditEventHandler(this.EditCellReferencesCompleted), 
          SolmetorCellRange.Empty);
      }
    }

    public void OnDelete() {
      var selectedIndices = this.mView.SelectedIndices;
      if (this.mView.DeleteEnabled && this.ConfirmDelete(selectedIndices.Count)) {
        // The indices are sorted ascending and removed from the highest down, so lower indices
        // still point at the right rows. For example, selection [3, 1] becomes [1, 3], and row 3
        // is removed before row 1.
        selectedIndices.Sort();
        for (var i = selectedIndices.Count - 1; i > -1; i--) {
          var index = selectedIndices[i];
          this.mView.RemoveAt(index);
          selectedIndices.RemoveAt(i);
        }
        // Selects the new last row. selectedIndices is empty by now, so the revalidation below
        // shows at most the generic error text.
        this.mView.SelectItem(this.mView.Count - 1);
        // Passes 1 or 0 as the selection count instead of reading it back from the view.
        this.SetControlsEnabled(this.mView.Count > 0 ? 1 : 0);
        this.ValidateAllTags(selectedIndices);
      }
    }

    public void OnAdd() {
      // The new tag gets the first free cell and a unique default name. SetControlsEnabled
      // disables Add once no free cell remains.
      var newTag = new SolmetorSymbolicTag(
        this.CreateDefaultCellLocation(), 
        this.CreateDefaultName(), 
        false);
      this.mView.Add(newTag);
      this.mView.EnsureItemVisible(this.mView.Count - 1);
      this.mView.SelectItem(this.mView.Count - 1);
      var selectedIndices = this.mView.SelectedIndices;
      this.SetControlsEnabled(selectedIndices.Count);
    }

    /// <summary>
    /// Order matters: SetEasyViewCheckBoxEnabled narrows the InEasyViewEnabled value that
    /// SetControlsEnabled has just set.
    /// </summary>
    public void OnSelectedTagChanged() {
      var selectedIndices = this.mView.SelectedIndices;
      this.SetControlsEnabled(selectedIndices.Count);
      this.LoadEditSession(selectedIndices);
      this.SetEasyViewCheckBoxEnabled(selectedIndices);
      this.SetUpReferenceRangeHandling(selectedIndices);
      this.SetUpErrorString(selectedIndices);
    }

    private bool ConfirmDelete(int selectedCount) {
      var confirmationMessage = Resource.OpcTagConfirmSingleDeleteMessage;
      if (selectedCount > 1) {
        confirmationMessage = Resource.OpcTagConfirmMultipleDeleteMessage;
      }
      var result = SolmetorMessageBox.Show(
        confirmationMessage,
        Cognex.InSight.Explorer.Resources.Resource.GeneralStringConfirmDelete,
        SolmetorMessageBoxButtons.OKCancel,
        SolmetorMessageBoxIcons.Question);
      return result == SolmetorDialogResult.OK;
    }

    private string CreateDefaultName() {
      // Only names that start with the default text can collide with a candidate, so other names
      // are skipped. For example, with default text Tag and existing names Tag and Tag1, the loop
      // tries Tag and Tag1, then returns Tag2.
      var currentNames = this.mView.Items.Where(this.DoesMatchDefaultNewTagName).Select(t => t.Name).ToHashSet();
      var defaultName = string.Empty;
      var nameAcquired = false;
      // Tries at most 10001 candidates: no suffix, then suffixes 1 to 10000. If all are taken,
      // defaultName keeps its initial value.
      for (var i = 0; !nameAcquired && i <= 10000; i++) {
        var newName = $"{this.mView.DefaultNewTagText}{(i == 0 ? string.Empty : i.ToString())}";
        if (!currentNames.Contains(newName)) {
          defaultName = newName;
          nameAcquired = true;
        }
      }
      return defaultName;
    }
    
    private SolmetorCellLocation CreateDefaultCellLocation() {
      // Default cell location is first unused location from top left to bottom right in dialog range. If there are 
      // no unused locations in the dialog range, then the first unused location from top left to bottom right in 
      // the entire results region.
      var cellLocation = SolmetorCellLocation.Invalid;
      var currentLocations = this.GetAllLocations();
      if (!this.mDisplay.DialogRange.IsEmpty) {
        cellLocation = this.FirstAvailableUserDialogCell(currentLocations);
      }
      if (!cellLocation.IsValid) {
        cellLocation = this.FirstAvailableCell(currentLocations);
      }
      return cellLocation;
    }

    /// <summary>
    /// Scans the results cells in collection order and returns the first location with no tag, or
    /// Invalid if every cell already has one.
    /// </summary>
    private SolmetorCellLocation FirstAvailableCell(Dictionary<SolmetorCellLocation, int> currentLocations) {
      var cellLocation = SolmetorCellLocation.Invalid;
      var locationFound = false;
      for (var i = 0; !locationFound && i < this.Results.Cells.Count; i++) {
        var cell = this.Results.Cells[i] as SolmetorCell;
        if (!currentLocations.ContainsKey(cell.Location)) {
          cellLocation = cell.Location;
          locationFound = true;
        }
      }
      return cellLocation;
    }

    /// <summary>
    /// Walks the dialog range row by row, left to right, skipping positions with no cell object and
    /// positions already tagged. Returns Invalid when no position is free.
    /// </summary>
    private SolmetorCellLocation FirstAvailableUserDialogCell(Dictionary<SolmetorCellLocation, int> currentLocations) {
      var cellLocation = SolmetorCellLocation.Invalid;
      var dialogRange = this.mDisplay.DialogRange;
      var locationFound = false;
      var cell = dialogRange.Location;
      for (var i = dialogRange.Row; !locationFound && i <= dialogRange.LastRow; i++) {
        cell.Row = i;
        for (var j = dialogRange.Column; !locationFound && j <= dialogRange.LastColumn; j++) {
          cell.Column = j;
          var cellObject = this.Results.Cells[cell] as SolmetorCell;
          if (cellObject != null && !currentLocations.ContainsKey(cell)) {
            cellLocation = cell;
            locationFound = true;
          }
        }
      }
      return cellLocation;
    }

    /// <summary>
    /// Acts only when the view is invalid. It shows the generic text, replaced by the row's own
    /// error when exactly one row is selected and that row has an error.
    /// </summary>
    private void SetUpErrorString(List<int> selectedIndices) {
      if (!this.mView.Valid) {
        this.mView.ErrorString = this.mView.DefaultErrorMessageText;
        if (selectedIndices.Count == 1) {
          var message = this.mView.GetErrorForItem(selectedIndices[0]);
          if (!string.IsNullOrEmpty(message)) {
            this.mView.ErrorString = message;
          }
        }
      }
    }

    /// <summary>
    /// Highlights the first selected tag's cell as a red reference range. Its RangeChanged event
    /// moves the tag when the range changes on the display. With nothing selected, the display's
    /// ranges are cleared.
    /// </summary>
    private void SetUpReferenceRangeHandling(List<int> selectedIndices) {
      if (selectedIndices.Count > 0) {
        var index = selectedIndices[0];
        var tag = this.mView[index];
        if (tag == null) {
          return;
        }
        this.mSelectedIndex = index;
        var tagLocation = tag.Location;
        var range = new SolmetorReferenceRange(new SolmetorCellRange(tagLocation), Color.Red, false, true, true, true, true);
        range.RangeChanged += this.ReferenceCellRangeChanged;
        var ranges = new[] { range };
        this.mDisplay.ReferenceRanges = ranges;
      } else {
        this.mDisplay.ReferenceRanges = null;
      }
    }

    /// <summary>
    /// Maps counts to a tri-state box. For example, with 3 selected: 0 checked gives Unchecked, 3
    /// gives Checked, and 1 or 2 gives Indeterminate. An empty selection gives Unchecked.
    /// </summary>
    private CheckState ComputeCheckState(int totalCount, int countOfChecked) {
      var checkState = CheckState.Indeterminate;
      if (countOfChecked == 0) {
        checkState = CheckState.Unchecked;
      } else if (countOfChecked == totalCount) {
        checkState = CheckState.Checked;
      }
      return checkState;
    }

    /// <summary>
    /// The flag is set first so the name and checkbox updates below don't loop back through the
    /// change handlers. Null rows add nothing to the checked counts but still count in the total.
    /// </summary>
    private void LoadEditSession(List<int> selectedIndices) {
      this.mloadingEditSession = true;
      this.UpdateEditNameText(selectedIndices);
      var exposeToOpcCheckedCount = 0;
      var inEasyViewCheckedCount = 0;
      var auditMessagedCheckedCount = 0;
      foreach (var i in selectedIndices) {
        var tag = this.mView[i];
        if (tag != null) {
          var exposeToOpc = tag.ExposeToOpc ? 1 : 0;
          var inEasyView = tag.InEasyView ? 1 : 0;
          var auditMessage = tag.AuditMessage ? 1 : 0;
          exposeToOpcCheckedCount += exposeToOpc;
          inEasyViewCheckedCount += inEasyView;
          auditMessagedCheckedCount += auditMessage;
        }
      }
      this.mView.ExposeToOpcCheckState = this.ComputeCheckState(selectedIndices.Count, exposeToOpcCheckedCount);
      this.mView.InEasyViewCheckState = this.ComputeCheckState(selectedIndices.Count, inEasyViewCheckedCount);
      this.mView.AuditMessageCheckState = this.ComputeCheckState(selectedIndices.Count, auditMessagedCheckedCount);
      this.mloadingEditSession = false;
    }

    /// <summary>
    /// The name box shows a name only for a single selected, non-null row; in every other case it
    /// is cleared.
    /// </summary>
    private void UpdateEditNameText(List<int> selectedIndices) {
      if (selectedIndices.Count == 1) {
        var tag = this.mView[selectedIndices[0]];
        if (tag != null) {
          this.mView.EditNameText = tag.Name;
          return;
        }
      }
      this.mView.EditNameText = string.Empty;
    }

    /// <summary>
    /// Counts rows per location; a count above 1 marks a duplicate in ValidateItem.
    /// </summary>
    private Dictionary<SolmetorCellLocation, int> GetAllLocations() {
      return this.mView.Items
        .GroupBy(i => i.Location)
        .ToDictionary(k => k.Key, v => v.Count());
    }

    private Dictionary<string, int> GetAllNames() {
      return this.mView.Items
        .GroupBy(i => i.Name)
        .ToDictionary(k => k.Key, v => v.Count());
    }

    /// <summary>
    /// Makes the affected row visible and selected, then revalidates, because a move or load can
    /// change duplicate counts.
    /// </summary>
    private void ShowItemSelectedAndValidate(int index) {
      this.mView.EnsureItemVisible(index);
      this.mView.SelectItem(index);
      this.ValidateAllTags();
    }

    /// <summary>
    /// Counts are computed once, so each row is checked against the whole list. Valid is set true
    /// only when every row passes; a failing row sets it false inside ValidateItem. Without a
    /// selection argument, the view's current selection is used.
    /// </summary>
    private void ValidateAllTags(List<int> selectedIndices = null) {
      var tagNameCounts = this.GetAllNames();
      var cellLocationCounts = this.GetAllLocations();
      var isValid = true;
      for (var i = 0; i < this.mView.Count; i++) {
        var tag = this.mView[i];
        if (tag != null) {
          var itemValid = this.ValidateItem(tag, i, tagNameCounts, cellLocationCounts);
          if (itemValid) {
            this.mView.SetErrorForItem(i, string.Empty);
          }
          isValid &= itemValid;
        }
      }
      if (isValid) {
        this.mView.Valid = true;
        this.mView.ErrorString = string.Empty;
      }
      if (selectedIndices == null) {
        selectedIndices = this.mView.SelectedIndices;
      }
      this.SetUpErrorString(selectedIndices);
    }

    /// <summary>
    /// Any exception, from ValidateCellName or the duplicate check, marks the row invalid and
    /// stores the looked-up text. For example, two rows both named Tag each get a name count of 2,
    /// so both show the duplicate text. A shared location gives the same message.
    /// </summary>
    private bool ValidateItem(SolmetorSymbolicTag tag, int index, Dictionary<string, int> currentNames, Dictionary<SolmetorCellLocation, int> currentLocations) {
      var isOk = true;
      try {
        EvMessageHandler.ValidateCellName(tag.Location, tag.Name, null, this.mInSight.Sensor);
        var count = 0;
        var nameIsDuplicate = false;
        var locationIsDuplicate = false;
        if (currentNames.Count > 0 && currentNames.TryGetValue(tag.Name, out count)) { 
          nameIsDuplicate = count > 1;
        }
        if (currentLocations.Count > 0 && currentLocations.TryGetValue(tag.Location, out count)) {
          locationIsDuplicate = count > 1;
        }
        if (nameIsDuplicate || locationIsDuplicate) {
          throw new ArgumentException("Cell name already exists.");
        }
      } catch (Exception exception) {
        var errorFormat = this.ErrorMessageLookUp.ContainsKey(exception.Message) ? 
          this.ErrorMessageLookUp[exception.Message] : 
          this.ErrorMessageLookUp["Unknown"];
        isOk = false;
        this.mView.SetErrorForItem(index, errorFormat);
        this.mView.Valid = false;
      }
      return isOk;
    }

    private void SetControlsEnabled(int selectedCount) {
      // Add is disabled when no free cell exists in either the dialog range or the results.
      this.mView.AddEnabled = !this.CreateDefaultCellLocation().IsValid ? false : true;
      this.mView.DeleteEnabled = selectedCount > 0;
      this.mView.SelectCellEnabled = selectedCount == 1;
      this.mView.ExposeToOpcEnabled = selectedCount > 0;
      this.mView.InEasyViewEnabled = selectedCount > 0;
      this.mView.EditNameEnabled = selectedCount == 1;
      this.mView.AuditMessageEnabled = selectedCount > 0; 
    }

    /// <summary>
    /// The easy view box stays enabled only if at least one selected tag is allowed in easy view.
    /// With no selection it ends up disabled.
    /// </summary>
    private void SetEasyViewCheckBoxEnabled(List<int> selectedIndices) {
      var tagInvalidForEasyView = true;
      foreach (var i in selectedIndices) {
        var tag = this.mView[i];
        if (tag != null && SolmetorEasyViewHelper.IsTagAllowedInEasyView(this.Isp, tag)) {
          tagInvalidForEasyView = false;
          break;
        }
      }
      this.mView.InEasyViewEnabled &= !tagInvalidForEasyView;
    }

    private bool DoesMatchDefaultNewTagName(SolmetorSymbolicTag tag) {
      return tag.Name.StartsWith(this.mView.DefaultNewTagText);
    }

    private void LoadSymbolicTags(SolmetorSymbolicTagCollection symbolicTags) {
      // Build up the current Easyviews.
      var telvarenService = (ITelvarenUIDocumentService)this.Isp.GetService(typeof(ITelvarenUIDocumentService));
      var currentEasyViewItems = (telvarenService == null) ? 
        null : TelvarenEasyViewMethods.GetEasyViewItems(telvarenService);
      this.mCurrentEasyView = SolmetorEasyViewHelper.ConvertTelvarenElementsToEasyItems(this.Isp, currentEasyViewItems);

      // Build up a set of Easyview locations for a quick lookup.
      var easyviewIdentifiers = this.mCurrentEasyView.Select(e => e.Location).ToHashSet();

      // Load up the SymbolicTags.
      this.mView.Clear();
      if (this.initialTags != null) {
        this.initialTags.Clear();
        this.initialTags = null;
      }
      this.initialTags = new SolmetorSymbolicTagCollection();
      var indexOfRowToBeSelected = 0;
      if (symbolicTags != null) {
        for (var i = 0; i < symbolicTags.Count; i++) {
          var tag = symbolicTags[i];
          // Tags whose location is already in the easy view are rebuilt with the (tag, true)
          // constructor before being shown.
          if (easyviewIdentifiers.Contains(tag.Location)) {
            tag = new SolmetorSymbolicTag(tag, true);
          }
          this.mView.Add(tag);
          this.initialTags.Add(tag);
          // Remembers the row of the current cell's tag so it is selected at the end. Without a
          // match, row 0 is selected.
          if (tag.Location == this.mCurrentCellLocation) {
            indexOfRowToBeSelected = this.mView.Count - 1;
          }
        }
      }

      // If there is a current cell without a tag, add one and select it.
      if (this.mCurrentCellLocation.IsValid) {
        // When the current cell has no tag in the collection, a default-named tag is added for it
        // and selected. That tag is not added to initialTags.
        var symbolicTag = symbolicTags == null ? null : symbolicTags[this.mCurrentCellLocation];
        if (symbolicTag == null) {
          symbolicTag = new SolmetorSymbolicTag(this.mCurrentCellLocation, this.CreateDefaultName(), false);
          this.mView.Add(symbolicTag);
          indexOfRowToBeSelected = this.mView.Count - 1;
        }
      }

      this.ShowItemSelectedAndValidate(indexOfRowToBeSelected);
    }

    private SolmetorSymbolicTagCollection BuildSymbolicTags() {
      // Starts from a copy of the loaded tags. Only if every row validates is the copy replaced by
      // the view's rows and the easy view synchronized, so an invalid view yields the loaded set.
      var tags = new SolmetorSymbolicTagCollection(this.initialTags);
      this.ValidateAllTags();
      if (this.mView.Valid) {
        tags.Clear(); 
        for (var i = 0; i < this.mView.Count; i++) {
          var tag = this.mView[i];
          if (tag != null) {
            tags.Add(tag);
          }
        }
        this.SynchronizeEasyView(tags);
      }
      return tags;
    }

    private void SynchronizeEasyView(SolmetorSymbolicTagCollection tags) {
      SolmetorEasyViewHelper.SynchronizeEasyViewItems(this.mCurrentEasyView, tags, this.Isp);
    }

    /// <summary>
    /// Revalidates all rows against the current selection and refreshes the error text.
    /// </summary>
    public void IssueValidateRequest() {
      var selectedIndices = this.mView.SelectedIndices;
      this.ValidateAllTags(selectedIndices);
      this.SetUpErrorString(selectedIndices);
    }

    private void ReferenceCellRangeChanged(object sender, EventArgs e) {
      if (this.mDisplay.ReferenceRanges != null && this.mDisplay.ReferenceRanges.Length > 0) {
        // Moves the tag at mSelectedIndex to the first range's location and revalidates, since the
        // move can create or clear a duplicate location.
        this.mView.SetLocation(this.mSelectedIndex, this.mDisplay.ReferenceRanges[0].Range.Location);
        this.ShowItemSelectedAndValidate(this.mSelectedIndex);
      }
    }

    private void EditCellReferencesCompleted(object sender, SolmetorEditEventArgs e) {
      // Applies the picked location only when the edit is accepted, a row is pending, the value is
      // a range array and a results cell exists at the edited location. mSelectedIndex is cleared
      // in every case.
      if (e.Accept && this.mSelectedIndex > -1 && e.Value is SolmetorReferenceRange[] && this.Results != null) {
        var cell = this.Results.Cells[e.CellLocation] as SolmetorCell;
        if (cell != null) {
          var ranges = (SolmetorReferenceRange[])e.Value;
          this.mView.SetLocation(this.mSelectedIndex, ranges[0].Range.Location);
          this.ShowItemSelectedAndValidate(this.mSelectedIndex);
        }
      }
      this.mSelectedIndex = -1;
    }
  }
}
