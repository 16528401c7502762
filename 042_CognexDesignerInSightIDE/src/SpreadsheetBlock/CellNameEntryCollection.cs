/*
 * Keeps a list of cell name entries in step with the named cells in the InSight results and with
 * the spreadsheet block's input and output pins. UpdateEntriesFromInSightResults adds entries for
 * newly named cells, copies location, Input and Output into existing ones, drops entries whose
 * name has vanished, and republishes the StableEntries array when anything changed. Each listed
 * entry is subscribed to its PropertyChanged and CellSelected events. User edits flow back out:
 * Input and Output go to the sheet's cell info, Name toggles a tag, CellName renames the pin and
 * the sheet cell. The _shouldUpdateTags flag is cleared while the collection writes to an entry
 * itself, so those writes skip the Input, Output and Name handling.
 */
using Cognex.Mvvm;
using System;
using JetBrains.Annotations;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using JetBrains.Annotations;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal.PinOperations;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.ViewModels;
using Cognex.InSight.Internal;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
    public class CellNameEntryCollection : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Set by an as-cast in the constructor; every member that reads Display, SpreadsheetBlock
        /// or InSight goes through this field.
        /// </summary>
        private readonly SpreadsheetBlockEditor _spreadsheetEditor;

        /// <summary>
        /// Working list of entries; StableEntries is only a snapshot of it, taken by
        /// UpdateStableEntries.
        /// </summary>
        private readonly List<CellNameEntry> _cellNameEntryList = new List<CellNameEntry>();

        private ICellNameValidationProvider _displayNameValidationProvider;
        private CellNameEntry _selectedEntry;
        private ICommand _deleteSelectedEntryCommand;
        /// <summary>
        /// True except while the collection is writing to an entry; CellNameEntry_PropertyChanged
        /// checks it before handling Name, Input and Output changes.
        /// </summary>
        private bool _shouldUpdateTags = true;
        /// <summary>
        /// Replaced wholesale by UpdateStableEntries and never changed in place, so list changes
        /// become visible here only after that call.
        /// </summary>
        private CellNameEntry[] _stableEntries;

        #endregion
       
        #region Properties

        private SolmetorInSight InSight
        {
            get { return _spreadsheetEditor.Display.InSight; }
        }

        private ICellNameValidationProvider DisplayNameValidationProvider
        {
            get
            {
                // Created on first use and then reused for every entry built by this collection.
                return _displayNameValidationProvider ?? (_displayNameValidationProvider = new DisplayNameValidationProvider(_spreadsheetEditor.Display));
            }
        }

        public CellNameEntry[] StableEntries
        {
            get { return _stableEntries; }
            private set { SetField(ref _stableEntries, value); }
        }

        public CellNameEntry SelectedEntry
        {
            get { return _selectedEntry; }
            set { SetField(ref _selectedEntry, value); }
        }

        public ICommand DeleteSelectedEntryCommand
        {
            get { return _deleteSelectedEntryCommand; }
            private set { _deleteSelectedEntryCommand = value; }
        }
        #endregion

        #region Constructor

        public CellNameEntryCollection(ISpreadsheetEditorContainer spreadsheetEditorContainer)
        {
            _spreadsheetEditor = spreadsheetEditorContainer as SpreadsheetBlockEditor;
            DeleteSelectedEntryCommand = new RelayCommand(DeleteSelectedEntryCommandAction);
        }
        #endregion

        #region Public Methods
        public void UpdateStableEntries()
        {
            // ToArray copies the list, so later adds and removes do not alter the published array.
            StableEntries = _cellNameEntryList.ToArray();
        }

        public string GetUniqueTagName(string defaultName)
        {
            // The predicate reports a candidate as taken when an entry has exactly that name;
            // Equals here compares case-sensitively.
            return NameHelper.GenerateUniqueName(defaultName, a => _cellNameEntryList.Find(e => e.Name.Equals(a)) != null);
        }

        public void UpdateEntryTag(string entryName)
        {
            // An unknown name is ignored rather than treated as an error.
            var entry = _cellNameEntryList.FirstOrDefault(e => e.Name == entryName);

            if (entry == null)
            {
                return;
            }
            SetEntryTag(entry);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Tag becomes true only when a pin with the entry's name exists and its operation is a
        /// TagOperation; no pin gives false. The flag is cleared around the write and restored in
        /// finally, even if the write throws.
        /// </summary>
        private void SetEntryTag([CanBeNull] CellNameEntry entry)
        {
            if (entry == null)
            {
                return;
            }

            var pin = PinFromName(entry);
            _shouldUpdateTags = false;
            try
            {
                entry.Tag = pin?.Operation is TagOperation;
            }
            finally
            {
                _shouldUpdateTags = true;
            }
        }

        /// <summary>
        /// The sheet's cell info is cleared and a new result made before the entry is removed. If
        /// either InSight call throws, the exception is traced and the list stays unchanged.
        /// </summary>
        private void DeleteSelectedEntryCommandAction()
        {
            if (SelectedEntry == null)
            {
                return;
            }

            try
            {
                this.InSight.CogSocket.Sheet.ClearCellInfo(SelectedEntry.CellLocation);
                this.InSight.MakeNewResult(false, false);
                RemoveCellEntryFromList(SelectedEntry);
                UpdateStableEntries();
            }
            catch (Exception ex)
            {
                TracePlugIn.Error.TraceException(ex);
            }
        }

        /// <summary>
        /// Recomputes for each entry whose name is still in the results whether it may be an input,
        /// an output or a tag; entries with no matching cell info are left as they are.
        /// </summary>
        public void UpdateIsEditable(bool isRunMode)
        {
            var cellCollection = InSight.Results?.Cells;
            if (cellCollection == null)
            {
                return;
            }

            var cellInfoIndexer = cellCollection.CreateCellInfoCollection();

            foreach (var cellNameEntry in _cellNameEntryList)
            {
                if (cellInfoIndexer[cellNameEntry.Name] == null)
                {
                    continue;
                }

                var cellAtLocation = cellCollection[cellNameEntry.CellLocation];
                // An entry that is already an input keeps CanBeInput when the cell allows it, even
                // if the block can add no more inputs; a non-input entry needs CanAddInputs.
                cellNameEntry.CanBeInput = cellAtLocation.CanBeInputPin() && (cellNameEntry.Input || _spreadsheetEditor.SpreadsheetBlock.CanAddInputs);

                // An existing Input flag is dropped when the cell can no longer be an input pin.
                if (cellNameEntry.Input && !cellAtLocation.CanBeInputPin())
                {
                    cellNameEntry.Input = false;
                }

                // Same rule as for inputs: an existing output only needs the cell to allow it, a
                // new one also needs CanAddOutputs.
                cellNameEntry.CanBeOutput = cellAtLocation.CanBeOutputPin() && (cellNameEntry.Output || _spreadsheetEditor.SpreadsheetBlock.CanAddOutputs);

                if (cellNameEntry.Output && cellAtLocation.CannotBeOutputPin())
                {
                    cellNameEntry.Output = false;
                }

                var pin = PinFromName(cellNameEntry);
                // PinFromName may return null here; the result is passed to AssignPinHelper as it
                // is.
                cellNameEntry.CanBeAssignedToTag = (cellNameEntry.CanBeInput || cellNameEntry.CanBeOutput) && AssignPinHelper.CanBeAssignedToTag(pin);
            }
        }

        public void UpdateEntriesFromInSightResults()
        {
            // With no results yet, nothing is added or removed.
            var results = InSight.Results;
            if (results == null)
            {
                return;
            }

            var cellCollection = results.Cells;
            var cellInfoIndexer = cellCollection.CreateCellInfoCollection();
            // The single | makes both calls run every time, so stale entries are deleted even when
            // new ones were added; either change republishes StableEntries.
            if (UpdateCellNameEntryCollection(cellCollection, cellInfoIndexer) | DeleteUnusedCellEntries(cellInfoIndexer))
            {
                UpdateStableEntries();
            }
        }

        /// <summary>
        /// Entries whose name is absent from the new cell info are first collected and then
        /// removed, since removing from _cellNameEntryList inside its own foreach would throw.
        /// Returns true when at least one was removed.
        /// </summary>
        private bool DeleteUnusedCellEntries([NotNull] SolmetorCellInfoCollection cellInfoCollection)
        {
            var list = new List<CellNameEntry>();
            foreach (var item in _cellNameEntryList)
            {
                var value = cellInfoCollection[item.Name];
                if (value == null)
                {
                    list.Add(item);
                }
            }

            foreach (var entry in list)
            {
                RemoveCellEntryFromList(entry);
            }

            return list.Count > 0;
        }

        /// <summary>
        /// New cell infos become entries only after the loop, keeping the list unchanged while it
        /// is searched. Returns true when anything was added or an existing entry changed.
        /// </summary>
        private bool UpdateCellNameEntryCollection([NotNull] SolmetorCellCollection cellCollection, [NotNull] SolmetorCellInfoCollection cellInfoCollection)
        {
            var shouldUpdateStableEntries = false;

            var newEntryList = new List<CellNameEntry>();

            foreach (SolmetorCellInfo cellInfoFromNewResult in (IEnumerable<INamedOperand>)cellInfoCollection)
            {
                // Matches by exact name; the first entry with that name is the one updated.
                var foundEntry = _cellNameEntryList.FirstOrDefault(e => e.Name == cellInfoFromNewResult.Name);
                if (foundEntry == null)
                {
                    newEntryList.Add(new CellNameEntry(DisplayNameValidationProvider, cellInfoFromNewResult, cellCollection[cellInfoFromNewResult.Location]));
                    continue;
                }

                if (UpdateEntryIfNeeded(foundEntry, cellInfoFromNewResult))
                {
                    shouldUpdateStableEntries = true;
                }
            }

            foreach (var newEntry in newEntryList)
            {
                AddCellEntryToList(newEntry);
            }

            return newEntryList.Count > 0 || shouldUpdateStableEntries;
        }

        /// <summary>
        /// Copies location, Input and Output from the new cell info where they differ and reports
        /// whether any did. The flag is cleared so these copies are not written back to the sheet
        /// through SetCellInfo.
        /// </summary>
        private bool UpdateEntryIfNeeded([NotNull] CellNameEntry existingEntry, [NotNull] SolmetorCellInfo cellInfoFromNewResult)
        {
            var shouldUpdateStableEntries = false;

            _shouldUpdateTags = false;
            try
            {
                if (!existingEntry.CellLocation.Equals(cellInfoFromNewResult.Location))
                {
                    existingEntry.CellLocation = cellInfoFromNewResult.Location;
                    shouldUpdateStableEntries = true;
                }

                if (existingEntry.Input != cellInfoFromNewResult.Input)
                {
                    existingEntry.Input = cellInfoFromNewResult.Input;
                    shouldUpdateStableEntries = true;
                }

                if (existingEntry.Output != cellInfoFromNewResult.Output)
                {
                    existingEntry.Output = cellInfoFromNewResult.Output;
                    shouldUpdateStableEntries = true;
                }
            }
            finally
            {
                _shouldUpdateTags = true;
            }

            return shouldUpdateStableEntries;
        }

        /// <summary>
        /// Used from outside: for a name already listed only Input and Output are copied and the
        /// location is kept. Unlike UpdateEntryIfNeeded, the flag stays set here, so any Input or
        /// Output change notification reaches the sheet write-back.
        /// </summary>
        public void AddCellEntryToList(SolmetorCellInfo tag, SolmetorCell cell)
        {
            var existingEntry = _cellNameEntryList.Find(e => e.Name.Equals(tag.Name));
            if (existingEntry != null)
            {
                existingEntry.Input = tag.Input;
                existingEntry.Output = tag.Output;
                return;
            }

            AddCellEntryToList(new CellNameEntry(DisplayNameValidationProvider, tag, cell));
        }

        /// <summary>
        /// Subscribes before adding, so the entry is handled from its first change, then sets its
        /// initial Tag from its pin.
        /// </summary>
        private void AddCellEntryToList([NotNull] CellNameEntry entry)
        {
            entry.PropertyChanged += CellNameEntry_PropertyChanged;
            entry.CellSelected += SelectedEntry_CellSelected;
            _cellNameEntryList.Add(entry);
            SetEntryTag(entry);
        }

        /// <summary>
        /// Unsubscribing stops a removed entry from driving the sheet or the display.
        /// </summary>
        private void RemoveCellEntryFromList([NotNull] CellNameEntry entry)
        {
            entry.PropertyChanged -= CellNameEntry_PropertyChanged;
            entry.CellSelected -= SelectedEntry_CellSelected;
            _cellNameEntryList.Remove(entry);
        }

        /// <summary>
        /// Inputs are searched first, so a name present in both dictionaries resolves to the input
        /// pin. Null when neither has it.
        /// </summary>
        private Pin PinFromName([CanBeNull] CellNameEntry entry)
        {
            if (entry == null)
            {
                return null;
            }

            Pin pin;
            if (_spreadsheetEditor.SpreadsheetBlock.Inputs.TryGetValue(entry.Name, out pin))
            {
                return pin;
            }

            _spreadsheetEditor.SpreadsheetBlock.Outputs.TryGetValue(entry.Name, out pin);
            return pin;
        }

        private void SelectedEntry_CellSelected([NotNull] object sender, EventArgs e)
        {
            var selectedEntry = sender as CellNameEntry;
            if (selectedEntry == null)
            {
                return;
            }

            // Moves the display's current cell to the entry's location and scrolls it into view.
            _spreadsheetEditor.Display.CurrentCell = selectedEntry.CellLocation;
            _spreadsheetEditor.Display.EnsureCellIsVisible(_spreadsheetEditor.Display.CurrentCell);
        }

        private void CellNameEntry_PropertyChanged([NotNull] object sender, [NotNull] PropertyChangedEventArgs e)
        {
            var cellEntry = sender as CellNameEntry;
            if (cellEntry == null)
            {
                return;
            }

            switch (e.PropertyName)
            {
                case nameof(CellNameEntry.Name):
                    // The entry's current Tag decides whether the pin under the new name gets a
                    // tag generated or disconnected.
                    if (_shouldUpdateTags)
                    {
                        var pin = PinFromName(cellEntry);
                        if (cellEntry.Tag)
                        {
                            _spreadsheetEditor.GenerateTag(pin);
                        }
                        else
                        {
                            _spreadsheetEditor.DisconnectTag(pin);
                        }
                    }
                    break;
                case nameof(CellNameEntry.Input):
                case nameof(CellNameEntry.Output):
                    if (!_shouldUpdateTags)
                    {
                        return;
                    }

                    // Built from the entry's current values, so one cell info carries both Input
                    // and Output whichever of them changed.
                    var cellInfo = new SolmetorCellInfo(cellEntry.CellLocation, cellEntry.Name, cellEntry.Input, cellEntry.Output);
                    this.InSight.CogSocket.Sheet.SetCellInfo(cellInfo);
                    break;
                case nameof(CellNameEntry.CellName):
                    // Cell info at the entry's location in the current results still holds the old
                    // name; with none there, nothing is renamed.
                    var existingCellInfo = this.InSight.Results.Cells.CreateCellInfoCollection()[cellEntry.CellLocation];
                    if (existingCellInfo == null)
                    {
                        return;
                    }

                    // The pin is renamed from the old name to the new before the sheet gets the
                    // new name and runs.
                    _spreadsheetEditor.SpreadsheetBlock.RenamePin(existingCellInfo.Name, cellEntry.Name);
                    this.InSight.CogSocket.Sheet.PutCellNameAndRunSheet(cellEntry.CellLocation, cellEntry.Name);
                    break;
            }
        }
        #endregion
    }
}
