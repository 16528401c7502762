/*
 * Links spreadsheet cells to a protocol's input and output buffers. Each input slot is a pair of
 * tagged cells: a reference cell that holds the text location of a linked property cell, and a
 * saved-control cell that keeps that property's original expression and value while the property
 * cell is rewritten to read from the input buffer. Restoring a slot copies the saved cell back and
 * writes 0 into both slot cells. Output format elements are split by size and count across the
 * tagged format-output cells, and are read back by parsing those cells in order. Handlers for tool
 * changes and deletions keep both sides consistent, and the disposing handler unhooks them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;

using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Internal;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    /// <summary>
    /// Base for protocol buffers. Every lookup goes through tagged cell locations found once in the
    /// constructor, so a snippet whose tags are missing leaves the matching features inert, with
    /// invalid locations, zero inputs or no output cells, rather than failing.
    /// </summary>
    public abstract class FormatIOBuffer : IFormatIOBuffer
    {

        #region [ PropertyData ]
        /// <summary>
        /// Snapshot of one input slot, taken before any cell is rewritten and replayed later by
        /// Write. SetAllInputs builds all snapshots before writing any of them, because writing one
        /// slot's saved-control cell would overwrite data another snapshot still has to read.
        /// </summary>
        internal class PropertyData
        {
            private readonly SolmetorInSight mInSight;

            private readonly bool mBool;
            private readonly string mString;
            /// <summary>
            /// Defaults stay in place when the source cell is missing or of another type, so
            /// WriteValue may write int.MaxValue or NaN if the saved-control cell's type differs
            /// from the captured one.
            /// </summary>
            private readonly int mInteger = int.MaxValue;
            private readonly float mFloat = float.NaN;
            private SolmetorCellLocation mPropertyLocation = SolmetorCellLocation.Invalid;
            private readonly string mPropertyExpression = string.Empty;
            private readonly Type mOriginalType;

            internal PropertyData(SolmetorInSight inSight) : this(inSight, SolmetorCellLocation.Invalid, SolmetorCellLocation.Invalid) { }
            internal PropertyData(SolmetorInSight inSight, SolmetorCellLocation propertyLocation) : this(inSight, propertyLocation, SolmetorCellLocation.Invalid) { }

            /// <summary>
            /// Reads the expression and the typed value from the saved-control cell when one is
            /// given, and otherwise from the property cell itself. Only the five edit, list box and
            /// check box cell types capture a value; any other cell type captures only its
            /// expression. With no valid location, nothing is captured and Write clears the slot.
            /// </summary>
            internal PropertyData(SolmetorInSight inSight, SolmetorCellLocation propertyLocation, SolmetorCellLocation savedControlLocation)
            {
                mInSight = inSight;
                mPropertyLocation = propertyLocation;
                SolmetorCellLocation controlLocation = propertyLocation;
                if (savedControlLocation.IsValid)
                {
                    // use the saved location if passed
                    controlLocation = savedControlLocation;
                }
                if (controlLocation.IsValid)
                {
                    // A null cell leaves the expression empty and every value at its default.
                    SolmetorCell cell = mInSight.Results.Cells[controlLocation];
                    if (cell != null)
                    {
                        mPropertyExpression = cell.GetExpression();
                        mOriginalType = cell.GetType();
                        if (mOriginalType == typeof(SolmetorCellEditString))
                        {
                            SolmetorCellEditString editString = (SolmetorCellEditString)cell;
                            mString = editString.Text;
                        }
                        else if (mOriginalType == typeof(SolmetorCellEditFloat))
                        {
                            SolmetorCellEditFloat editFloat = (SolmetorCellEditFloat)cell;
                            mFloat = editFloat.Value;
                        }
                        else if (mOriginalType == typeof(SolmetorCellEditInt))
                        {
                            SolmetorCellEditInt editInt = (SolmetorCellEditInt)cell;
                            mInteger = editInt.Value;
                        }
                        else if (mOriginalType == typeof(SolmetorCellListBox))
                        {
                            SolmetorCellListBox comboBox = (SolmetorCellListBox)cell;
                            mInteger = comboBox.Value;
                        }
                        else if (mOriginalType == typeof(SolmetorCellCheckBox))
                        {
                            SolmetorCellCheckBox checkBox = (SolmetorCellCheckBox)cell;
                            mBool = checkBox.Checked;
                        }
                    }
                }
            }

            /// <summary>
            /// For a linked property, the property cell gets a getter call on the input buffer, for
            /// example index 3 gives getterFunction(&lt;buffer&gt;,3). The reference cell gets the
            /// property's location text. The saved-control cell gets the captured expression first
            /// and then the captured value, because the value setters depend on the cell type that
            /// the expression creates. An empty snapshot writes "0" into both slot cells instead.
            /// </summary>
            internal void Write(string getterFunction, int index, SolmetorCellLocation inputBufferLocation, SolmetorCellLocation refLocation, SolmetorCellLocation savedControlLocation)
            {
                if (mPropertyLocation.IsValid)
                {
                    string propertyGetterExpression = String.Format("{0}({1},{2})", getterFunction, inputBufferLocation.ToString(true, true), index.ToString());
                    WriteExpression(mPropertyLocation, propertyGetterExpression);
                    WriteExpression(refLocation, mPropertyLocation.ToString());

                    // Write original property expression and value buffered location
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
            /// Skips the set when the cell already holds exactly the same expression, compared
            /// case-sensitively, so reapplying an unchanged slot issues no sensor write. A missing
            /// cell is always written.
            /// </summary>
            private void WriteExpression(SolmetorCellLocation loc, string expr)
            {
                bool doSet = true;
                SolmetorCell inputCell = mInSight.Results.Cells[loc];
                if (inputCell != null)
                {
                    string oldExpr = inputCell.GetExpression();
                    if (expr.Equals(oldExpr)) doSet = false;
                }
                if (doSet) mInSight.SetExpression(loc, expr, true);
            }

            /// <summary>
            /// Chooses the setter from the cell type now at the saved-control location, not from
            /// the captured original type. A failed write of the listed exception kinds is
            /// swallowed, so the expression stays set even if its value could not be written.
            /// </summary>
            private void WriteValue(SolmetorCellLocation savedControlLocation)
            {
                if (savedControlLocation.IsValid)
                {
                    SolmetorCell cell = mInSight.Results.Cells[savedControlLocation];
                    if (cell != null)
                    {
                        Type type = cell.GetType();
                        try
                        {
                            if (type == typeof(SolmetorCellEditString))
                            {
                                mInSight.SetString(savedControlLocation, mString);
                            }
                            else if (type == typeof(SolmetorCellEditFloat))
                            {
                                mInSight.SetFloat(savedControlLocation, mFloat);
                            }
                            else if (type == typeof(SolmetorCellEditInt))
                            {
                                mInSight.SetInteger(savedControlLocation, mInteger);
                            }
                            else  if (type == typeof(SolmetorCellListBox))
                            {
                                mInSight.SetListBoxIndex(savedControlLocation, mInteger);
                            }
                            else if (type == typeof(SolmetorCellCheckBox))
                            {
                                mInSight.SetCheckBox(savedControlLocation, mBool);
                            }
                        }
                        // ignore possible exceptions...something HMI is using
                        catch (SolmetorNetworkException) { }
                        catch (SolmetorNotConnectedException) { }
                        catch (ArgumentException) { }
                        catch (SolmetorExpressionException) { }
                        catch (SolmetorInSightLockedException) { }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// One entry per two-column group of input slots, holding the first GetValue and
        /// OriginalParam locations of that group. Rows below each first location serve the later
        /// slots of the group.
        /// </summary>
        readonly List<InputBufferLocationPair> mInputBufferStartingLocationPairs;

        #region Fields
        protected EasyBuilderProtocol mEasyBuilderProtocol;
        protected EasyBuilderSystem mEasyBuilderSystem;
        /// <summary>
        /// Tagged format-output cells in the order FindAllTaggedLocations returns them. Splits are
        /// written to them in this order and read back in this order.
        /// </summary>
        readonly List<SolmetorCellLocation> mFormatOutputBuffers = new List<SolmetorCellLocation>();
        /// <summary>
        /// Slots per column group, parsed from trailing digits in the constructor. It stays 0 when
        /// no digits are found, which makes MaxInputEntries 0.
        /// </summary>
        private readonly int mInputsPerColumn;
        int mMaxInputs;
        #endregion

        /// <summary>
        /// Cap on elements per format-output expression, used when splitting and in
        /// MaxOutputEntries.
        /// </summary>
        const int MaximumNumberOfOutputPerExpression=16;
        protected ProtocolDataFormat mDataFormat = ProtocolDataFormat.Text;
        protected int mMaxBytes = 256;
        /// <summary>
        /// Size limit per format-output cell. The constructor replaces it with the sensor's
        /// BufferSize.
        /// </summary>
        private readonly int mMaximumBytesPerOutputBuffer = 256;
        protected int mWarningBytes = 256;
        protected string mWarningString = string.Empty;

        /// <summary>
        /// All four stay invalid when their tag is absent, and every use checks IsValid first.
        /// </summary>
        private SolmetorCellLocation mFormatInputBufferLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mInputBufferLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mHighByteFirstLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mHighWordFirstLocation = SolmetorCellLocation.Invalid;

        public FormatIOBuffer(EasyBuilderProtocol easyBuilderProtocol)
            : this (easyBuilderProtocol, "Input", "Output")
        {
        }
        /// <summary>
        /// Builds tag names from the given words. With the defaults, these are
        /// "FormatOutputBuffer", "FormatInputBuffer", "InputBuffer" and "InputBufferGetValue0". The
        /// column-group list must be filled before UpdateMaxInputs runs, and the event hooks come
        /// last, so the handlers only ever see a fully set-up object.
        /// </summary>
        public FormatIOBuffer(EasyBuilderProtocol easyBuilderProtocol, string inputTag, string outputTag)
        {
            easyBuilderProtocol.Disposing += easyBuilderProtocol_Disposing;

            mEasyBuilderProtocol = easyBuilderProtocol;
            mEasyBuilderSystem = ((EasyBuilderSnippetMgr)easyBuilderProtocol.Manager).EZSystem;

            // Find tagged cells.
            string formatTagName = string.Format("Format{0}Buffer",outputTag);
            // Several output cells may share this tag, and each one holds a part of the output
            // element list.
            mFormatOutputBuffers = mEasyBuilderProtocol.FindAllTaggedLocations(formatTagName);

            formatTagName = string.Format("Format{0}Buffer", inputTag);
            mFormatInputBufferLocation = mEasyBuilderProtocol.FindTaggedLocation(formatTagName);

            string inputBufferTag = string.Format("{0}Buffer", inputTag);
            mInputBufferLocation = mEasyBuilderProtocol.FindTaggedLocation(inputBufferTag);

            mHighByteFirstLocation = mEasyBuilderProtocol.FindTaggedLocation("HighByteFirst");
            mHighWordFirstLocation = mEasyBuilderProtocol.FindTaggedLocation("HighWordFirst");

            mInputBufferStartingLocationPairs = new List<InputBufferLocationPair>();
            // Slot layout is found only from the first GetValue cell. Without it, the pair list
            // stays empty and there are no inputs.
            SolmetorCellLocation leftOriginalParamLocation = mEasyBuilderProtocol.FindTaggedLocation(inputBufferTag + "GetValue0");
            if (leftOriginalParamLocation.IsValid)
            {
                // The count tag sits two columns to the right of the first GetValue cell.
                SolmetorCellLocation countCellLocation = new SolmetorCellLocation(leftOriginalParamLocation.Row, leftOriginalParamLocation.Column + 2);
                if (countCellLocation.IsValid)
                {
                    SolmetorEasyTag inputCount = mEasyBuilderSystem.GetEasyTag(countCellLocation);
                    // Takes the digits at the end of the tag text, so text ending in 8 gives 8
                    // slots per column. When there are no trailing digits, the match is empty,
                    // TryParse fails and the count becomes 0.
                    int.TryParse(Regex.Match(inputCount.Text, @"\d+$").Value, out mInputsPerColumn);
                }

                // Each group is two columns wide and runs to the snippet's last column. For
                // example, a first column of 3 and a last column of 8 give (8 - 3 + 1) / 2 = 3
                // groups.
                int inputColumns = (((EasyBuilderSnippet)mEasyBuilderProtocol).CellRange.LastColumn - leftOriginalParamLocation.Column + 1) / 2;
                for (int i = 0; i < inputColumns; i++)
                {
                    // Group tags are numbered by their first slot index. With 8 slots per column,
                    // the groups use GetValue0, GetValue8 and GetValue16, and the matching
                    // OriginalParam numbers.
                    int firstInputIndex = i * mInputsPerColumn;
                    InputBufferLocationPair inputPair = new InputBufferLocationPair();
                    inputPair.GetValueLocation = mEasyBuilderProtocol.FindTaggedLocation(inputBufferTag + "GetValue" + firstInputIndex);
                    inputPair.OriginalParamLocation = mEasyBuilderProtocol.FindTaggedLocation(inputBufferTag + "OriginalParam" + firstInputIndex);
                    mInputBufferStartingLocationPairs.Add(inputPair);
                }
            }

            // Replaces the 256 default, so the split limit follows the connected sensor.
            mMaximumBytesPerOutputBuffer = mEasyBuilderSystem.InSight.Sensor.BufferSize;

            // Needs both the pair list and the per-column count set above.
            UpdateMaxInputs();

            mEasyBuilderSystem.ToolsChanged += mEasyBuilderSystem_ToolsChanged;
            mEasyBuilderSystem.PreSnippetDelete += mEasyBuilderSystem_PreToolDelete;
            mEasyBuilderSystem.PreToolPropertyDelete += mEasyBuilderSystem_PreToolPropertyDelete;
        }

        /// <summary>
        /// Tells each tool which cells are currently input-linked. For every linked slot, it passes
        /// the property location and whether its saved-control cell is an edit string. Slots with
        /// no valid property location are left out.
        /// </summary>
        void mEasyBuilderSystem_ToolsChanged(object sender, EventArgs e)
        {
            List<EditCellLocation> editCellLocations = new List<EditCellLocation>();
            for (int i = 0; i < MaxInputEntries; i++)
            {
                SolmetorCellLocation propertyLocation = GetPropertyLocation(i);
                if (propertyLocation.IsValid)
                {
                    SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[GetSavedControlLocation(i)];
                    editCellLocations.Add(new EditCellLocation(propertyLocation, true, cell is SolmetorCellEditString));
                }
            }
            // Add any inputs
            foreach (EasyBuilderTool tool in mEasyBuilderSystem.Tools)
            {
                tool.AddInputControls(editCellLocations);
            }
        }

        void mEasyBuilderSystem_PreToolDelete(object sender, PreSnippetDeleteEventArgs e)
        {
            HandleDelete(e);
        }

        void mEasyBuilderSystem_PreToolPropertyDelete(object sender, PreToolPropertyDeleteEventArgs e)
        {
            HandleDelete(e);
        }

        /// <summary>
        /// Keeps both buffers in step with a deletion of cells. On the input side, the entries of
        /// the FormatInputBuffer map spec are assumed to follow slot order. Each deleted slot's
        /// entry is dropped, the expression is rewritten, every link is undone, and the surviving
        /// properties are linked again from slot 0 upward. On the output side, only elements whose
        /// argument parses as a deleted location are removed.
        /// </summary>
        void HandleDelete(IEasyBuilderDeleteArgs iDeleteArgs)
        {
            #region input buffer
            if (mFormatInputBufferLocation.IsValid)
            {
                SolmetorCell inputBufferCell = mEasyBuilderSystem.InSight.Results.Cells[mFormatInputBufferLocation];
                if (inputBufferCell != null)
                {
                    string inputFormatExpression = inputBufferCell.GetExpression();
                    // Only argument 0 of the expression is parsed. The rewrite below builds a
                    // FormatInputBuffer call with that one argument.
                    string maps = SolmetorParse.FindArg(inputFormatExpression, 0); // get only maps spec arg
                    List<SolmetorMapSpecElement> elements = FormatOutputBufferController.ParseMapSpec(maps);

                    bool removed = false;
                    List<SolmetorCellLocation> propertyLocations = new List<SolmetorCellLocation>();
                    // Walks from the last slot down, so RemoveAt(i) never shifts the entries of
                    // lower slots that have not been visited yet. Insert(0, ...) keeps the
                    // survivors in ascending slot order.
                    for (int i = MaxInputEntries - 1; i >= 0; i--)
                    {
                        SolmetorCellLocation loc = GetPropertyLocation(i);
                        if (loc.IsValid)
                        {
                            if (iDeleteArgs.Contains(loc))
                            {
                                removed = true;
                                // Slot indices and map-spec entry indices are treated as the same
                                // index here.
                                elements.RemoveAt(i);
                            }
                            else
                            {
                                propertyLocations.Insert(0, loc);
                            }
                        }
                    }
                    // Example: with slots 0, 1 and 2 linked and slot 1 deleted, the map spec keeps
                    // entries 0 and 2, and the properties from slots 0 and 2 are relinked into
                    // slots 0 and 1.
                    if (removed)
                    {
                        string newMapSpec = FormatOutputBufferController.AssembleMapSpec(mEasyBuilderSystem.InSight, elements);
                        string newFormatting = string.Format("FormatInputBuffer(\"{0}\")", newMapSpec);
                        mEasyBuilderSystem.InSight.SetExpression(mFormatInputBufferLocation, newFormatting, false);
                        // Every link is undone before relinking, so no survivor keeps a stale slot
                        // whose reference cell would point at the wrong buffer index.
                        RestoreAllInputs();
                        for (int i = 0; i < propertyLocations.Count; i++)
                        {
                            SaveInputCell(i, propertyLocations[i]);
                        }
                    }
                }
            }
            #endregion

            #region output buffer
            List<FormatBufferElement> elems = FormatBufferElements;
            bool removed2 = false;
            List<FormatBufferElement> newElements = new List<FormatBufferElement>();
            // Output items whose argument does not parse as a cell location are always kept in
            // newElements.
            foreach (FormatBufferElement element in elems)
            {
                // Elements whose argument does not parse as a location, such as constants, are
                // never matched against the deleted cells.
                SolmetorCellLocation loc = SolmetorCellLocation.TryParse(element.ArgumentString);
                if (loc.IsValid)
                {
                    if (iDeleteArgs.Contains(loc))
                    {
                        removed2 = true;
                    }
                    else
                    {
                        newElements.Add(element);
                    }
                }
                else
                {
                    newElements.Add(element);
                }
            }
            // Skips the rewrite when nothing matched, which avoids rewriting every output cell.
            if (removed2)
            {
                FormatBufferElements = newElements;
            }
            #endregion
        }

        #region properties
        public SolmetorCellLocation FormatInputBufferCellLocation { get { return mFormatInputBufferLocation; } }

        #region IFormatIOBuffer Members

        /// <summary>False, as in FormatInputOutputBuffer; a buffer may override it.</summary>
        public virtual bool IsModbus
        {
            get { return false; }
        }

        /// <summary>Unhooks the sensor events, as when the owning protocol is disposed.</summary>
        public void Dispose()
        {
            // Same unhooking as when the protocol itself is disposed. Afterwards the system
            // reference is null.
            easyBuilderProtocol_Disposing(this, EventArgs.Empty);
        }


        public SolmetorCellLocation InputBufferCellLocation
        {
            get { return mInputBufferLocation; }
        }

        /// <summary>
        /// Reads the reference cell of the slot and parses its expression as a location. The result
        /// is invalid when the slot is out of range, when there is no sensor or cell, or when the
        /// text does not parse, for example after the slot was cleared to "0".
        /// </summary>
        public SolmetorCellLocation GetPropertyLocation(int index)
        {
            SolmetorCellLocation propertyLocation = SolmetorCellLocation.Invalid;
            SolmetorCellLocation refLoc = GetReferenceLocation(index);
            if (refLoc.IsValid && mEasyBuilderSystem.InSight != null)
            {
                SolmetorCell refCell = mEasyBuilderSystem.InSight.Results.Cells[refLoc];
                if (refCell != null)
                {
                    propertyLocation = SolmetorCellLocation.TryParse(refCell.GetExpression());
                }
            }
            return propertyLocation;
        }

        /// <summary>
        /// Fixed at construction as column groups times slots per column, for example 3 × 8 = 24.
        /// </summary>
        public int MaxInputEntries { get { return mMaxInputs; } }

        /// <summary>
        /// Links one property cell into a slot. It first copies the property's expression and value
        /// into the saved-control cell, then replaces the property with a read of the input buffer
        /// at this index, and finally records the property's location text in the reference cell.
        /// Nothing happens unless the reference, saved-control and input buffer locations are all
        /// valid.
        /// </summary>
        public void SaveInputCell(int index, SolmetorCellLocation propertyLocation)
        {
            SolmetorCellLocation refLocation = GetReferenceLocation(index);
            SolmetorCellLocation savedControlLocation = GetSavedControlLocation(index);
            if (refLocation.IsValid && savedControlLocation.IsValid && mInputBufferLocation.IsValid)
            {
                // Must run before the property is overwritten, or the original expression and
                // value would be lost.
                MoveCell(propertyLocation, savedControlLocation);

                // Write calculating function to property;                
                string function = GetDataFunction;
                // Example: index 2 gives GetBufferData(<buffer location>,2) when that function
                // exists on the sensor.
                string expr = string.Format("{0}({1},{2})", function, mInputBufferLocation.ToString(true, true), index.ToString());
                string propertyGetterExpression = expr;
                if (mEasyBuilderSystem.Acquisition != null)
                {
                    // For properties inside the acquisition snippet's range, a non-structure
                    // result is wrapped in Latch(A0, ...).
                    if (mEasyBuilderSystem.Acquisition.CellRange.Contains(propertyLocation))
                    {
                        SolmetorFunction func = mEasyBuilderSystem.InSight.GetInternalIsp().FunctionTable.FindFunction(expr);
                        if (!func.Structure)
                        {
                            propertyGetterExpression = string.Format("Latch(A0,{0})", expr);
                        }
                    }
                }
                mEasyBuilderSystem.InSight.SetExpression(propertyLocation, propertyGetterExpression, false);
                // Written last, so GetPropertyLocation reports the slot as linked only once the
                // property has been rewritten.
                mEasyBuilderSystem.InSight.SetExpression(refLocation, propertyLocation.ToString(true, true), true);
            }
        }

        /// <summary>
        /// Save data exchange/format I/O buffer state.
        /// </summary>
        /// <param name="props">Hash table used to save properties</param>
        public void Save(Hashtable props)
        {
            // The property locations are stored in slot order, with unlinked slots skipped, so
            // Restore relinks them compactly from slot 0.
            if (mFormatInputBufferLocation.IsValid)
            {
                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[mFormatInputBufferLocation];
                if (cell != null)
                {
                    string expression = cell.GetExpression();
                    props["FormatInputBufferExpression"] = expression;

                    List<SolmetorCellLocation> propertyLocations = new List<SolmetorCellLocation>();
                    for (int index = 0; index < MaxInputEntries; index++)
                    {
                        SolmetorCellLocation propertyLocation = GetPropertyLocation(index);
                        if (propertyLocation.IsValid)
                        {
                            propertyLocations.Add(propertyLocation);
                        }
                    }
                    props["FormatInputBufferPropertyLocations"] = propertyLocations;
                }
            }

            props["FormatBufferElements"] = FormatBufferElements;
            // Saving also undoes every input link, so afterwards the property cells hold their
            // original expressions again and only the hashtable records the links.
            RestoreAllInputs();
        }

        /// <summary>
        /// Restores previously saved data exchange/format I/O buffer state.
        /// </summary>
        /// <param name="props">Hash table used to restore properties</param>
        public void Restore(Hashtable props)
        {
            string formatInputBufferExpression = props["FormatInputBufferExpression"] as string;
            List<SolmetorCellLocation> propertyLocations = props["FormatInputBufferPropertyLocations"] as List<SolmetorCellLocation>;
            // The input side is restored only if both the expression and a non-empty location list
            // were saved. Otherwise the cells keep their current state.
            if (!string.IsNullOrEmpty(formatInputBufferExpression) && propertyLocations != null && propertyLocations.Count > 0)
            {
                // The input format expression is put back before the slots are relinked.
                mEasyBuilderSystem.InSight.SetExpression(mFormatInputBufferLocation, formatInputBufferExpression, false);

                for (int index = 0; index < propertyLocations.Count; index++)
                {
                    SaveInputCell(index, propertyLocations[index]);
                }
            }

            List<FormatBufferElement> elements = props["FormatBufferElements"] as List<FormatBufferElement>;
            if (elements != null)
            {
                FormatBufferElements = elements;
            }

            // Runs even when neither part was restored.
            mEasyBuilderSystem.UpdateResults();
        }

        /// <summary>
        /// Undoes every slot, including slots that were never linked. In those, an invalid property
        /// location makes MoveCell do nothing, but the slot cells are still written to "0".
        /// </summary>
        public void RestoreAllInputs()
        {
            // Restore all control links
            for (int index = 0; index < MaxInputEntries; index++)
            {
                RestoreInputCell(index);
            }
        }

        /// <summary>
        /// Relinks the slots so that slot k holds inputLocations[k]. Pass one keeps existing links
        /// whose property appears in the list, capturing their saved original at its new index, and
        /// undoes the rest. Pass two captures new properties and fills the remaining slots with
        /// empty snapshots. Pass three writes every slot.
        /// </summary>
        public void SetAllInputs(List<SolmetorCellLocation> inputLocations)
        {
            // One snapshot per slot, so every slot is rewritten, either linked or cleared.
            PropertyData[] propertyWriteData = new PropertyData[MaxInputEntries];

            // First see if any in our current list already exist in the order supplied, just issue read commands those
            for (int index = 0; index < propertyWriteData.Length; index++)
            {
                SolmetorCellLocation propertyLocation = GetPropertyLocation(index);
                if (propertyLocation.IsValid)
                {
                    // Example: with slots [P, Q] and inputLocations [Q, R], P is restored, and Q's
                    // saved original from slot 1 is captured for slot 0.
                    int newIndex = inputLocations.IndexOf(propertyLocation);
                    if (newIndex == -1)
                    {
                        // A property that is no longer listed gets its original expression and
                        // value back from its saved-control cell.
                        RestoreInputCell(index);
                    }
                    else
                    {
                        // Reads from the slot's saved-control cell, because the property cell
                        // itself already holds the getter expression.
                        propertyWriteData[newIndex] = new PropertyData(mEasyBuilderSystem.InSight, propertyLocation, GetSavedControlLocation(index));
                    }
                }
            }

            // Now issue writes of all non-existant values
            for (int index = 0; index < propertyWriteData.Length; index++)
            {
                // Slots not claimed in pass one take the listed location at their own index. This
                // is a new property whose current cell is its original.
                if (propertyWriteData[index] == null)
                {
                    if (index < inputLocations.Count)
                    {
                        propertyWriteData[index] = new PropertyData(mEasyBuilderSystem.InSight, inputLocations[index]);
                    }
                    else
                    {
                        // Snapshot with no location, which writes "0" into both slot cells.
                        propertyWriteData[index] = new PropertyData(mEasyBuilderSystem.InSight);
                    }
                }
            }

            // All writes happen after every snapshot has been taken.
            for (int index = 0; index < propertyWriteData.Length; index++)
            {
                propertyWriteData[index].Write(GetDataFunction, index, mInputBufferLocation, GetReferenceLocation(index), GetSavedControlLocation(index));
            }
        }

        /// <summary>
        /// Gets the name of the input function that reads the input buffer.
        /// </summary>
        public virtual string GetDataFunction
        {
            // Returns null when the sensor's function table has no GetBufferData.
            get
            {
                string result = "GetBufferData";
                SolmetorFunction function = mEasyBuilderSystem.InSight.GetInternalIsp().FunctionTable.FindFunction(result);
                if (function == null)
                    result = null;
                return result;
            }
        }

        public virtual int MaxInputBytes { get { return mMaxBytes; } }
        public virtual int MaxOutputBytes { get { return mMaxBytes; } }
        public virtual int WarningInputBytes { get { return mWarningBytes; } }
        public virtual int WarningOutputBytes { get { return mWarningBytes; } }
        public virtual string WarningInputMessage { get { return mWarningString; } }
        public virtual string WarningOutputMessage { get { return mWarningString; } }

        public virtual ProtocolDataFormat DataFormat { get { return mDataFormat; } }

        /// <summary>
        /// Example with 10: Binary gives (10 + 7) / 8 = 2, Hex gives 20, and Text or any other
        /// format gives 10.
        /// </summary>
        public virtual int GetTotalBytes(int bufferTotalBytes)
        {
            switch (mDataFormat)
            {
                case ProtocolDataFormat.Binary:
                    return (bufferTotalBytes + 7) / 8;
                case ProtocolDataFormat.Hex:
                    return bufferTotalBytes * 2;
                default:
                    return bufferTotalBytes;
            }
        }

        public virtual int MaxBytesPerEntry { get { return MaxInputBytes; } }
        /// <summary>
        /// For example, 2 format-output cells allow 32 entries.
        /// </summary>
        public virtual int MaxOutputEntries { get { return (mFormatOutputBuffers.Count * MaximumNumberOfOutputPerExpression); } }

        /// <summary>
        /// Linear scan that compares the location against each slot's current property location.
        /// </summary>
        public bool IsInputLocation(SolmetorCellLocation loc)
        {
            bool isInputCell = false;
            for (int index = 0; index < MaxInputEntries; index++)
            {
                SolmetorCellLocation p = GetPropertyLocation(index);
                if (loc.Equals(p))
                {
                    isInputCell = true;
                    break;
                }
            }
            return isInputCell;
        }

        /// <summary>
        /// Uses the same split as the writer, so it fails exactly when WriteFormatOutputBuffers
        /// would show its message box.
        /// </summary>
        public bool CheckElements(FormatBufferElement[] elements, out string errorString)
        {
            FormatBufferElement[][] elementSplits = SplitOutputBuffers(elements);
            if (elementSplits.Length > mFormatOutputBuffers.Count)
            {
                errorString = Resources.EZBuilderView.ItemsCannotBeStoredMsg;
                return false;
            }
            errorString = String.Empty;
            return true;
        }

        /// <summary>
        /// The getter parses every format-output cell in tag order and concatenates the results,
        /// skipping missing cells. The setter splits the list and writes it through
        /// WriteFormatOutputBuffers.
        /// </summary>
        public List<FormatBufferElement> FormatBufferElements
        {
            get
            {
                List<FormatBufferElement> elements = new List<FormatBufferElement>();
                foreach (SolmetorCellLocation formatLocation in mFormatOutputBuffers)
                {
                    SolmetorCell formatCell = mEasyBuilderSystem.InSight.Results.Cells[formatLocation];
                    if (formatCell != null)
                    {
                        List<FormatBufferElement> parsedElements = FormatOutputBufferController.ParseExpression(formatCell.GetExpression(), mEasyBuilderSystem.Display.SheetContext);
                        if (parsedElements.Count > 0)
                        {
                            elements.AddRange(parsedElements.ToArray());
                        }
                    }
                }
                return elements;
            }
            set
            {
                WriteFormatOutputBuffers(value);
            }
        }

        /// <summary>
        /// Both byte-order cells must be tagged.
        /// </summary>
        public bool SupportsByteSwapping
        {
            get
            {
                return mHighByteFirstLocation.IsValid && mHighWordFirstLocation.IsValid;
            }
        }

        /// <summary>
        /// Reads false when the cell is untagged or is not a check box. The setter does nothing
        /// when the cell is untagged.
        /// </summary>
        public bool HighByteFirst
        {
            get
            {
                bool result = false;
                if (mHighByteFirstLocation.IsValid)
                {
                    SolmetorCellCheckBox checkbox = mEasyBuilderSystem.InSight.Results.Cells[mHighByteFirstLocation] as SolmetorCellCheckBox;
                    if (checkbox != null)
                    {
                        result = checkbox.Checked;
                    }
                }
                return result;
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
        /// Same rules as HighByteFirst, using the high-word cell.
        /// </summary>
        public bool HighWordFirst
        {
            get
            {
                bool result = false;
                if (mHighWordFirstLocation.IsValid)
                {
                    SolmetorCellCheckBox checkbox = mEasyBuilderSystem.InSight.Results.Cells[mHighWordFirstLocation] as SolmetorCellCheckBox;
                    if (checkbox != null)
                    {
                        result = checkbox.Checked;
                    }
                }
                return result;
            }
            set
            {
                if (mHighWordFirstLocation.IsValid)
                {
                    mEasyBuilderSystem.InSight.SetCheckBox(mHighWordFirstLocation, value);
                }
            }
        }
        #endregion

        #endregion

        #region [ InputBufferLocationPair ]
        /// <summary>
        /// First cells of one two-column slot group. The reference and saved-control cells of later
        /// slots lie at increasing row offsets below them.
        /// </summary>
        private class InputBufferLocationPair
        {
            public SolmetorCellLocation GetValueLocation { get; set; }
            public SolmetorCellLocation OriginalParamLocation { get; set; }
        }
        #endregion

        #region helpers

        /// <summary>
        /// Selects the group by integer division and the row by remainder. Example: with 8 per
        /// column, index 11 gives group 1, 3 rows below its OriginalParam cell. Out-of-range
        /// indices, or a group with no such tag, give an invalid location.
        /// </summary>
        public SolmetorCellLocation GetSavedControlLocation(int index)
        {
            SolmetorCellLocation retLocation = SolmetorCellLocation.Invalid;
            if (index < MaxInputEntries)
            {
                int columnNumber = index/mInputsPerColumn;
	            retLocation = mInputBufferStartingLocationPairs[columnNumber].OriginalParamLocation;
                if (retLocation.IsValid)
		        {
                    retLocation.Row += index % mInputsPerColumn;
                }
            }
            return retLocation;
        }

        /// <summary>
        /// Maps each linked property location to its saved-control location. Unlinked slots add
        /// nothing, and existing keys are overwritten.
        /// </summary>
        public void GetInputs(Hashtable inputsTable)
        {
            for (int index = 0; index < MaxInputEntries; index++)
            {
                SolmetorCellLocation reflocation = GetPropertyLocation(index);
                if (reflocation.IsValid)
                {
                    inputsTable[reflocation] = GetSavedControlLocation(index);
                }
            }
        }

        /// <summary>
        /// Same arithmetic as GetSavedControlLocation, using the GetValue column of the group.
        /// </summary>
        private SolmetorCellLocation GetReferenceLocation(int index)
        {
            SolmetorCellLocation retLocation = SolmetorCellLocation.Invalid;
            if (index < MaxInputEntries)
            {
                int columnNumber = index / mInputsPerColumn;
                retLocation = mInputBufferStartingLocationPairs[columnNumber].GetValueLocation;
                if (retLocation.IsValid)
                {
                    retLocation.Row += index % mInputsPerColumn;
                }

            }
            return retLocation;
        }

        /// <summary>
        /// Undoes one slot: the saved-control cell is copied back over the property, then both slot
        /// cells are set to "0". Sensor errors while clearing are only traced.
        /// </summary>
        private void RestoreInputCell(int index)
        {
            SolmetorCellLocation propertyLocation = GetPropertyLocation(index);
            SolmetorCellLocation refLocation = GetReferenceLocation(index);
            SolmetorCellLocation savedControlLocation = GetSavedControlLocation(index);
            // Does nothing if either location is invalid. This covers unlinked slots, whose
            // property location does not parse.
            MoveCell(savedControlLocation,propertyLocation);

            try
            {
                // The reference cell is cleared first, so GetPropertyLocation stops reporting the
                // slot even if clearing the saved-control cell fails.
                mEasyBuilderSystem.InSight.SetExpression(refLocation, "0", false);
                mEasyBuilderSystem.InSight.SetExpression(savedControlLocation, "0", true);
            }
            catch (SolmetorNotConnectedException cce)
            {
                Trace.TraceError("Sensor is disconnected: " + cce.Message);
            }
            catch (SolmetorNotOfflineException conle)
            {
                Trace.TraceError("Sensor is online: " + conle.Message);
            }
            catch (SolmetorException ce)
            {
                Trace.TraceError(ce.Message);
            }
        }

        /// <summary>
        /// Copies a cell's expression and then its value to another location. If the destination
        /// ends up disabled, it is enabled just long enough to write the value, and then its prior
        /// state is put back. That is either the referenced state cell or plain disabled.
        /// </summary>
        void MoveCell(SolmetorCellLocation srcLocation, SolmetorCellLocation dstLocation)
        {
            if (srcLocation.IsValid && dstLocation.IsValid)
            {
                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[srcLocation];
                if (cell != null)
                {
                    // Set the attribute cell expression. Things like enums, io matrix,
                    // etc. depend on attribute's cell expression. These need to be
                    // setup before we can set the attribute value.
                    string cellExpr = cell.GetExpression();
                    mEasyBuilderSystem.InSight.SetExpression(dstLocation, cellExpr, true);

                    // Get value from source cell and write it into the destination
                    // cell. Since attributes don't have states like edit strings,
                    // then the destination cell will likely be Disabled after setting
                    // the cell expression, but before we set the value. Internally
                    // the Attributes have states, so the would setting the attribute
                    // expression, but that would be vision indexed bindings, which we
                    // generally don't want to work with, so manipulate UI state directly.

                    // cache old state, only temporarily change state to write value and restore
                    // state when done but don't wipe out a saved state.
                    SolmetorCell dstCell = mEasyBuilderSystem.InSight.Results.Cells[dstLocation];
                    // The enabled state is read after the expression is set, since that set can
                    // change it.
                    bool enabledState = dstCell.Enabled;
                    bool visionIndexed = false;
                    SolmetorCellLocation savedStateLocation = SolmetorCellLocation.Invalid;
                    // there could be a saved state so save it temporarily
                    if (!enabledState)
                    {
                        string stateRef = dstCell.CellStateReference;

                        if (stateRef != null)
                        {
                            savedStateLocation = SolmetorCellLocation.TryParse(stateRef);
                            // A "$" in the state reference is passed as both flags when the state
                            // is restored.
                            visionIndexed = stateRef.IndexOf("$") > -1;
                        }
                        // set temporary state to enable us to write value
                        mEasyBuilderSystem.InSight.SetCellState(dstLocation, true);
                    }
                    // Failures of the listed exception kinds leave the destination with the new
                    // expression but without the copied value.
                    WriteValueToCell(srcLocation, dstLocation);

                    // restore state
                    if (!enabledState)
                    {
                        if (savedStateLocation.IsValid)
                        {
                            mEasyBuilderSystem.InSight.SetCellState(dstLocation, savedStateLocation, visionIndexed, visionIndexed);
                        }
                        else
                        {
                            mEasyBuilderSystem.InSight.SetCellState(dstLocation, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The setter follows the source cell's type, and list boxes copy their selected index.
        /// Cells of other types have only their expression moved.
        /// </summary>
        private void WriteValueToCell(SolmetorCellLocation srcLocation, SolmetorCellLocation dstLocation)
        {
            if (srcLocation.IsValid && dstLocation.IsValid)
            {
                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[srcLocation];
                if (cell != null)
                {
                    Type type = cell.GetType();
                    try
                    {
                        if (type == typeof(SolmetorCellEditString))
                        {
                            SolmetorCellEditString editString = (SolmetorCellEditString)cell;
                            mEasyBuilderSystem.InSight.SetString(dstLocation, editString.Text);
                        }
                        else if (type == typeof(SolmetorCellEditFloat))
                        {
                            SolmetorCellEditFloat editFloat = (SolmetorCellEditFloat)cell;
                            mEasyBuilderSystem.InSight.SetFloat(dstLocation, editFloat.Value);
                        }
                        else if (type == typeof(SolmetorCellEditInt))
                        {
                            SolmetorCellEditInt editDouble = (SolmetorCellEditInt)cell;
                            mEasyBuilderSystem.InSight.SetInteger(dstLocation, editDouble.Value);
                        }
                        else if (type == typeof(SolmetorCellListBox))
                        {
                            SolmetorCellListBox comboBox = (SolmetorCellListBox)cell;
                            mEasyBuilderSystem.InSight.SetListBoxIndex(dstLocation, comboBox.Value);
                        }
                        else if (type == typeof(SolmetorCellCheckBox))
                        {
                            SolmetorCellCheckBox checkBox = (SolmetorCellCheckBox)cell;
                            mEasyBuilderSystem.InSight.SetCheckBox(dstLocation, checkBox.Checked);
                        }
                    }
                    // ignore possible exceptions...something HMI is using
                    catch (SolmetorNetworkException) { }
                    catch (SolmetorNotConnectedException) { }
                    catch (ArgumentException) { }
                    catch (SolmetorExpressionException) { }
                    catch (SolmetorInSightLockedException) { }

                }
            }
        }

        /// <summary>
        /// Writes each split into the next format-output cell in order. Splits beyond the available
        /// cells are dropped after the message box. Every cell left over gets the expression for an
        /// empty element list, so no stale items remain.
        /// </summary>
        private void WriteFormatOutputBuffers(List<FormatBufferElement> elements)
        {
            // multiple expressions have a limit on number of elements per string. With large buffer sizes,
            // splits on buffer size, similarly splits if there are more than MaximumNumberOfOutputPerExpression
            // elements.
            if (mFormatOutputBuffers.Count > 0)
            {
                // split the elements of the buffer into multiple output buffers
                int outputBufferIndex = 0;
                // The split depends on the sensor buffer size and the 16-element cap.
                FormatBufferElement[][] elementSplits = SplitOutputBuffers(elements.ToArray());
                if (elementSplits.Length > mFormatOutputBuffers.Count)
                {
                    Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show(Resources.EZBuilderView.FormatItemsCouldNotBeStored, Resources.EZBuilderView.FormatItemsCouldNotBeStoredCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                }
                // write out the element splits
                foreach (FormatBufferElement[] bufferElements in elementSplits)
                {
                    string expr = FormatOutputBufferController.AssembleExpression(mEasyBuilderSystem.InSight, mEasyBuilderSystem.Display.SheetContext, bufferElements, true);
                    UpdateFormatOutputExpression(mFormatOutputBuffers[outputBufferIndex], expr);
                    outputBufferIndex++;
                    // Stops once every output cell is used, even if more splits remain.
                    if (outputBufferIndex >= mFormatOutputBuffers.Count)
                    {
                        break;
                    }
                }
                // The loop variable i and outputBufferIndex advance together, so each remaining
                // cell is written once.
                if (outputBufferIndex < mFormatOutputBuffers.Count)
                {
                    List<FormatBufferElement> emptyBuffer = new List<FormatBufferElement>();
                    for (int i = outputBufferIndex; i < mFormatOutputBuffers.Count; i++)
                    {
                        string expr = FormatOutputBufferController.AssembleExpression(mEasyBuilderSystem.InSight, mEasyBuilderSystem.Display.SheetContext, emptyBuffer.ToArray(), true);
                        UpdateFormatOutputExpression(mFormatOutputBuffers[outputBufferIndex], expr);
                        outputBufferIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Greedily groups elements into expressions. A run of consecutive Int8 or UInt8 elements
        /// counts 2 bytes however long it is, and each other element counts its TotalSize. A group
        /// closes when the total passes the buffer limit, in which case the current element starts
        /// the next group. It also closes when it would exceed 16 elements, in which case the
        /// current element, or the current one-byte run, moves on. Example with limit 10: three
        /// 4-byte elements give [A,B] and [C].
        /// </summary>
        private FormatBufferElement[][] SplitOutputBuffers(FormatBufferElement[] elements)
        {
            List<FormatBufferElement[]> elementSplits = new List<FormatBufferElement[]>();
            List<FormatBufferElement> bufferElements = new List<FormatBufferElement>();
            // Length of the current run of one-byte elements, taken modulo 16 after each element.
            int continuousOneBytes = 0;
            int totalBytes = 0;
            foreach (FormatBufferElement element in elements)
            {
                bool expressionIndexFull = false;
                int indexRowsToRemove = 0;

                // Add an element into our temporary list of elements
                bufferElements.Add(element);


                // Determine the cell displacement of this item in the row-column format.
                // If this element is a one byte per row item, then the cell displacement
                // is really only one column since all one byte items are placed into one
                // row. All other items use a cell displacement of one column per byte.
                if ((element.DataType == FormatInputOutputBufferDataType.Int8 || element.DataType == FormatInputOutputBufferDataType.UInt8))
                {
                    // First one-byte in sequence
                    if (continuousOneBytes == 0)
                    {
                        // Only the first element of a run adds to the size, since the whole run
                        // shares one cell.
                        totalBytes += 2;
                    }

                    // display in readable text form which is the number of columns needed to read the item
                    continuousOneBytes++;
                }
                else
                {
                    continuousOneBytes = 0;

                    // Move the cell displacement to the right by the number of bytes
                    // that the current item will dispaly in the row-column readable text format.
                    // By incrementing the column each time one of these items is added to a
                    // single expression, we are aproximating the total size of the output buffer.
                    // Calculating the total number of bytes will determine how long the expression
                    // is getting and when to stop adding items.
                    totalBytes += element.TotalSize;
                }

                // See if the current item is completing the overall expression size
                if (totalBytes > mMaximumBytesPerOutputBuffer)
                {
                    // this element exceeds the maximum size so remove it from this list
                    expressionIndexFull = true;
                    // Only the newest element moves to the next group, even when it ends a
                    // one-byte run.
                    indexRowsToRemove = 1;

                    // prepare for the next row
                    totalBytes = element.TotalSize;
                }
                else if (bufferElements.Count > MaximumNumberOfOutputPerExpression)
                {
                    // this element is not the cell that exceeds the size limit so we should add it to this expression before
                    // ending the current expression.
                    expressionIndexFull = true;

                    // Example: 15 four-byte elements followed by two Int8 elements. The second
                    // Int8 makes 17 elements, so both Int8s move on, and the group keeps the 15
                    // others with a running total of 2.
                    if (continuousOneBytes == 0)
                    {
                        // this element was not a one byte element....remove it from the list of items in the current expression
                        // and then end the expression.

                        // this element exceeds the maximum size so remove it from this list
                        indexRowsToRemove = 1;

                        // prepare for the next row
                        totalBytes = element.TotalSize;
                    }
                    else
                    {
                        // we need to remove all the elements that were placed in a single cell (the single bytes we are
                        // placing in a single cell.
                        totalBytes = 2;
                        // Moves the whole current run, so the one-byte items stay together in the
                        // next group.
                        indexRowsToRemove = continuousOneBytes;
                    }
                }

                // reset continuous one-bytes if this is the new line or going to a new cell
                continuousOneBytes %= MaximumNumberOfOutputPerExpression;

                // handle creating a new row if the buffer size is full or the index is over 16
                if (expressionIndexFull)
                {
                    // copy into elements into a new array to avoid issues when clearing the bufferElements List
                    FormatBufferElement[] outputElements = new FormatBufferElement[bufferElements.Count - indexRowsToRemove];
                    // Copies the leading elements into the finished group, and the moved elements
                    // stay behind to start the next one.
                    bufferElements.CopyTo(0, outputElements, 0, bufferElements.Count - indexRowsToRemove);
                    bufferElements.RemoveRange(0, bufferElements.Count - indexRowsToRemove);
                    elementSplits.Add(outputElements);
                }
            }
            // The last group is kept even if neither limit was reached.
            if (bufferElements.Count > 0)
            {
                elementSplits.Add(bufferElements.ToArray());
            }
            return elementSplits.ToArray();
        }

        /// <summary>
        /// Skips the write when the expression differs only in letter case, or when there is no
        /// sensor or cell.
        /// </summary>
        private void UpdateFormatOutputExpression(SolmetorCellLocation loc, string expr)
        {
            if (mEasyBuilderSystem.InSight != null)
            {
                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[loc];
                if (cell != null)
                {
                    string oldExpr = cell.GetExpression();
                    // Both sides are lower-cased before the compare, so a case-only change is
                    // never written.
                    if (string.Compare(expr.ToLower(), oldExpr.ToLower()) != 0)
                    {
                        mEasyBuilderSystem.InSight.SetExpression(loc, expr, true);
                    }
                }
            }
        }

        /// <summary>
        /// Example: 3 groups with 8 per column give 24 slots. A count of 0 gives none.
        /// </summary>
        private void UpdateMaxInputs()
        {
            mMaxInputs = mInputBufferStartingLocationPairs.Count * mInputsPerColumn;
        }

        #endregion


        #region Event Handlers

        /// <summary>
        /// Used both as the protocol's Disposing handler and as the body of Dispose. It detaches
        /// from the protocol and from the system's three events.
        /// </summary>
        void easyBuilderProtocol_Disposing(object sender, EventArgs e)
        {
            if (mEasyBuilderProtocol != null)
            {
                mEasyBuilderProtocol.Disposing -= easyBuilderProtocol_Disposing;
            }
            if (mEasyBuilderSystem != null)
            {
                mEasyBuilderSystem.ToolsChanged -= mEasyBuilderSystem_ToolsChanged;
                mEasyBuilderSystem.PreSnippetDelete -= mEasyBuilderSystem_PreToolDelete;
                mEasyBuilderSystem.PreToolPropertyDelete -= mEasyBuilderSystem_PreToolPropertyDelete;
                // Cleared so that this handler detaches the system events only once.
                mEasyBuilderSystem = null;
            }
        }
        #endregion
    }
}
