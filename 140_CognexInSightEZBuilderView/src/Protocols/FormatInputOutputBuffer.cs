/*
 * Links a spreadsheet protocol block to formatted input and output buffers by managing tagged
 * cells found in the block's cell range. On the input side, each chosen property cell has its
 * original contents moved into a saved-control column. The property cell is then replaced by a
 * getter that reads one indexed value from the input buffer cell, and a reference column records
 * which property cell holds each index; restoring reverses the move. On the output side, format
 * elements are parsed from, and split across, the format output cells under a per-expression
 * element limit and a byte limit. Delete events prune inputs and outputs that point at cells being
 * removed, and Save and Restore carry both sides through a property table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    using EZBuilderView = Cognex.Explorer.InSight.EZBuilderView;

    /// <summary>
    /// Subclasses supply MaxBytes and may override GetDataFunction, IsModbus and the entry limits.
    /// Everything else works from the tagged locations resolved in the constructors, so a tag
    /// missing from the cell range leaves its location invalid and the feature that depends on it
    /// inactive.
    /// </summary>
    public abstract class FormatInputOutputBuffer : EasyBuilderProtocol
    {
        /// <summary>
        /// Rows in each reference and saved-control column; input index i sits at row offset i % 8
        /// of its column.
        /// </summary>
        private const int InputsPerColumn = 8;
        /// <summary>
        /// Cap on elements in one format output expression; the same constant also serves as the
        /// 16-input column boundary in GetReferenceLocation and GetSavedControlLocation.
        /// </summary>
        private const int MaximumNumberOfOutputPerExpression = 16;
        /// <summary>
        /// Tagged format output cells in the order the tag search returns them; elements are parsed
        /// from them and written to them in this order.
        /// </summary>
        readonly List<SolmetorCellLocation> mFormatOutputBuffers = new List<SolmetorCellLocation>();
        /// <summary>
        /// Top cells of the four reference columns, covering input indices 0-7, 8-15, 16-23 and
        /// 24-31; each row holds the location of the property cell using that index, or "0" when
        /// unused.
        /// </summary>
        SolmetorCellLocation mInputBufferGetValueLocation0 = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mInputBufferGetValueLocation8 = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mInputBufferGetValueLocation16 = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mInputBufferGetValueLocation24 = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Top cells of the matching saved-control columns, where each property cell's original
        /// expression and value are parked while the property reads from the input buffer.
        /// </summary>
        SolmetorCellLocation mInputBufferOriginalLocation0 = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mInputBufferOriginalLocation8 = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mInputBufferOriginalLocation16 = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mInputBufferOriginalLocation24 = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Byte limit for one output expression, used by SplitOutputBuffers; both constructors
        /// replace it according to the sensor version.
        /// </summary>
        readonly int mMaximumBytesPerOutputBuffer = 256;
        /// <summary>
        /// Number of usable input indices, set by UpdateMaxInputs to 0, 8, 16, 24 or 32; zero
        /// disables every loop over inputs.
        /// </summary>
        private int mMaxInputs;
        SolmetorCellLocation mFormatInputBufferLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mInputBufferLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mHighByteFirstLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mHighWordFirstLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Resolves every location from fixed tag names, sizes the input columns, then subscribes
        /// to three system events that DisposeInternal must later remove.
        /// </summary>
        public FormatInputOutputBuffer(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
            : base(easyBuilderSystem, cellRange, guid)
        {
            mFormatOutputBuffers = FindAllTaggedLocations(EZBuilderView.Internal.Strings.NL("FormatOutputBuffer"));
            mFormatInputBufferLocation = FindTaggedLocation(EZBuilderView.Internal.Strings.NL("FormatInputBuffer"));
            mInputBufferLocation = FindTaggedLocation(EZBuilderView.Internal.Strings.NL("InputBuffer"));
            mHighByteFirstLocation = FindTaggedLocation(EZBuilderView.Internal.Strings.NL("HighByteFirst"));
            mHighWordFirstLocation = FindTaggedLocation(EZBuilderView.Internal.Strings.NL("HighWordFirst"));

            mInputBufferGetValueLocation0 = FindTaggedLocation(EZBuilderView.Internal.Strings.NL("InputBufferGetValue0"));
            mInputBufferGetValueLocation8 = FindTaggedLocation(EZBuilderView.Internal.Strings.NL("InputBufferGetValue8"));
            mInputBufferGetValueLocation16 = FindTaggedLocation(EZBuilderView.Internal.Strings.NL("InputBufferGetValue16"));
            mInputBufferGetValueLocation24 = FindTaggedLocation(EZBuilderView.Internal.Strings.NL("InputBufferGetValue24"));

            mInputBufferOriginalLocation0 = FindTaggedLocation(EZBuilderView.Internal.Strings.NL("InputBufferOriginalParam0"));
            mInputBufferOriginalLocation8 = FindTaggedLocation(EZBuilderView.Internal.Strings.NL("InputBufferOriginalParam8"));
            mInputBufferOriginalLocation16 = FindTaggedLocation(EZBuilderView.Internal.Strings.NL("InputBufferOriginalParam16"));
            mInputBufferOriginalLocation24 = FindTaggedLocation(EZBuilderView.Internal.Strings.NL("InputBufferOriginalParam24"));

            // Sensors at or above version 4.4.0 allow 4000 bytes per output expression; older
            // sensors keep the smaller limit.
            mMaximumBytesPerOutputBuffer = easyBuilderSystem.InSight.Sensor.Version.CompareTo(4, 4, 0) >= 0 ? 4000 : 256; // Max Read response in Modbus is 256

            // Must follow the column lookups above, because it reads their validity.
            UpdateMaxInputs();
            mEasyBuilderSystem.ToolsChanged += new ToolsChangedEventHandler(mEasyBuilderSystem_ToolsChanged);
            mEasyBuilderSystem.PreSnippetDelete += new PreToolDeleteEventHandler(mEasyBuilderSystem_PreToolDelete);
            mEasyBuilderSystem.PreToolPropertyDelete += new PreToolPropertyDeleteEventHandler(mEasyBuilderSystem_PreToolPropertyDelete);
        }
        /// <summary>
        /// Same setup as the other constructor, but the tags are built from the caller's names:
        /// output cells use Format + outputTag + Buffer, the input format cell uses Format +
        /// inputTag + Buffer, and the input buffer tag is inputTag + Buffer. The base receives
        /// Guid.Empty as its guid.
        /// </summary>
        public FormatInputOutputBuffer(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, string inputTag, string outputTag)
            : base(easyBuilderSystem, cellRange, Guid.Empty)
        {
            string tag = EZBuilderView.Internal.Strings.NL("Format") + outputTag + EZBuilderView.Internal.Strings.NL("Buffer");
            mFormatOutputBuffers = FindAllTaggedLocations(tag);
            tag = EZBuilderView.Internal.Strings.NL("Format") + inputTag + EZBuilderView.Internal.Strings.NL("Buffer");
            mFormatInputBufferLocation = FindTaggedLocation(tag);
            tag = inputTag + EZBuilderView.Internal.Strings.NL("Buffer");
            mInputBufferLocation = FindTaggedLocation(tag);
            mHighByteFirstLocation = FindTaggedLocation(EZBuilderView.Internal.Strings.NL("HighByteFirst"));
            mHighWordFirstLocation = FindTaggedLocation(EZBuilderView.Internal.Strings.NL("HighWordFirst"));


            // tag still holds inputTag + Buffer from the input buffer lookup, so the column tags
            // extend that name.
            mInputBufferGetValueLocation0 = FindTaggedLocation(tag + EZBuilderView.Internal.Strings.NL("GetValue0"));
            mInputBufferGetValueLocation8 = FindTaggedLocation(tag + EZBuilderView.Internal.Strings.NL("GetValue8"));
            mInputBufferGetValueLocation16 = FindTaggedLocation(tag + EZBuilderView.Internal.Strings.NL("GetValue16"));
            mInputBufferGetValueLocation24 = FindTaggedLocation(tag + EZBuilderView.Internal.Strings.NL("GetValue24"));

            mInputBufferOriginalLocation0 = FindTaggedLocation(tag + EZBuilderView.Internal.Strings.NL("OriginalParam0"));
            mInputBufferOriginalLocation8 = FindTaggedLocation(tag + EZBuilderView.Internal.Strings.NL("OriginalParam8"));
            mInputBufferOriginalLocation16 = FindTaggedLocation(tag + EZBuilderView.Internal.Strings.NL("OriginalParam16"));
            mInputBufferOriginalLocation24 = FindTaggedLocation(tag + EZBuilderView.Internal.Strings.NL("OriginalParam24"));

            mMaximumBytesPerOutputBuffer = easyBuilderSystem.InSight.Sensor.Version.CompareTo(4, 4, 0) >= 0 ? 4000 : 256; // Max Read response in Modbus is 256

            UpdateMaxInputs();
            mEasyBuilderSystem.ToolsChanged += new ToolsChangedEventHandler(mEasyBuilderSystem_ToolsChanged);
            mEasyBuilderSystem.PreSnippetDelete += new PreToolDeleteEventHandler(mEasyBuilderSystem_PreToolDelete);
            mEasyBuilderSystem.PreToolPropertyDelete += new PreToolPropertyDeleteEventHandler(mEasyBuilderSystem_PreToolPropertyDelete);
        }

        /// <summary>
        /// Counts a column only while each reference column and its saved-control partner are both
        /// valid, and stops at the first gap. If column 8 is missing, columns 16 and 24 are ignored
        /// even when present. With column 0 missing, mMaxInputs keeps its default of 0.
        /// </summary>
        private void UpdateMaxInputs()
        {
            if (mInputBufferGetValueLocation0.IsValid && mInputBufferOriginalLocation0.IsValid)
            {
                mMaxInputs = InputsPerColumn;
                if (mInputBufferGetValueLocation8.IsValid && mInputBufferOriginalLocation8.IsValid)
                {
                    mMaxInputs = 16;
                    if (mInputBufferGetValueLocation16.IsValid && mInputBufferOriginalLocation16.IsValid)
                    {
                        mMaxInputs = 24;
                        if (mInputBufferGetValueLocation24.IsValid && mInputBufferOriginalLocation24.IsValid)
                        {
                            mMaxInputs = 32;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removing handlers through new delegate instances works because delegates compare equal
        /// by target and method.
        /// </summary>
        protected override void DisposeInternal()
        {
            mEasyBuilderSystem.ToolsChanged -= new ToolsChangedEventHandler(mEasyBuilderSystem_ToolsChanged);
            mEasyBuilderSystem.PreSnippetDelete -= new PreToolDeleteEventHandler(mEasyBuilderSystem_PreToolDelete);
            mEasyBuilderSystem.PreToolPropertyDelete -= new PreToolPropertyDeleteEventHandler(mEasyBuilderSystem_PreToolPropertyDelete);
            base.DisposeInternal();
        }

        /// <summary>
        /// Tells every tool which cells are currently input properties. The string flag is taken
        /// from the saved-control cell, because that cell holds the property's original control
        /// while the property cell itself holds the getter.
        /// </summary>
        private void mEasyBuilderSystem_ToolsChanged(object sender, EventArgs e)
        {
            List<EditCellLocation> editLocations = new List<EditCellLocation>();
            for (Int32 i = 0; i < MaxInputs; i++)
            {
                SolmetorCellLocation location = GetPropertyLocation(i);
                if (location.IsValid)
                {
                    SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[GetSavedControlLocation(i)];
                    editLocations.Add(new EditCellLocation(location, true, cell is SolmetorCellEditString));
                }
            }

            foreach (EasyBuilderTool tool in mEasyBuilderSystem.Tools)
            {
                tool.AddInputControls(editLocations);
            }
        }

        /// <summary>
        /// Both delete events share HandleDelete, which only needs to ask whether a location is
        /// among those being deleted.
        /// </summary>
        private void mEasyBuilderSystem_PreToolDelete(object sender, PreSnippetDeleteEventArgs e)
        {
            HandleDelete(e);
        }

        private void mEasyBuilderSystem_PreToolPropertyDelete(object sender, PreToolPropertyDeleteEventArgs e)
        {
            HandleDelete(e);
        }


        /// <summary>
        /// Runs before a snippet or tool property is deleted, so neither buffer keeps referring to
        /// a cell that is about to disappear. On the input side, the map spec taken from the format
        /// input cell's first argument is indexed in step with the input indices.
        /// </summary>
        private void HandleDelete(IEasyBuilderDeleteArgs iDeleteArgs)
        {
            // Handle format input commands
            if (mFormatInputBufferLocation.IsValid)
            {
                SolmetorCell formatCell = mEasyBuilderSystem.InSight.Results.Cells[mFormatInputBufferLocation];
                if (formatCell != null)
                {
                    string formatExpr = formatCell.GetExpression();
                    string pars = SolmetorParse.FindArg(formatExpr, 0);
                    List<SolmetorMapSpecElement> elements = FormatOutputBufferController.ParseMapSpec(pars);
                    bool inputsChanged = false;
                    List<SolmetorCellLocation> inputLocationsToKeep = new List<SolmetorCellLocation>();
                    // Walks indices from high to low, so RemoveAt on a higher index never shifts
                    // lower positions still to be visited, and Insert(0, ...) keeps the kept
                    // locations in ascending order. Example: inputs at indices 0, 1 and 2 with
                    // index 1 deleted leave map elements for 0 and 2 and a keep list of [loc0,
                    // loc2].
                    for (Int32 index = MaxInputs - 1; index >= 0; --index)
                    {
                        SolmetorCellLocation location = GetPropertyLocation(index);
                        if (location.IsValid)
                        {
                            if (iDeleteArgs.Contains(location))
                            {
                                inputsChanged = true;
                                elements.RemoveAt(index);
                            }
                            else
                            {
                                inputLocationsToKeep.Insert(0, location);
                            }
                        }
                    }
                    // Rewrites the format input expression, returns every property cell to its
                    // original contents, then re-saves the kept cells at compacted indices. In the
                    // example, loc0 stays at index 0 and loc2 moves to index 1, matching the
                    // shortened map spec.
                    if (inputsChanged)
                    {
                        string mapSpec = FormatOutputBufferController.AssembleMapSpec(mEasyBuilderSystem.InSight, elements);
                        string newCellExpression = String.Format(EZBuilderView.Internal.Strings.NL("FormatInputBuffer(\"{0}\")"), mapSpec);
                        mEasyBuilderSystem.InSight.SetExpression(mFormatInputBufferLocation, newCellExpression, false);
                        RestoreAllInputs();
                        for (int i = 0; i < inputLocationsToKeep.Count; i++)
                        {
                            SaveInputCell(i, inputLocationsToKeep[i]);
                        }
                    }
                }
            }

            // Handle format output commands
            List<FormatBufferElement> formatBufferElements = FormatBufferElements;
            // On the output side, elements whose argument is a deleted cell are dropped, and the
            // buffers are rewritten only when at least one element was dropped.
            bool outputChanged = false;
            List<FormatBufferElement> outputElements = new List<FormatBufferElement>();
            foreach (FormatBufferElement element in formatBufferElements)
            {
                // Output elements whose argument is not a cell location are always kept in
                // outputElements.
                SolmetorCellLocation location = SolmetorCellLocation.TryParse(element.ArgumentString);
                if (location.IsValid)
                {
                    if (iDeleteArgs.Contains(location))
                    {
                        outputChanged = true;
                    }
                    else
                    {
                        outputElements.Add(element);
                    }
                }
                else
                {
                    outputElements.Add(element);
                }
            }
            // Writing through FormatBufferElements re-splits the remaining elements across the
            // output cells and blanks any cell left over.
            if (outputChanged)
            {
                FormatBufferElements = outputElements;
            }
        }

        /// <summary>
        /// Gets the list of edit controls or null if there are no edit controls
        /// </summary>
        public override List<System.Windows.Forms.Control> GetEditControls()
        {
            // Each call creates new controls bound to the system, with the output control placed
            // first and the input control second.
            List<System.Windows.Forms.Control> editControls = new List<Control>();

            FormatOutputBufferControl formatOutputBufferControl = new FormatOutputBufferControl();
            formatOutputBufferControl.EZSystem = mEasyBuilderSystem;
            formatOutputBufferControl.Text = EZBuilderView.Internal.Strings.FormatOutputData();
            editControls.Add(formatOutputBufferControl);

            FormatInputBufferControl formatInputBufferControl = new FormatInputBufferControl();
            formatInputBufferControl.EZSystem = mEasyBuilderSystem;
            formatInputBufferControl.Text = EZBuilderView.Internal.Strings.FormatInputData();
            editControls.Add(formatInputBufferControl);

            return editControls;
        }

        /// <summary>
        /// Gets the list of input properties and their saved values (used to restore on unstamp).
        /// </summary>
        public override void GetInputs(Hashtable table)
        {
            // Maps each active property cell to its saved-control cell. Hashtable.Add throws
            // ArgumentException if the same property location appears under two indices.
            for (int index = 0; index < MaxInputs; index++)
            {
                SolmetorCellLocation location = GetPropertyLocation(index);
                if (location.IsValid)
                {
                    SolmetorCellLocation savedLocation = GetSavedControlLocation(index);
                    table.Add(location, savedLocation);
                }
            }
        }

        #region IProperties
        /// <summary>
        /// Called to save the snippet settings to the templace
        /// </summary>
        /// <param name="props">A hash of properties to add to</param>
        public override void Save(Hashtable props)
        {
            // The input entries are written only when the format input cell exists; Restore
            // requires both input keys before touching the input side.
            if (mFormatInputBufferLocation.IsValid)
            {
                SolmetorCell formatCell = mEasyBuilderSystem.InSight.Results.Cells[mFormatInputBufferLocation];
                if (formatCell != null)
                {
                    string formatExpr = formatCell.GetExpression();

                    // Save the cell expr
                    props.Add(EZBuilderView.Internal.Strings.NL("FormatInputBufferExpression"), formatExpr);

                    // Save the signal tags
                    List<string> signalNames = new List<string>();
                    // Signals are stored by symbolic tag name when the property cell has one, and
                    // by its location text otherwise. Only indices with a valid property location
                    // are listed, so positions in the list are compacted.
                    for (int index = 0; index < MaxInputs; index++)
                    {
                        SolmetorCellLocation location = GetPropertyLocation(index);
                        if (location.IsValid)
                        {
                            SolmetorSymbolicTag tag = mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[location];
                            if (tag != null)
                            {
                                signalNames.Add(tag.Name);
                            }
                            else
                            {
                                signalNames.Add(location.ToString());
                            }
                        }
                    }
                    props.Add(EZBuilderView.Internal.Strings.NL("FormatInputBufferSignals"), signalNames);
                }
            }

            // Output elements are always saved, each converted to FormatOutputBufferSignal form
            // through the InSight connection.
            List<FormatBufferElement> formatBufferElements = FormatBufferElements;
            List<FormatOutputBufferSignal> persistedSignals = new List<FormatOutputBufferSignal>();
            foreach (FormatBufferElement element in formatBufferElements)
            {
                persistedSignals.Add(new FormatOutputBufferSignal(mEasyBuilderSystem.InSight, element));
            }
            props.Add(EZBuilderView.Internal.Strings.NL("FormatBufferElements"), persistedSignals);

            // After saving, every property cell gets its original contents back and all reference
            // and saved rows are reset to "0".
            RestoreAllInputs();
        }

        /// <summary>
        /// Called to restore the template settings to the snippet
        /// </summary>
        /// <param name="props">A hash of properties to retrieve</param>
        public override void Restore(Hashtable props)
        {
            // Both input entries must be present and non-empty before the input side is rewritten;
            // otherwise only the output side is restored.
            string formatExpr = props[EZBuilderView.Internal.Strings.NL("FormatInputBufferExpression")] as string;
            List<string> signalNames = props[EZBuilderView.Internal.Strings.NL("FormatInputBufferSignals")] as List<string>;
            if (!String.IsNullOrEmpty(formatExpr) && signalNames != null && signalNames.Count > 0)
            {
                // Write the cell expr
                mEasyBuilderSystem.InSight.SetExpression(mFormatInputBufferLocation, formatExpr, false);
                // Write the values
                for (Int32 index = 0; index < signalNames.Count; ++index)
                {
                    // Each entry's position is its input index. Only entries that do not parse as
                    // a cell location are looked up as symbolic tags, so location entries and
                    // names with no matching tag leave their index unfilled.
                    string pulse = signalNames[index];
                    SolmetorCellLocation location = SolmetorCellLocation.TryParse(pulse);
                    if (!location.IsValid)
                    {
                        SolmetorSymbolicTag tag = mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[pulse];
                        if (tag != null)
                        {
                            SaveInputCell(index, tag.Location);
                        }
                    }
                }
            }

            // A missing output entry, or one of another type, leaves the output cells unchanged.
            List<FormatOutputBufferSignal> persistedSignals = props[EZBuilderView.Internal.Strings.NL("FormatBufferElements")] as List<FormatOutputBufferSignal>;
            if (persistedSignals != null)
            {
                List<FormatBufferElement> formatBufferElements = new List<FormatBufferElement>();
                foreach (FormatOutputBufferSignal persistedSignal in persistedSignals)
                {
                    formatBufferElements.Add(persistedSignal.GetFormatBufferElement(mEasyBuilderSystem.InSight));
                }

                FormatBufferElements = formatBufferElements;
            }

            mEasyBuilderSystem.UpdateResults();
        }
        #endregion

        /// <summary>
        /// Get/set the list of <see cref="FormatBufferElement"/>, the data sent in modbus snippet
        /// </summary>
        public List<FormatBufferElement> FormatBufferElements
        {
            // Concatenates the elements parsed from every output cell in cell order. Missing
            // cells, and cells that parse to nothing, add nothing, so a block without output cells
            // reads as an empty list.
            get
            {
                List<FormatBufferElement> elements = new List<FormatBufferElement>();

                foreach (SolmetorCellLocation formatBufferLocation in mFormatOutputBuffers)
                {
                    SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[formatBufferLocation];
                    if (cell != null)
                    {
                        List<FormatBufferElement> cellElements = FormatOutputBufferController.ParseExpression(cell.GetExpression(), mEasyBuilderSystem.Display.SheetContext);
                        if (cellElements.Count > 0)
                        {
                            elements.AddRange(cellElements.ToArray());
                        }
                    }
                }

                return elements;
            }
            set
            {
                // Splits the list and writes it across the output cells; chunks that do not fit
                // are dropped after a warning.
                WriteFormatOutputBuffers(value);
            }
        }
        public SolmetorCellLocation FormatInputBufferCellLocation
        {
            get
            {
                return mFormatInputBufferLocation;
            }
        }
        public SolmetorCellLocation InputBufferCellLocation
        {
            get
            {
                return mInputBufferLocation;
            }
        }
        /// <summary>
        /// The property location for an index is whatever cell location the reference row's
        /// expression parses to. A reset row of "0", an index at or beyond MaxInputs, a missing
        /// reference column or no InSight connection all yield Invalid.
        /// </summary>
        public SolmetorCellLocation GetPropertyLocation(Int32 index)
        {
            SolmetorCellLocation inputLocation = SolmetorCellLocation.Invalid;

            SolmetorCellLocation refLocation = GetReferenceLocation(index);
            {
                if (refLocation.IsValid && mEasyBuilderSystem.InSight != null)
                {
                    SolmetorCell inputCell = mEasyBuilderSystem.InSight.Results.Cells[refLocation];
                    if (inputCell != null)
                    {
                        inputLocation = SolmetorCellLocation.TryParse(inputCell.GetExpression());
                    }
                }
            }

            return inputLocation;
        }

        /// <summary>
        /// Gets the maximum number of inputs (internal and external)
        /// </summary>
        public int MaxInputs
        {
            get
            {
                return mMaxInputs;
            }
        }

        /// <summary>
        /// Writes the saved input and data reference cells
        /// </summary>
        public void SaveInputCell(Int32 index, SolmetorCellLocation propertyLocation)
        {
            // Does nothing unless the reference row, the saved row and the input buffer all exist.
            // Order matters: the property cell's contents are copied to the saved row before the
            // getter overwrites them.
            SolmetorCellLocation inputRefLocation = GetReferenceLocation(index);
            SolmetorCellLocation savedLocation = GetSavedControlLocation(index);
            if (inputRefLocation.IsValid && savedLocation.IsValid && mInputBufferLocation.IsValid)
            {
                MoveCell(propertyLocation, savedLocation);
                string func = GetDataFunction;
                // Example for index 3: the property cell receives the getter name applied to the
                // input buffer location and 3, so it reads the value at index 3 of the input
                // buffer.
                string getterFunc = String.Format(EZBuilderView.Internal.Strings.NL("{0}({1},{2})"), func, mInputBufferLocation.ToString(true, true), index.ToString());
                string setterFunc = getterFunc;
                // A property inside the acquisition block's cell range is wrapped in Latch(A0,
                // ...) unless the getter's function is flagged as a structure.
                if (mEasyBuilderSystem.Acquisition != null)
                {
                    if (mEasyBuilderSystem.Acquisition.CellRange.Contains(propertyLocation))
                    {
                        SolmetorFunction solmetorFunc = mEasyBuilderSystem.InSight.GetInternalIsp().FunctionTable.FindFunction(getterFunc);
                        if (!solmetorFunc.Structure)
                        {
                            setterFunc = String.Format(EZBuilderView.Internal.Strings.NL("Latch(A0,{0})"), getterFunc);
                        }
                    }
                }
                mEasyBuilderSystem.InSight.SetExpression(propertyLocation, setterFunc, false);
                // The reference row is written last; once it names the property cell,
                // GetPropertyLocation and every loop over inputs treat this index as occupied.
                mEasyBuilderSystem.InSight.SetExpression(inputRefLocation, propertyLocation.ToString(true, true), true);
            }
        }

        /// <summary>
        /// Restores the saved input cells
        /// </summary>
        public void RestoreAllInputs()
        {
            // Visits every index up to MaxInputs, including unused ones, whose reference and saved
            // rows are still reset to "0".
            for (Int32 cellInputIndex = 0; cellInputIndex < MaxInputs; cellInputIndex++)
            {
                RestoreInputCell(cellInputIndex);
            }
        }

        /// <summary>
        /// Internal class used to keep track of what needs to be written into input cells.
        /// </summary>
        internal class PropertyData
        {
            /// <summary>
            /// Snapshot of one input's target cell, taken before any cell is rewritten, so
            /// SetAllInputs can reorder inputs without one write destroying data that another index
            /// still needs.
            /// </summary>
            readonly SolmetorInSight mInSight;
            SolmetorCellLocation mPropertyLocation = SolmetorCellLocation.Invalid;
            readonly string mPropertyExpression = String.Empty;

            /// <summary>
            /// Typed value of the snapshot. Only the field matching the cell's type is filled; the
            /// others keep these defaults of false, Int32.MaxValue, null and NaN.
            /// </summary>
            readonly bool mBool;
            readonly int mInteger = Int32.MaxValue;
            readonly string mString;
            readonly float mFloat = Single.NaN;

            readonly Type mOriginalType;

            /// <summary>
            /// An empty snapshot, whose Write resets the index's reference and saved rows to "0".
            /// </summary>
            internal PropertyData(SolmetorInSight inSight)
                :
                this(inSight, SolmetorCellLocation.Invalid, SolmetorCellLocation.Invalid)
            {
            }
            /// <summary>
            /// Snapshot of a cell that is not yet an input, so the cell's own expression and value
            /// are captured.
            /// </summary>
            internal PropertyData(SolmetorInSight inSight, SolmetorCellLocation propertyLocation)
                :
                this(inSight, propertyLocation, SolmetorCellLocation.Invalid)
            {
            }

            /// <summary>
            /// The saved-control row is read in preference to the property cell when it is valid,
            /// because an existing input keeps its original contents there while the property cell
            /// holds the getter.
            /// </summary>
            internal PropertyData(SolmetorInSight inSight, SolmetorCellLocation propertyLocation, SolmetorCellLocation savedControlLocation)
            {
                mInSight = inSight;
                mPropertyLocation = propertyLocation;

                SolmetorCellLocation savedLocation = propertyLocation;
                if (savedControlLocation.IsValid)
                {
                    savedLocation = savedControlLocation;
                }
                if (savedLocation.IsValid)
                {
                    SolmetorCell savedCell = mInSight.Results.Cells[savedLocation];
                    if (savedCell != null)
                    {
                        mPropertyExpression = savedCell.GetExpression();
                        mOriginalType = savedCell.GetType();
                        // The type tests are exact matches, so a cell of any other type, including
                        // a derived type, is captured as an expression only, with no value.
                        if (mOriginalType == typeof(SolmetorCellEditString))
                        {
                            SolmetorCellEditString editString = (SolmetorCellEditString)savedCell;
                            mString = editString.Text;
                        }
                        else if (mOriginalType == typeof(SolmetorCellEditFloat))
                        {
                            SolmetorCellEditFloat editFloat = (SolmetorCellEditFloat)savedCell;
                            mFloat = editFloat.Value;
                        }
                        else if (mOriginalType == typeof(SolmetorCellEditInt))
                        {
                            SolmetorCellEditInt editInt = (SolmetorCellEditInt)savedCell;
                            mInteger = editInt.Value;
                        }
                        else if (mOriginalType == typeof(SolmetorCellListBox))
                        {
                            SolmetorCellListBox listBox = (SolmetorCellListBox)savedCell;
                            mInteger = listBox.Value;
                        }
                        else if (mOriginalType == typeof(SolmetorCellCheckBox))
                        {
                            SolmetorCellCheckBox checkBox = (SolmetorCellCheckBox)savedCell;
                            mBool = checkBox.Checked;
                        }
                    }
                }
            }

            /// <summary>
            /// Re-establishes the index in order: getter into the property cell, property location
            /// into the reference row, then the original expression followed by the original value
            /// into the saved row. An empty snapshot only resets both rows to "0".
            /// </summary>
            internal void Write(string getterFunction, Int32 index, SolmetorCellLocation inputBufferLocation, SolmetorCellLocation refLocation, SolmetorCellLocation savedControlLocation)
            {
                if (mPropertyLocation.IsValid)
                {
                    string getterFunc = String.Format(EZBuilderView.Internal.Strings.NL("{0}({1},{2})"), getterFunction, inputBufferLocation.ToString(true, true), index.ToString());
                    WriteExpression(mPropertyLocation, getterFunc);
                    WriteExpression(refLocation, mPropertyLocation.ToString());
                    WriteExpression(savedControlLocation, mPropertyExpression);
                    WriteValue(savedControlLocation);
                }
                else
                {
                    WriteExpression(refLocation, "0");
                    WriteExpression(savedControlLocation, "0");
                }
            }
            /// <summary>
            /// Skips the write when the cell already holds exactly this expression (case-sensitive
            /// comparison), and always writes when the cell is missing.
            /// </summary>
            private void WriteExpression(SolmetorCellLocation loc, string expr)
            {
                bool save = true;
                SolmetorCell cell = mInSight.Results.Cells[loc];
                if (cell != null)
                {
                    string cellExpr = cell.GetExpression();
                    if (expr.Equals(cellExpr))
                    {
                        save = false;
                    }
                }
                if (save)
                {
                    mInSight.SetExpression(loc, expr, true);
                }
            }
            /// <summary>
            /// Applies the captured value according to the saved cell's current type. The listed
            /// connection, lock, argument and expression failures are swallowed, so the remaining
            /// indices are still written.
            /// </summary>
            private void WriteValue(SolmetorCellLocation savedControlLocation)
            {
                if (savedControlLocation.IsValid)
                {
                    SolmetorCell savedCell = mInSight.Results.Cells[savedControlLocation];
                    if (savedCell != null)
                    {
                        Type t = savedCell.GetType();
                        try
                        {
                            if (t == typeof(SolmetorCellEditString))
                                mInSight.SetString(savedControlLocation, mString);
                            else if (t == typeof(SolmetorCellEditFloat))
                                mInSight.SetFloat(savedControlLocation, mFloat);
                            else if (t == typeof(SolmetorCellEditInt))
                                mInSight.SetInteger(savedControlLocation, mInteger);
                            else if (t == typeof(SolmetorCellListBox))
                                mInSight.SetListBoxIndex(savedControlLocation, mInteger);
                            else if (t == typeof(SolmetorCellCheckBox))
                                mInSight.SetCheckBox(savedControlLocation, mBool);
                        }
                        catch (SolmetorNetworkException) { }
                        catch (SolmetorNotConnectedException) { }
                        catch (ArgumentException) { }
                        catch (SolmetorExpressionException) { }
                        catch (SolmetorInSightLockedException) { }
                    }
                }
            }

        }

        /// <summary>
        /// Sets the saved input cells in order from the list passed.
        /// </summary>
        /// <param name="inputLocations">The new saved inputs</param>
        public void SetAllInputs(List<SolmetorCellLocation> inputLocations)
        {
            // Works in three passes: snapshot, fill gaps, write. Example with current inputs [B5,
            // C5] and new list [C5, D5]: B5 is restored because it is not in the list, and C5's
            // snapshot, read from its saved row, goes to index 0. Index 1 takes a fresh snapshot
            // of D5 from its own cell, and every later index gets an empty snapshot and is reset.
            PropertyData[] data = new PropertyData[MaxInputs];

            for (int i = 0; i < data.Length; i++)
            {
                SolmetorCellLocation propertyLocation = GetPropertyLocation(i);
                if (propertyLocation.IsValid)
                {
                    int newIndex = inputLocations.IndexOf(propertyLocation);
                    if (newIndex == -1)
                    {
                        RestoreInputCell(i);
                    }
                    else
                    {
                        data[newIndex] = new PropertyData(mEasyBuilderSystem.InSight, propertyLocation, GetSavedControlLocation(i));
                    }
                }
            }

            // Indices not claimed by an existing input take the new list's entry at that position,
            // or an empty snapshot past the list's end, so every slot is non-null before writing.
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] == null)
                {
                    if (i < inputLocations.Count)
                    {
                        data[i] = new PropertyData(mEasyBuilderSystem.InSight, inputLocations[i]);
                    }
                    else
                    {
                        data[i] = new PropertyData(mEasyBuilderSystem.InSight);
                    }
                }
            }

            // Writing starts only after every snapshot exists, so a saved row overwritten for one
            // index is never read afterwards for another.
            for (int i = 0; i < data.Length; i++)
            {
                data[i].Write(GetDataFunction, i, mInputBufferLocation, GetReferenceLocation(i), GetSavedControlLocation(i));
            }
        }

        /// <summary>
        /// Returns GetBufferData only when the sensor's function table contains it, otherwise null;
        /// the property is virtual, so derived protocols can supply another getter.
        /// </summary>
        public virtual string GetDataFunction
        {
            get
            {
                string getter = EZBuilderView.Internal.Strings.NL("GetBufferData");
                SolmetorFunction getterFunc = mEasyBuilderSystem.InSight.GetInternalIsp().FunctionTable.FindFunction(getter);
                if (getterFunc == null)
                {
                    getter = null;
                }
                return getter;
            }
        }

        public virtual Int32 MaxBytesPerEntry
        {
            get
            {
                return MaxBytes;
            }
        }

        public virtual Int32 MaxEntries
        {
            get
            {
                // Example: three output cells allow 3 × 16 = 48 entries.
                return mFormatOutputBuffers.Count * MaximumNumberOfOutputPerExpression;
            }
        }

        public abstract Int32 MaxBytes { get; }

        /// <summary>
        /// Linear scan over the reference rows; each step reads and parses one reference cell
        /// expression.
        /// </summary>
        public bool IsInputLocation(SolmetorCellLocation loc)
        {
            bool isInput = false;
            for (int index = 0; index < MaxInputs; index++)
            {
                SolmetorCellLocation location = GetPropertyLocation(index);
                if (loc.Equals(location))
                {
                    isInput = true;
                    break;
                }
            }
            return isInput;
        }

        /// <summary>
        /// Chooses the reference column by index range and adds index % 8 to its row. Example:
        /// index 19 is at least 16 but below 24, so it uses the column tagged 16 at row offset 3.
        /// Indices at or beyond MaxInputs return Invalid.
        /// </summary>
        private SolmetorCellLocation GetReferenceLocation(int index)
        {
            SolmetorCellLocation inputRefLocation = SolmetorCellLocation.Invalid;
            if (index < MaxInputs)
            {
                inputRefLocation = mInputBufferGetValueLocation0;
                if (index >= 24)
                {
                    inputRefLocation = mInputBufferGetValueLocation24;
                }
                else if (index >= MaximumNumberOfOutputPerExpression)
                {
                    inputRefLocation = mInputBufferGetValueLocation16;
                }
                else if (index >= InputsPerColumn)
                {
                    inputRefLocation = mInputBufferGetValueLocation8;
                }
                if (inputRefLocation.IsValid)
                {
                    inputRefLocation.Row += index % InputsPerColumn;
                }
            }
            return inputRefLocation;
        }

        /// <summary>
        /// Applies the same column and row arithmetic as GetReferenceLocation to the saved-control
        /// columns, so the reference row and saved row for one index share the same row offset.
        /// </summary>
        public SolmetorCellLocation GetSavedControlLocation(int index)
        {
            SolmetorCellLocation inputRefLocation = SolmetorCellLocation.Invalid;
            if (index < MaxInputs)
            {
                inputRefLocation = mInputBufferOriginalLocation0;
                if (index >= 24)
                {
                    inputRefLocation = mInputBufferOriginalLocation24;
                }
                else if (index >= MaximumNumberOfOutputPerExpression)
                {
                    inputRefLocation = mInputBufferOriginalLocation16;
                }
                else if (index >= InputsPerColumn)
                {
                    inputRefLocation = mInputBufferOriginalLocation8;
                }
                if (inputRefLocation.IsValid)
                {
                    inputRefLocation.Row += index % InputsPerColumn;
                }
            }
            return inputRefLocation;
        }

        /// <summary>
        /// Reads the property location before resetting the reference row, because a row reset to
        /// "0" makes the index look unused. With no property cell at this index, the move is
        /// skipped but both rows are still reset.
        /// </summary>
        public void RestoreInputCell(int index)
        {
            SolmetorCellLocation destinationCellLocation = GetPropertyLocation(index);
            SolmetorCellLocation inputRefLocation = GetReferenceLocation(index);
            SolmetorCellLocation savedLocation = GetSavedControlLocation(index);

            MoveCell(savedLocation, destinationCellLocation);

            mEasyBuilderSystem.InSight.SetExpression(inputRefLocation, EZBuilderView.Internal.Strings.NL("0"), false);
            mEasyBuilderSystem.InSight.SetExpression(savedLocation, EZBuilderView.Internal.Strings.NL("0"), true);
        }

        /// <summary>
        /// Copies the expression first, then the value. A disabled destination is enabled for the
        /// value write, and its cell state is put back afterwards.
        /// </summary>
        public void MoveCell(SolmetorCellLocation srcLocation, SolmetorCellLocation dstLocation)
        {
            if (srcLocation.IsValid && dstLocation.IsValid)
            {
                SolmetorCell srcCell = mEasyBuilderSystem.InSight.Results.Cells[srcLocation];
                if (srcCell != null)
                {
                    string expr = srcCell.GetExpression();

                    mEasyBuilderSystem.InSight.SetExpression(dstLocation, expr, true);

                    // Look for edit cells that are disabled. Then we need to save the cell state (global/local) and enable the cell.
                    // Then the value can be written before restoring the cell state.
                    SolmetorCell dstCell = mEasyBuilderSystem.InSight.Results.Cells[dstLocation];
                    bool enabled = dstCell.Enabled;

                    bool addToGlobalState = false;
                    SolmetorCellLocation globalStateCellLocation = SolmetorCellLocation.Invalid;
                    if (!enabled)
                    {
                        string cellRef = dstCell.CellStateReference;
                        if (cellRef != null)
                        {
                            globalStateCellLocation = SolmetorCellLocation.TryParse(cellRef);
                            // The state reference is treated as global when it contains "$", and
                            // that choice is passed back when the state is restored.
                            addToGlobalState = (cellRef.IndexOf("$") > -1);
                        }

                        mEasyBuilderSystem.InSight.SetCellState(dstLocation, true);
                    }

                    WriteValueToCell(srcLocation, dstLocation);

                    if (!enabled)
                    {
                        if (globalStateCellLocation.IsValid)
                        {
                            mEasyBuilderSystem.InSight.SetCellState(dstLocation, globalStateCellLocation, addToGlobalState, addToGlobalState);
                        }
                        else
                        {
                            // Without a parseable state reference, the cell is simply disabled
                            // again.
                            mEasyBuilderSystem.InSight.SetCellState(dstLocation, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies values only for the five edit control types, matched exactly; any other cell
        /// keeps just the expression copied by MoveCell. A swallowed failure leaves the expression
        /// copied but the value unchanged.
        /// </summary>
        private void WriteValueToCell(SolmetorCellLocation srcLocation, SolmetorCellLocation dstLocation)
        {
            if (srcLocation.IsValid && dstLocation.IsValid)
            {
                SolmetorCell srcCell = mEasyBuilderSystem.InSight.Results.Cells[srcLocation];
                if (srcCell != null)
                {
                    Type t = srcCell.GetType();

                    try
                    {
                        if (t == typeof(SolmetorCellEditString))
                        {
                            SolmetorCellEditString solmetorCellEditString = (SolmetorCellEditString)srcCell;
                            mEasyBuilderSystem.InSight.SetString(dstLocation, solmetorCellEditString.Text);
                        }
                        else if (t == typeof(SolmetorCellEditFloat))
                        {
                            SolmetorCellEditFloat solmetorCellEditFloat = (SolmetorCellEditFloat)srcCell;
                            mEasyBuilderSystem.InSight.SetFloat(dstLocation, solmetorCellEditFloat.Value);
                        }
                        else if (t == typeof(SolmetorCellEditInt))
                        {
                            SolmetorCellEditInt solmetorCellEditInt = (SolmetorCellEditInt)srcCell;
                            mEasyBuilderSystem.InSight.SetInteger(dstLocation, solmetorCellEditInt.Value);
                        }
                        else if (t == typeof(SolmetorCellListBox))
                        {
                            SolmetorCellListBox solmetorCellListBox = (SolmetorCellListBox)srcCell;
                            mEasyBuilderSystem.InSight.SetListBoxIndex(dstLocation, solmetorCellListBox.Value);
                        }
                        else if (t == typeof(SolmetorCellCheckBox))
                        {
                            SolmetorCellCheckBox solmetorCellCheckBox = (SolmetorCellCheckBox)srcCell;
                            mEasyBuilderSystem.InSight.SetCheckBox(dstLocation, solmetorCellCheckBox.Checked);
                        }
                    }
                    catch (SolmetorNetworkException) { }
                    catch (SolmetorNotConnectedException) { }
                    catch (ArgumentException) { }
                    catch (SolmetorExpressionException) { }
                    catch (SolmetorInSightLockedException) { }
                }
            }
        }

        public virtual bool IsModbus
        {
            get
            {
                // Virtual default; this base class reports false.
                return false;
            }
        }

        /// <summary>
        /// Reads false when the tag is missing or the cell is not a checkbox, and the setter does
        /// nothing without the tag.
        /// </summary>
        public bool HighByteFirst
        {
            get
            {
                bool res = false;
                if (mHighByteFirstLocation.IsValid)
                {
                    SolmetorCellCheckBox highByteCheckBox = mEasyBuilderSystem.InSight.Results.Cells[mHighByteFirstLocation] as SolmetorCellCheckBox;
                    if (highByteCheckBox != null)
                    {
                        res = highByteCheckBox.Checked;
                    }
                }
                return res;
            }
            set
            {
                if (mHighByteFirstLocation.IsValid)
                {
                    mEasyBuilderSystem.InSight.SetCheckBox(mHighByteFirstLocation, value);
                }
            }
        }

        /// <summary>
        /// Follows the same rules as HighByteFirst, using the word-order checkbox.
        /// </summary>
        public bool HighWordFirst
        {
            get
            {
                bool res = false;
                if (mHighWordFirstLocation.IsValid)
                {
                    SolmetorCellCheckBox highWordCheckBox = mEasyBuilderSystem.InSight.Results.Cells[mHighWordFirstLocation] as SolmetorCellCheckBox;
                    if (highWordCheckBox != null)
                    {
                        res = highWordCheckBox.Checked;
                    }
                }
                return res;
            }
            set
            {
                if (mHighWordFirstLocation.IsValid)
                {
                    mEasyBuilderSystem.InSight.SetCheckBox(mHighWordFirstLocation, value);
                }
            }
        }

        /// <summary>
        /// Nothing is written when there are no output cells. Chunks beyond the number of output
        /// cells are dropped after a warning, and cells after the last chunk get an expression
        /// assembled from no elements. Example: three output cells and one chunk give cell 0 the
        /// chunk and cells 1 and 2 empty expressions.
        /// </summary>
        private void WriteFormatOutputBuffers(List<FormatBufferElement> elements)
        {
            if (mFormatOutputBuffers.Count > 0)
            {
                int outputCellIndex = 0;
                FormatBufferElement[][] outputBuffers = SplitOutputBuffers(elements.ToArray());

                if (outputBuffers.Length > mFormatOutputBuffers.Count)
                {
                    SolmetorMessageBox.Show(EZBuilderView.Internal.Strings.FormatItemsCouldNotBeStored(
                                               ), EZBuilderView.Internal.Strings.FormatItemsCouldNotBeStoredCaption(), SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                }
                foreach (FormatBufferElement[] buffer in outputBuffers)
                {
                    string expr = FormatOutputBufferController.AssembleExpression(mEasyBuilderSystem.InSight, mEasyBuilderSystem.Display.SheetContext, buffer, true);

                    UpdateFormatOutputExpression(mFormatOutputBuffers[outputCellIndex], expr);
                    ++outputCellIndex;
                    if (outputCellIndex >= mFormatOutputBuffers.Count) break;
                }
                if (outputCellIndex < mFormatOutputBuffers.Count)
                {
                    // Clear out any extra cells.
                    List<FormatBufferElement> clearElements = new List<FormatBufferElement>();
                    // The loop variable and outputCellIndex advance together, so indexing by
                    // outputCellIndex addresses each remaining cell exactly once.
                    for (int i = outputCellIndex; i < mFormatOutputBuffers.Count; ++i)
                    {
                        string expr = FormatOutputBufferController.AssembleExpression(mEasyBuilderSystem.InSight, mEasyBuilderSystem.Display.SheetContext, clearElements.ToArray(), true);

                        UpdateFormatOutputExpression(mFormatOutputBuffers[outputCellIndex], expr);
                        ++outputCellIndex;
                    }
                }
            }
        }

        public bool CheckElements(FormatBufferElement[] elements, out String errorString)
        {
            // Runs the same split as a write but touches no cell, reporting only whether the
            // chunks fit into the available output cells.
            FormatBufferElement[][] outputBuffers = SplitOutputBuffers(elements);

            if (outputBuffers.Length > mFormatOutputBuffers.Count)
            {
                errorString = EZBuilderView.Internal.Strings.ItemsCannotBeStoredMsg();
                return false;
            }
            else
            {
                errorString = String.Empty;
                return true;
            }
        }

        /// <summary>
        /// Packs elements in order, closing an expression when its byte total exceeds
        /// mMaximumBytesPerOutputBuffer or its element count exceeds 16, and carrying the element
        /// or elements that broke the limit into the next expression.
        /// </summary>
        public FormatBufferElement[][] SplitOutputBuffers(FormatBufferElement[] elements)
        {
            // Split the output up into expressions with limited number of parameters.
            List<FormatBufferElement[]> outputList = new List<FormatBufferElement[]>();
            List<FormatBufferElement> expr = new List<FormatBufferElement>();
            int sequentialUInt16Count = 0;
            int size = 0;
            foreach (FormatBufferElement item in elements)
            {
                bool addNewExpression = false;
                int reducedCount = 0;
                expr.Add(item);
                // A run of consecutive UInt16 elements adds 2 bytes only once, at its first
                // element; any other type ends the run and adds its TotalSize.
                if (item.DataType == FormatInputOutputBufferDataType.UInt16)
                {
                    if (sequentialUInt16Count == 0)
                        size += 2;
                    ++sequentialUInt16Count;
                }
                else
                {
                    sequentialUInt16Count = 0;
                    size += item.TotalSize;
                }

                // Over the byte limit, the current item starts the next expression. Example with a
                // 256-byte limit: items of 100, 100 and 100 bytes reach 300 on the third, so the
                // first two form one expression and the third starts the next at size 100.
                if (size > mMaximumBytesPerOutputBuffer)
                {
                    addNewExpression = true;
                    reducedCount = 1;
                    size = item.TotalSize;
                }
                else if (expr.Count > MaximumNumberOfOutputPerExpression)
                {
                    // Over 16 items, a non-UInt16 item moves alone to the next expression, while
                    // inside a UInt16 run the whole run moves together at 2 bytes. Example: 10
                    // floats followed by 7 UInt16 values reach 17 items on the last UInt16, so the
                    // floats are emitted and the 7-item run starts the next expression.
                    addNewExpression = true;
                    if (sequentialUInt16Count == 0)
                    {
                        reducedCount = 1;
                        size = item.TotalSize;
                    }
                    else
                    {
                        size = 2;
                        reducedCount = sequentialUInt16Count;
                    }
                }
                // Keeps the run counter below 16 after each item.
                sequentialUInt16Count = sequentialUInt16Count % MaximumNumberOfOutputPerExpression;
                if (addNewExpression)
                {
                    // The first Count - reducedCount items become a finished expression, and the
                    // carried items stay in expr as the start of the next.
                    FormatBufferElement[] elementsArray = new FormatBufferElement[expr.Count - reducedCount];
                    expr.CopyTo(0, elementsArray, 0, expr.Count - reducedCount);
                    expr.RemoveRange(0, expr.Count - reducedCount);
                    outputList.Add(elementsArray);
                }
            }

            // Whatever remains forms the final expression; an empty input produces an empty array.
            if (expr.Count > 0)
            {
                outputList.Add(expr.ToArray());
            }

            return outputList.ToArray();
        }
        /// <summary>
        /// Compares case-insensitively and writes only when the expressions differ, so rewriting an
        /// unchanged list causes no sheet updates; a missing cell is skipped.
        /// </summary>
        private void UpdateFormatOutputExpression(SolmetorCellLocation loc, string expr)
        {
            SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[loc];
            if (cell != null)
            {
                string cellExpr = cell.GetExpression();
                if (string.Compare(expr.ToLower(), cellExpr.ToLower()) != 0)
                {
                    mEasyBuilderSystem.InSight.SetExpression(loc, expr, true);
                }
            }
        }
    }
}
