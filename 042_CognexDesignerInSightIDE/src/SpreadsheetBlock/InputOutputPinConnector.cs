/*
 * Keeps a list of named spreadsheet cells in step with the sheet's cell info and with the input
 * and output pins of the spreadsheet block. UpdateEntriesFromInSightResults reads the current
 * results, adds entries for new named cells, refreshes location and input/output flags on known
 * ones, and drops entries whose names are gone. Edits made on an entry flow back through
 * entryPropertyChanged: tag changes generate or disconnect a tag, input/output changes rewrite the
 * cell info, and renames rename the pin and the cell. The canUpdate flag stops sync-driven changes
 * from being echoed back. Bound views read the StableEntries snapshot, which changes only when
 * UpdateStableEntries runs.
 */
using Cognex.Mvvm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Cognex.Designer.Sequences;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.ViewModels;
using Cognex.Designer.Sequences.Internal.PinOperations;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.InSight.Controls.Display;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
    public class InputOutputPinConnector : BaseViewModel
    {
        private readonly SpreadsheetEditor spreadsheetEditor;

        private readonly ICellNameValidationProvider cellNameValidationProvider;

        /// <summary>
        /// Working list of every tracked entry; each member has this object's handlers attached
        /// while it is in the list.
        /// </summary>
        private readonly List<CellNameEntry> entries = new List<CellNameEntry>();

        /// <summary>
        /// Array copy of entries exposed for binding, so views see a fixed set until
        /// UpdateStableEntries replaces it.
        /// </summary>
        private CellNameEntry[] stableEntries;

        private CellNameEntry selectedEntry;

        /// <summary>
        /// While false, entryPropertyChanged ignores Tag, Input and Output changes, because they
        /// come from the sheet or the pins and must not be written back.
        /// </summary>
        private bool canUpdate = true;

        public InputOutputPinConnector(SpreadsheetEditor spreadsheetEditor)
        {
            this.spreadsheetEditor = spreadsheetEditor;
            // Name checks on entries are validated against the display's sheet.
            this.cellNameValidationProvider = new DisplayNameValidationProvider(spreadsheetEditor.Display);
            this.DeleteSelectedEntryCommand = new RelayCommand(this.DeleteSelectedEntry);
        }

        private SolmetorInSight InSight => this.spreadsheetEditor.Display.InSight;

        public CellNameEntry[] StableEntries
        {
            get => this.stableEntries;
            private set => this.SetField(ref this.stableEntries, value, nameof(this.StableEntries));
        }

        public CellNameEntry SelectedEntry
        {
            get => this.selectedEntry;
            set => this.SetField(ref this.selectedEntry, value, nameof(this.SelectedEntry));
        }

        public ICommand DeleteSelectedEntryCommand { get; private set; }

        public void UpdateStableEntries()
        {
            this.StableEntries = this.entries.ToArray();
        }

        /// <summary>
        /// Tries defaultName, then defaultName1 up to defaultName9999, and returns the first that
        /// is not in existingNames, or null if all are taken; with "Tag" and "Tag1" taken the
        /// result is "Tag2". Matching is case-sensitive.
        /// </summary>
        public string GetUniqueTagName(List<string> existingNames, string defaultName)
        {
            string tagName = defaultName;
            string tag = existingNames.Find(e => e.Equals(tagName));
            if (tag != null)
            {
                for (int number = 1; number < 10000; number++)
                {
                    tagName = defaultName + number;
                    tag = existingNames.Find(e => e.Equals(tagName));
                    if (tag == null)
                    {
                        break;
                    }
                }

                if (tag != null)
                {
                    tagName = null;
                }
            }

            return tagName;
        }

        /// <summary>
        /// Same search as the overload above, but checked against the names of the tracked entries.
        /// </summary>
        public string GetUniqueTagName(string defaultName)
        {
            string tagName = defaultName;
            CellNameEntry entry = this.entries.Find(e => e.Name.Equals(tagName));
            if (entry != null)
            {
                for (int number = 1; number < 10000; number++)
                {
                    tagName = defaultName + number;
                    entry = this.entries.Find(e => e.Name.Equals(tagName));
                    if (entry == null)
                    {
                        break;
                    }
                }

                if (entry != null)
                {
                    tagName = null;
                }
            }

            return tagName;
        }

        public void UpdateEntryTag(string entryName)
        {
            CellNameEntry entry = this.entries.FirstOrDefault(e => e.Name == entryName);
            this.UpdateEntryTag(entry);
        }

        /// <summary>
        /// Sets Tag to true only when the entry's pin exists and uses a TagOperation; canUpdate is
        /// cleared so this sync does not call GenerateTag or DisconnectTag.
        /// </summary>
        private void UpdateEntryTag(CellNameEntry entry)
        {
            if (entry == null)
            {
                return;
            }

            Pin pin = GetPin(entry);
            try
            {
                this.canUpdate = false;
                entry.Tag = pin != null && pin.Operation is TagOperation;
            }
            finally
            {
                this.canUpdate = true;
            }
        }

        /// <summary>
        /// Clears the cell info on the sheet, builds a new result, then drops the entry and
        /// refreshes the snapshot; any exception is traced and swallowed, so the entry stays listed
        /// if the sheet call fails.
        /// </summary>
        private void DeleteSelectedEntry()
        {
            if (this.SelectedEntry == null)
            {
                return;
            }

            try
            {
                this.InSight.CogSocket.Sheet.ClearCellInfo(
                    this.SelectedEntry.CellLocation);
                this.InSight.MakeNewResult(false, false);
                this.RemoveTag(this.SelectedEntry);
                this.UpdateStableEntries();
            }
            catch (Exception e)
            {
                TracePlugIn.Error.TraceException(e);
            }
        }

        /// <summary>
        /// For entries whose name is still in the results, works out whether the cell may be an
        /// input, an output or assigned to a tag. A flag already set stays allowed even when the
        /// block can add no more pins of that kind.
        /// </summary>
        public void UpdateIsEditable(bool isRunMode)
        {
            if (this.InSight.Results == null)
            {
                return;
            }

            SolmetorCellCollection cellCollection = (SolmetorCellCollection)this.InSight.Results.Cells;
            SolmetorCellInfoCollection tagColection = (SolmetorCellInfoCollection)cellCollection.CreateCellInfoCollection();
            foreach (CellNameEntry entry in this.entries)
            {
                if (tagColection[entry.Name] == null)
                {
                    continue;
                }

                SolmetorCell cell = cellCollection[entry.CellLocation];
                entry.CanBeInput =
                    cell.CanBeInputPin() &&
                    (entry.Input || this.spreadsheetEditor.SpreadsheetBlock.CanAddInputs);
                // Clearing the flag here runs with canUpdate set, so if the entry raises
                // PropertyChanged the new cell info is written to the sheet.
                if (entry.Input && !cell.CanBeInputPin())
                {
                    entry.Input = false;
                }

                entry.CanBeOutput =
                    cell.CanBeOutputPin() &&
                    (entry.Output || this.spreadsheetEditor.SpreadsheetBlock.CanAddOutputs);
                if (entry.Output && cell.CannotBeOutputPin())
                {
                    entry.Output = false;
                }

                Pin pin = this.GetPin(entry);
                // Tag assignment also needs the entry to be eligible for at least one direction.
                entry.CanBeAssignedToTag = (entry.CanBeInput || entry.CanBeOutput) &&
                                           AssignPinHelper.CanBeAssignedToTag(pin);
            }
        }

        public void UpdateEntriesFromInSightResults()
        {
            if (this.InSight.Results == null)
            {
                return;
            }

            SolmetorCellCollection cellCollection =
                (SolmetorCellCollection)this.InSight.Results.Cells;
            SolmetorCellInfoCollection cellInfoCollection =
                (SolmetorCellInfoCollection)cellCollection.CreateCellInfoCollection();
            // The non-short-circuit | makes both steps run even when adding already reported a
            // change.
            if (this.AddNewCells(cellCollection, cellInfoCollection) | this.RemoveDeletedCells(cellInfoCollection))
            {
                this.UpdateStableEntries();
            }
        }

        /// <summary>
        /// Returns true if any entry was added or any known entry had its location, input or output
        /// changed.
        /// </summary>
        private bool AddNewCells(SolmetorCellCollection cellCollection, SolmetorCellInfoCollection cellInfoCollection)
        {
            bool changed = false;
            List<CellNameEntry> list = new List<CellNameEntry>();
            foreach (SolmetorCellInfo tag in cellInfoCollection)
            {
                // Entries are matched by name, so a renamed cell is seen as a new entry here and
                // its old entry is dropped by RemoveDeletedCells.
                CellNameEntry entry = this.entries.FirstOrDefault(e => e.Name == tag.Name);
                if (entry == null)
                {
                    list.Add(new CellNameEntry(this.cellNameValidationProvider, tag, cellCollection[tag.Location]));
                }
                else
                {
                    try
                    {
                        // Updates pulled from the sheet must not be pushed back to it, so the
                        // handler is silenced until the finally block.
                        this.canUpdate = false;
                        if (!entry.CellLocation.Equals(tag.Location))
                        {
                            entry.CellLocation = tag.Location;
                            changed = true;
                        }

                        if (entry.Input != tag.Input)
                        {
                            entry.Input = tag.Input;
                            changed = true;
                        }

                        if (entry.Output != tag.Output)
                        {
                            entry.Output = tag.Output;
                            changed = true;
                        }
                    }
                    finally
                    {
                        this.canUpdate = true;
                    }
                }
            }

            // New entries are attached only after the scan, and each gets its Tag set from its pin
            // by AddEntry.
            foreach (CellNameEntry entry in list)
            {
                this.AddEntry(entry);
            }

            return list.Count > 0 | changed;
        }

        /// <summary>
        /// Drops every entry whose name no longer appears in the cell info and returns true if any
        /// went.
        /// </summary>
        private bool RemoveDeletedCells(SolmetorCellInfoCollection cellInfoCollection)
        {
            // Removals are collected first because removing from entries while enumerating it
            // would throw.
            List<CellNameEntry> list = new List<CellNameEntry>();
            foreach (CellNameEntry entry in this.entries)
            {
                if (cellInfoCollection[entry.Name] == null)
                {
                    list.Add(entry);
                }
            }

            foreach (CellNameEntry entry in list)
            {
                this.RemoveTag(entry);
            }

            return list.Count() > 0;
        }

        /// <summary>
        /// Adds an entry for the cell, or copies the input and output flags onto the one with the
        /// same name; it does not refresh StableEntries, so the caller must call
        /// UpdateStableEntries for views to see it.
        /// </summary>
        public void AddCellEntryToList(SolmetorCellInfo tag, SolmetorCell cell)
        {
            CellNameEntry entry = this.entries.Find(e => e.Name.Equals(tag.Name));
            if (entry == null)
            {
                entry = new CellNameEntry(this.cellNameValidationProvider, tag, cell);
                this.AddEntry(entry);
            }
            else
            {
                // These assignments run with canUpdate set, so a raised change is written back to
                // the sheet.
                entry.Input = tag.Input;
                entry.Output = tag.Output;
            }
        }

        private void RemoveTag(CellNameEntry entry)
        {
            // Handlers are detached before removal so a dropped entry no longer drives the
            // display, the sheet or the pins.
            entry.CellSelected -= this.entryCellSelected;
            entry.PropertyChanged -= this.entryPropertyChanged;
            this.entries.Remove(entry);
        }

        /// <summary>
        /// Looks in the block's inputs first and then its outputs, so a name found in both yields
        /// the input pin; returns null when neither holds it.
        /// </summary>
        private Pin GetPin(CellNameEntry entry)
        {
            Pin pin;
            if (entry == null)
            {
                return null;
            }
            else if (this.spreadsheetEditor.SpreadsheetBlock.Inputs.TryGetValue(entry.Name, out pin))
            {
                return pin;
            }
            else
            {
                this.spreadsheetEditor.SpreadsheetBlock.Outputs.TryGetValue(entry.Name, out pin);
                return pin;
            }
        }

        /// <summary>
        /// Handlers are attached before UpdateEntryTag runs, but that call clears canUpdate, so
        /// setting Tag here does not create or remove a tag.
        /// </summary>
        private void AddEntry(CellNameEntry entry)
        {
            entry.PropertyChanged += this.entryPropertyChanged;
            this.entries.Add(entry);
            entry.CellSelected += this.entryCellSelected;
            this.UpdateEntryTag(entry);
        }

        private void entryCellSelected(object sender, EventArgs e)
        {
            CellNameEntry entry;

            if ((entry = sender as CellNameEntry) == null)
            {
                return;
            }

            // Moves the display's current cell to the entry's cell and scrolls it into view.
            this.spreadsheetEditor.Display.CurrentCell = entry.CellLocation;
            this.spreadsheetEditor.Display.EnsureCellIsVisible(this.spreadsheetEditor.Display.CurrentCell);
        }

        private void entryPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            CellNameEntry entry;
            if ((entry = sender as CellNameEntry) == null)
            {
                return;
            }

            if (e.PropertyName == nameof(entry.Tag))
            {
                if (!this.canUpdate)
                {
                    return;
                }

                Pin pin = GetPin(entry);
                if (entry.Tag)
                {
                    // A Tag set to true creates a tag for the pin and false disconnects it; pin
                    // may be null when the entry has no pin.
                    this.spreadsheetEditor.GenerateTag(pin);
                }
                else
                {
                    this.spreadsheetEditor.DisconnectTag(pin);
                }
            }
            else if (e.PropertyName == nameof(entry.Input))
            {
                if (!this.canUpdate)
                {
                    return;
                }

                // Input and output changes both rewrite the full cell info, carrying the other
                // flag unchanged.
                SolmetorCellInfo cellInfo = new SolmetorCellInfo(
                    entry.CellLocation,
                    entry.Name,
                    entry.Input,
                    entry.Output);
                this.InSight.CogSocket.Sheet.SetCellInfo(cellInfo);
            }
            else if (e.PropertyName == nameof(entry.Output))
            {
                if (!this.canUpdate)
                {
                    return;
                }

                SolmetorCellInfo cellInfo = new SolmetorCellInfo(
                    entry.CellLocation,
                    entry.Name,
                    entry.Input,
                    entry.Output);
                this.InSight.CogSocket.Sheet.SetCellInfo(cellInfo);
            }
            else if (e.PropertyName == nameof(entry.Name))
            {
                // The results still hold the old name at this location, so it is read first and
                // passed to RenamePin as the name to replace.
                SolmetorCellInfo result = ((SolmetorCellInfoCollection)this.InSight.Results.Cells.CreateCellInfoCollection())[entry.CellLocation];
                if (result == null)
                {
                    return;
                }

                // This branch is not guarded by canUpdate: every rename renames the pin, writes
                // the new name into the sheet and runs it.
                this.spreadsheetEditor.SpreadsheetBlock.RenamePin(result.Name, entry.Name);
                this.InSight.CogSocket.Sheet.PutCellNameAndRunSheet(entry.CellLocation, entry.Name);
            }
        }
    }
}
