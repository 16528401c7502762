/*
 * An EasyBuilderTool stands for one tool laid out as a rectangular block of spreadsheet cells. Its
 * constructor runs ParseFields, which visits every cell of CellRange, reads the cell's easy tags
 * and records where each role cell lives: enable, pass/fail, counters, images, fixtures, shapes
 * and edit controls. Nearly every other member works from those recorded locations, reading live
 * values through mEasyBuilderSystem.InSight.Results.Cells and writing through SetExpression,
 * SetCheckBox and similar calls. Other members rebuild the enable and event expressions from the
 * discrete inputs, build signal lists, produce editable and result graphics, and find related
 * tools through cell references. Parsing must finish before any member is used, and model image
 * locations are found once, on first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder.Internal;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Extensions;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Encapsulates an EasyBuilder tool. This class is inherited by tool specific classes which
    /// add the tool-dependent functionality.
    /// </summary>
    public partial class EasyBuilderTool : EasyBuilderNamedSnippet
    {
        /// <summary>
        /// Set once in the constructor. SetToolConfig passes it to GetEzToolSettings, and the
        /// Manager getter uses it to find the manager that supports this tool.
        /// </summary>
        private readonly Guid mGuid;
        /// <summary>
        /// Resolved on first use by the Manager getter and cached from then on. If no manager
        /// claims the Guid it stays null, and the search runs again on every later call.
        /// </summary>
        private IEasyBuilderToolMgr mManager = null;

        /// <summary>
        /// Set by ParseFields when a cell carries the Input:Fixture tag. A null value is what
        /// SupportsFixturing reports as no fixturing, and every fixture-related member checks for
        /// it before use.
        /// </summary>
        private EasyEditCross mFixtureInput;
        /// <summary>
        /// Filled by ParseFields from the Description tag. The Description property reads and
        /// writes the edit-string cell at this location.
        /// </summary>
        private SolmetorCellLocation mDescriptionLocation;

        /// <summary>
        /// Only stored and returned through SortIndex; nothing in this class reads it to order
        /// anything.
        /// </summary>
        private int mSortIndex;
        /// <summary>
        /// The group whose enabled status this tool follows. The Parent getter resolves it lazily
        /// from the EnabledStatus cell's expression, and the setter also assigns it.
        /// BindEnableToParent dereferences it without a null check, so callers must have set it.
        /// </summary>
        private EasyBuilderToolGroup mParent;

        /// <summary>
        /// The factory runs once, on the first read of ModelImageLocations, and ToList freezes the
        /// result. Cells that are retagged or re-expressed after that first read are not seen until
        /// a new tool object is built.
        /// </summary>
        private readonly System.Lazy<List<SolmetorCellLocation>> mModelImageLocations;

        /// <summary>
        /// Convenience overload that forwards to the main constructor with unitTest set to false.
        /// EditorBrowsable(Never) hides it from IntelliSense outside the assembly.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal EasyBuilderTool(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange, Guid guid) : this(ezSystem, cellRange, guid, false) { }

        /// <summary>
        /// Order matters here. The Guid is stored before SetToolConfig, which needs it. ParseFields
        /// fills every location before anything reads them. The lazy model-image search is only set
        /// up afterwards, so its first run sees parsed locations.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal EasyBuilderTool(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange, Guid guid, Boolean unitTest) : base(ezSystem, cellRange)
        {
            mGuid = guid;

            // Fills every location field and list declared in the companion partial file from the
            // cells' tags; all later properties depend on this having run.
            ParseFields();

            // Loads the per-tool settings object that AllowResultOutput consults when the system
            // only reports pass/fail results.
            SetToolConfig();

            // The lambda is not run here; ToList inside it makes the first enumeration the only
            // one.
            this.mModelImageLocations = new Lazy<List<SolmetorCellLocation>>(() => FindModelImageLocations().ToList());
        }

        /// <summary>
        /// Leaves mSettings null unless the sensor explicitly reports that not every EZ tool is
        /// enabled. With mSettings null, AllowResultOutput depends only on PassFailResultsOnly.
        /// </summary>
        private void SetToolConfig()
        {
            if (mEasyBuilderSystem.InSight != null)
            {
                // With a null Sensor the ?. yields null, and null == false is false, so only an
                // explicit false value triggers the settings lookup.
                var ezTools = mEasyBuilderSystem.InSight.Sensor?.AllEzToolsEnabled == false;
                if (ezTools)
                {
                    mSettings = mEasyBuilderSystem.InSight.Sensor.GetEzToolSettings(Guid);
                }
            }
        }

        /// <summary>
        /// Lets lists and combo boxes that display the tool object show its name directly.
        /// </summary>
        public override String ToString() => this.Name;

        /// <summary>
        /// Only validation at the tool level
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void Validate() { }

        /// <summary>
        /// Called when another tool is being removed. It breaks every link from this tool into the
        /// removed tool's cell range: image and mask sources, fixture source, result cell
        /// references and references inside edit expressions. It returns true if any cell was
        /// rewritten. A write rejected with SolmetorFenvavelNotAuthorizedException leaves that cell
        /// as it was and does not count as a change.
        /// </summary>
        internal bool Disconnect(EasyBuilderTool toolToBeRemoved)
        {
            bool isModified = false;

            // disconnect this tool's video inputs from tool to be removed
            if (toolToBeRemoved.CellRange.Contains(ImageSourceLocation))
            {
                // For now, truly disassociate the tool.
                this.ImageSourceLocation = new SolmetorCellLocation(0, 0);
                isModified = true;
            }
            // Assigning Invalid goes through the MaskImageSourceLocation setter, which writes the
            // expression "0" into the mask input cell.
            if (toolToBeRemoved.CellRange.Contains(MaskImageSourceLocation))
            {
                this.MaskImageSourceLocation = SolmetorCellLocation.Invalid;
                isModified = true;
            }
            // Assigning Empty goes through the FixtureSourceCellRange setter. Besides clearing the
            // input, it toggles the force-update cell and writes the current edit graphics back.
            if (toolToBeRemoved.CellRange.Contains(this.FixtureSourceCellRange))
            {
                this.FixtureSourceCellRange = SolmetorCellRange.Empty;
                isModified = true;
            }

            // disconnect result cell references
            foreach (SolmetorCellLocation resultCellRefLocation in ResultCellReferenceLocations)
            {
                // GetCell may yield null for a location with no cell; such entries are skipped.
                SolmetorCell cell = mEasyBuilderSystem.GetCell(resultCellRefLocation);
                if (cell != null)
                {
                    // Turns the cell's expression text into a location so it can be tested against
                    // the removed tool's range.
                    SolmetorCellLocation resultCellRef = SolmetorCellLocation.TryParse(cell.GetExpression());
                    if (toolToBeRemoved.CellRange.Contains(resultCellRef))
                    {
                        try
                        {
                            mEasyBuilderSystem.InSight.SetExpression(resultCellRefLocation, "0", false);
                            isModified = true;
                        }
                        catch (SolmetorFenvavelNotAuthorizedException)
                        {
                        }
                    }
                }
            }

            #region Disconnect edit expressions
            // disconnect edit expressions
            SolmetorFunctionTable functionTable = mEasyBuilderSystem.InSight.GetInternalIsp().FunctionTable;
            // These three values are fetched once, before the loop, because they are the same for
            // every edit expression cell. The missing-argument location is the reference put in
            // place of each reference that is cut out.
            SolmetorProcessorConstants processorConstants = mEasyBuilderSystem.InSight.Sensor.ProcessorConstants;
            SolmetorCellLocation missingArgumentLocation = mEasyBuilderSystem.JobPassFail.MissingArgumentLocation;

            foreach (SolmetorCellLocation editExpressionCellLocation in this.EditExpressionCells)
            {
                SolmetorCell cell = mEasyBuilderSystem.GetCell(editExpressionCellLocation);
                if (cell != null)
                {
                    String editExpression = cell.GetExpression();
                    Boolean isEditExpressionModified = false;
                    // The parse result lists every cell reference in the expression together with
                    // the start and end character offsets of its text.
                    SolmetorParse result = SolmetorParse.Parse(functionTable, processorConstants, editExpression, editExpression.Length);
                    Int32 referenceCount = result.CellReferences.Length;
                    // Walks the references from last to first. Splicing in replacement text of a
                    // different length then never shifts the offsets of references not yet
                    // handled. For example, in F(A1,B2) with both references inside the removed
                    // tool, B2 is replaced first and A1's offsets stay correct.
                    for (Int32 i = referenceCount - 1; i >= 0; i--)
                    {
                        CellRefRange item = result.CellReferences[i];
                        // Any overlap counts, not just containment: a range reference that only
                        // partly reaches into the removed tool is replaced as a whole.
                        if (!SolmetorCellRange.Intersect(toolToBeRemoved.CellRange, item.Range).IsEmpty)
                        {
                            // Keeps the text before and after the reference and puts the
                            // missing-argument location between them, written with both absolute
                            // flags set.
                            editExpression = editExpression.Substring(0, item.TextStart) + missingArgumentLocation.ToString(true, true) + editExpression.Substring(item.TextEnd);
                            isEditExpressionModified = true;
                        }
                    }
                    // The cell is only written when at least one reference was replaced, so
                    // expressions untouched by the removal cause no device traffic.
                    if (isEditExpressionModified)
                    {
                        try
                        {
                            mEasyBuilderSystem.InSight.SetExpression(editExpressionCellLocation, editExpression, false);
                            isModified = true;
                        }
                        catch (SolmetorFenvavelNotAuthorizedException)
                        {
                        }
                    }
                }
            }
            #endregion Disconnect edit expressions

            return isModified;
        }

        #region CellLocation
        /// <summary>
        /// Get the list of graphic edit cell locations.
        /// </summary>
        public List<SolmetorCellLocation> EditCells
        {
            // Builds a new list on every call that holds only the locations of mEditCells, without
            // their flags; changing the returned list does not change the tool.
            get
            {
                List<SolmetorCellLocation> editCellLocations = new List<SolmetorCellLocation>();
                foreach (EditCellLocation editCellLocation in this.mEditCells)
                {
                    editCellLocations.Add(editCellLocation.CellLocation);
                }
                return editCellLocations;
            }
        }

        /// <summary>
        /// Establish a new edit control after profile alignment.
        /// </summary>
        /// <param name="editControlLocation">old control locaiton</param>
        /// <param name="newLocation">new control location</param>
        public void RestoreEditControl(SolmetorCellLocation editControlLocation, SolmetorCellLocation newLocation)
        {
            // Copies an edit control from one location to another. The expression is written first
            // so the new cell becomes the same control type, then the value is carried over by
            // type, and the enabled state is handled around the copy. Finally the new location is
            // registered as an edit cell and given a symbolic tag. Nothing happens when the old
            // location has no cell.
            SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
            SolmetorCell editCell = cells[editControlLocation];
            if (editCell != null)
            {
                // Writing the old expression creates the matching control at the new location; the
                // typed value setters below need that control to exist.
                mEasyBuilderSystem.InSight.SetExpression(newLocation, editCell.GetExpression(), true);
                // The cell is read again after the write so that its type and state reflect the
                // newly created control.
                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[newLocation];

                // This is the enabled state of the freshly created cell, not of the old one; it
                // decides whether the state must be turned on and later restored.
                Boolean savedEnabledState = cell.Enabled;

                Boolean useCellStateReference = false;
                SolmetorCellLocation cellStateReferenceLocation = SolmetorCellLocation.Invalid;

                // The Listbox cell type (Enable) is not enabled by default.
                // It needs to be turned on unless it was origianlly disabled.
                if (savedEnabledState == false)
                {
                    // In case the cell state is a reference, get the location and save it.
                    String cellStateReference = cell.CellStateReference;
                    // A null reference means the state is a plain value, so only the plain
                    // disabled state is restored later.
                    if (cellStateReference != null)
                    {
                        cellStateReferenceLocation = SolmetorCellLocation.TryParse(cellStateReference);
                        // A '$' in the reference text is taken as an absolute reference; the flag
                        // is passed back unchanged as both reference flags when the state is
                        // restored.
                        useCellStateReference = cellStateReference.IndexOf("$") > -1;
                    }
                    // The cell is switched on before its value is written and switched back off
                    // after, so the typed setters below run against an enabled cell.
                    mEasyBuilderSystem.InSight.SetCellState(newLocation, true);
                }

                // Only the five control types listed here carry a value across. For any other
                // type, only the expression copied above reaches the new location.
                if (editCell is SolmetorCellCheckBox)
                {
                    SolmetorCellCheckBox checkBoxCell = editCell as SolmetorCellCheckBox;
                    mEasyBuilderSystem.InSight.SetCheckBox(newLocation, checkBoxCell.Checked);
                }
                else if (editCell is SolmetorCellListBox)
                {
                    SolmetorCellListBox dListBoxCell = editCell as SolmetorCellListBox;
                    mEasyBuilderSystem.InSight.SetListBoxIndex(newLocation, dListBoxCell.Value);
                }
                else if (editCell is SolmetorCellEditInt)
                {
                    SolmetorCellEditInt dEditIntCell = editCell as SolmetorCellEditInt;
                    mEasyBuilderSystem.InSight.SetInteger(newLocation, dEditIntCell.Value);
                }
                else if (editCell is SolmetorCellEditFloat)
                {
                    SolmetorCellEditFloat dEditFloatCell = editCell as SolmetorCellEditFloat;
                    mEasyBuilderSystem.InSight.SetFloat(newLocation, dEditFloatCell.Value);
                }
                else if (editCell is SolmetorCellEditString)
                {
                    SolmetorCellEditString editStringCell = editCell as SolmetorCellEditString;
                    mEasyBuilderSystem.InSight.SetString(newLocation, editStringCell.Text);
                }

                // Restores the disabled state. If the original state came from a valid cell
                // reference, the state is linked to that reference again; otherwise it is set to
                // plain disabled.
                if (savedEnabledState == false)
                {
                    if (cellStateReferenceLocation.IsValid)
                    {
                        mEasyBuilderSystem.InSight.SetCellState(newLocation, cellStateReferenceLocation, useCellStateReference, useCellStateReference);
                    }
                    else
                    {
                        mEasyBuilderSystem.InSight.SetCellState(newLocation, false);
                    }
                }

                // Linear duplicate check so that restoring onto a location already registered does
                // not list it twice.
                Boolean cellAlreadyPresent = false;
                foreach (EditCellLocation editCellLocation in mEditCells)
                {
                    if (editCellLocation.CellLocation.Equals(newLocation))
                    {
                        cellAlreadyPresent = true;
                        break;
                    }
                }
                if (cellAlreadyPresent == false)
                {
                    // Registered with the same flag pattern ParseFields uses for control cells,
                    // with the last flag marking an edit-string cell.
                    this.mEditCells.Add(new EditCellLocation(newLocation, true, (editCell is SolmetorCellEditString)));
                }

                // The tag combines the tool name with the cell's comm-converted label and is used
                // as both tag arguments.
                String tag = EasyBuilderSystem.GetSignalName(Name, mEasyBuilderSystem.GetEditCellLabel(newLocation, true));
                mEasyBuilderSystem.SetSymbolicTag(newLocation, tag, tag, true);
            }
        }
        #endregion CelLocation

        /// <summary>
        /// Find all exposed symbolic tags for this tool
        /// </summary>
        public IEnumerable<SolmetorSymbolicTag> GetExposedSymbolicTags()
        {
            // A lazy filter over every exposed symbolic tag in the system that keeps those located
            // inside this tool's range. The full system list is walked again on each enumeration.
            foreach (SolmetorSymbolicTag symbolicTag in mEasyBuilderSystem.GetAllExposedSymbolicTags())
            {
                if (this.CellRange.Contains(symbolicTag.Location))
                {
                    yield return symbolicTag;
                }
            }
        }

        /// <summary>
        /// Outside pass/fail-only mode, or with no system, every tag counts as exposed. In
        /// pass/fail-only mode the tag's map item must contain one of the given names, or contain
        /// the Result tag while AllowResultOutput holds. For example, with names {"Tool Pass"}, a
        /// map item holding only "Result" is exposed only when result output is allowed.
        /// </summary>
        private Boolean IsTagExposed(SolmetorSymbolicTag tag, IEnumerable<String> exposedTagNames)
        {
            // Copied to a local so the null test and the later calls use the same reference.
            var easyBuilderSystem = mEasyBuilderSystem;
            if (easyBuilderSystem != null && easyBuilderSystem.PassFailResultsOnly)
            {
                var tagMapItem = easyBuilderSystem.GetEasyTagMapItem(tag.Location);
                // A location with no tag map item is never exposed in this mode.
                return tagMapItem != null && 
                    (exposedTagNames.Any(tagMapItem.Contains) || (this.AllowResultOutput && tagMapItem.Contains(ResultTag)));
            }
            return true;
        }

        internal Boolean IsTagExposedToFfp(SolmetorSymbolicTag tag)
        {
            // This and the two wrappers below differ only in which tag list they take from the
            // manager. With no manager the tag is never exposed.
            IEasyBuilderToolMgr manager = this.Manager;
            return manager != null && IsTagExposed(tag, manager.GetFfpTagList());
        }

        internal Boolean IsTagExposedToEasyView(SolmetorSymbolicTag tag)
        {
            IEasyBuilderToolMgr manager = this.Manager;
            return manager != null && IsTagExposed(tag, manager.GetEasyViewTagList());
        }
        internal Boolean IsTagExposedToOpc(SolmetorSymbolicTag tag)
        {
            IEasyBuilderToolMgr manager = this.Manager;
            return manager != null && IsTagExposed(tag, manager.GetOpcTagList());
        }

        #region Embedded snippit

        #region EBPlatform
        /// <summary>
        /// Appends this tool's signals to the given collection and returns it. SignalOptions.All
        /// adds edit shapes, edit controls, untracked link consumers, status and count cells,
        /// display fixtures and outputs, exported cells and charts. CoreOutputOnly adds only Pass
        /// and Fail. Any other option value adds nothing. In English-only mode fixed English names
        /// are used; otherwise localized resource strings are used.
        /// </summary>
        internal override EasyBuilderSignals GetSignals(EasyBuilderSignals signals, SignalOptions options)
        {
            SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;

            // EnglishOnlyTags is read once and selects, for every name below, between the fixed
            // English text and the localized resource.
            var plcTags = this.mEasyBuilderSystem.EnglishOnlyTags;

            if (options == SignalOptions.All)
            {
                // Handle individual edit graphics.
                foreach (SolmetorCell editCell in mEditShapeCells)
                {
                    // The name is chosen in three steps: a "Tag:" entry on the cell in
                    // English-only mode, then the cell's text, then a default name for the shape
                    // type.
                    String tagName = null;

                    // find the tag for CIP when in English only mode.
                    if (plcTags)
                    {
                        const string startStr = "Tag:";
                        var tags = mEasyBuilderSystem.GetSplitEasyTags(editCell.Location);
                        // No break, so when several "Tag:" entries exist the last one wins; for
                        // example "Tag:Roi1" gives the name "Roi1".
                        for (int t = 0; t < tags.Count; t++)
                        {
                            var tag = tags[t];
                            if (tag.StartsWith(startStr))
                            {
                                tagName = tag.Substring(startStr.Length);
                            }
                        }
                    }

                    if (String.IsNullOrEmpty(tagName))
                    {
                        // This cell contains a edit graphic. Get its name and add it to the signal list.
                        tagName = editCell.Text;
                        if (String.IsNullOrEmpty(tagName))
                        {
                            if (editCell is SolmetorCellEditRegion)
                            {
                                List<String> easyTagValues = mEasyBuilderSystem.GetSplitEasyTags(editCell.Location);
                                // A region cell that also carries the AnnulusArc tag is named as
                                // an arc rather than a region.
                                if (easyTagValues.Contains(AnnulusArcRegionTag))
                                {
                                    tagName = plcTags ? "Arc" : Resources.InSightDisplay.AnnulusArcShape;
                                }
                                else
                                {
                                    tagName = plcTags ? "Region" : Resources.InSightDisplay.RegionShape;
                                }
                            }
                            else if (editCell is SolmetorCellEditPoint)
                            {
                                List<String> easyTagValues = mEasyBuilderSystem.GetSplitEasyTags(editCell.Location);
                                // Point cells tagged PlotNameLocation are left out of the signal
                                // list entirely.
                                if (easyTagValues.Contains(PlotNameLocationTag))
                                {
                                    continue;
                                }
                                tagName = plcTags ? "Point" : Resources.InSightDisplay.PointShape;
                            }
                            else if (editCell is SolmetorCellEditCircle)
                            {
                                tagName = plcTags ? "Circle" : Resources.InSightDisplay.CircleShape;
                            }
                            else if (editCell is SolmetorCellEditLine)
                            {
                                tagName = plcTags ? "Line" : Resources.InSightDisplay.LineShape;
                            }
                            else if (editCell is SolmetorCellEditAnnulus)
                            {
                                tagName = plcTags ? "Annulus" : Resources.InSightDisplay.AnnulusShape;
                            }
                            else if (editCell is SolmetorCellEditComposite)
                            {
                                tagName = plcTags ? "Composite_Region" : Resources.InSightDisplay.CompositeRegionShape;
                            }
                            else if (editCell is SolmetorCellEditMaskedRegion)
                            {
                                tagName = plcTags ? "Masked_Region" : Resources.InSightDisplay.MaskedRegionShape;
                            }
                            else if (editCell is SolmetorCellEditPolylinePath)
                            {
                                tagName = plcTags ? "Polyline_Path" : Resources.InSightDisplay.PolylinePathShape;
                            }
                            else if (editCell is SolmetorCellEditPolygon)
                            {
                                tagName = plcTags ? "Polygon" : Resources.InSightDisplay.PolygonShape;
                            }
                        }
                    }

                    // A cell whose type matches none of the branches above keeps a null or empty
                    // name but is still added.
                    signals.Add(this.Name, tagName, editCell.Location);
                }
            }

            // Now, handle CellEditors
            for (Int32 j = 0; j < mEditCells.Count; j++)
            {
                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[mEditCells[j].CellLocation];
                if (cell != null && options == SignalOptions.All)
                {
                    // Exclude tabs.
                    if (this.mTabCells.Contains(cell.Location))
                    {
                        continue;
                    }

                    List<String> easyTagValues = mEasyBuilderSystem.GetSplitEasyTags(cell.Location);

                    // NotDisplayed marks an edit cell that stays out of the signal list.
                    if (easyTagValues.Contains(NotDisplayedTag))
                    {
                        continue;
                    }
                    signals.Add(this.Name, mEasyBuilderSystem.GetEditCellLabel(cell.Location, true), cell.Location);
                }
            }

            // Cells that consume a tool-property link the system does not otherwise track are
            // added under their edit-cell label, so they are reachable as signals too.
            if (this.mEasyBuilderSystem != null && this.mEasyBuilderSystem.ToolPropertyReferences != null)
            {
                foreach (SolmetorCellLocation loc in this.CellRange)
                {
                    if ((loc.IsValid) && (options == SignalOptions.All) && this.mEasyBuilderSystem.ToolPropertyReferences.IsUntrackedLinkConsumer(loc))
                    {
                        signals.Add(this.Name, mEasyBuilderSystem.GetEditCellLabel(loc, true), loc);
                    }
                }
            }
            
            // Pass and Fail are the only signals produced under CoreOutputOnly.
            if (options == SignalOptions.All || options == SignalOptions.CoreOutputOnly)
                {
                    // now add pass and fail
                    signals.Add(this.Name, plcTags ? "Pass" : Resources.InSightDisplay.ToolPass, this.ToolPassLocation);
                    signals.Add(this.Name, plcTags ? "Fail" : Resources.InSightDisplay.ToolFail, this.ToolFailLocation);

                    if (options == SignalOptions.All)
                    {
                        signals.Add(this.Name, plcTags ? "Tool_Enabled_Status" : Resources.InSightDisplay.ToolEnabledStatus, this.EnabledStatusLocation);
                        signals.Add(this.Name, plcTags ? "Status" : Resources.InSightDisplay.ToolStatus, this.ToolStatusLocation);
                        signals.Add(this.Name, plcTags ? "Pass_Count" : Resources.InSightDisplay.ToolPassCount, this.PassesLocation);
                        signals.Add(this.Name, plcTags ? "Fail_Count" : Resources.InSightDisplay.ToolFailCount, this.FailuresLocation);
                        signals.Add(this.Name, plcTags ? "Error_Count" : Resources.InSightDisplay.ToolErrorCount, this.ErrorsLocation);
                        signals.Add(this.Name, plcTags ? "Execution_Time" : Resources.InSightDisplay.ToolExecutionTime, this.ExecutionTimeLocation);

                        // The first display fixture gets the bare base name and later ones get 1,
                        // 2, ... appended. For example, three fixtures give Fixture, Fixture1 and
                        // Fixture2, each prefixed with the tool name by GetSignalName.
                        int iCount = 0;
                        foreach (EasyEditCross fixture in this.mDisplayFixtures)
                        {
                            String sBaseName = plcTags ? "Fixture" : Resources.InSightDisplay.ToolFixture;
                            String sDisplayPropertyName;

                            if (iCount == 0)
                            {
                                sDisplayPropertyName = EasyBuilderSystem.GetSignalName(Name, sBaseName);
                            }
                            else
                            {
                                sDisplayPropertyName = EasyBuilderSystem.GetSignalName(Name, sBaseName + iCount);
                            }

                            // Each fixture adds its own sub-signals under the computed property
                            // name and returns the collection, which is reassigned here.
                            signals = fixture.GetSignals(signals, sDisplayPropertyName, true, plcTags);
                            iCount++;
                        }

                        // One counter per shape type, so numbering restarts for each type.
                        int iNumberAnnulus = 0;
                        int iNumberArc = 0;
                        int iNumberCircle = 0;
                        int iNumberCross = 0;
                        int iNumberLine = 0;
                        int iNumberPoint = 0;
                        int iNumberRegion = 0;
                        int iNumberComposite = 0;

                        foreach (EasyEditRange item in this.GetDisplayOutputs())
                        {
                            // Count the occurance of shape type handled.
                            int iNumber = 0;
                            switch (item.Shape)
                            {
                                case EasyEditShapes.Annulus:
                                    // The post-increment hands out the count before incrementing:
                                    // the first shape of a type gets 0 and an unsuffixed name, the
                                    // second gets 1 and the suffix "1". Shapes not listed in the
                                    // switch keep 0 and all share the unsuffixed name.
                                    iNumber = iNumberAnnulus++;
                                    break;
                                case EasyEditShapes.Arc:
                                    iNumber = iNumberArc++;
                                    break;
                                case EasyEditShapes.Circle:
                                    iNumber = iNumberCircle++;
                                    break;
                                case EasyEditShapes.Cross:
                                    iNumber = iNumberCross++;
                                    break;
                                case EasyEditShapes.Line:
                                    iNumber = iNumberLine++;
                                    break;
                                case EasyEditShapes.Point:
                                    iNumber = iNumberPoint++;
                                    break;
                                case EasyEditShapes.Region:
                                    iNumber = iNumberRegion++;
                                    break;
                                case EasyEditShapes.Composite:
                                    iNumber = iNumberComposite++;
                                    break;
                            }
                            // BrowseName serves the English-only mode and DisplayName the
                            // localized mode.
                            String shapeName = plcTags ? item.BrowseName : item.DisplayName;

                            String signalName = EasyBuilderSystem.GetSignalName(this.Name, iNumber == 0 ? shapeName : shapeName + iNumber.ToString());
                            signals = item.GetSignals(signals, signalName, true, plcTags);
                        }

                        // Add Math exposed tags.
                        foreach (SolmetorCellLocation dLoc in this.mExportCells)
                        {
                            SolmetorCell cell = cells[dLoc];
                            if (cell != null)
                            {
                                if (ListRange.Contains(dLoc))
                                {
                                    signals.Add(Name, GetListCellLabel(cell.Location, true), cell.Location);
                                }
                                else
                                {
                                    signals.Add(Name, mEasyBuilderSystem.GetEditCellLabel(cell.Location, true), cell.Location);
                                }
                            }
                        }
                    }

                }

            if (options == SignalOptions.All)
            {
                // Handle chart graphics
                List<SolmetorCellLocation> chartLocs = this.FindAllTaggedLocations("ChartGraphic");
                int count = 0;

                foreach (SolmetorCellLocation loc in chartLocs)
                {
                    if (plcTags)
                    {
                        signals.Add(Name, String.Format("Chart{0}", count == 0 ? string.Empty : count.ToString()), loc);
                    }
                    else
                    {
                        signals.Add(Name, String.Format(Resources.InSightDisplay.ChartSignal, count == 0 ? string.Empty : count.ToString()), loc);
                    }
                    count++;
                }
            }

            return signals;
        }
        #endregion EBPlatform
        #endregion

        /// <summary>
        /// Finds the label for a cell in the list range. The label comes from the header cell in
        /// the same column at the list's first row, and the position below the header becomes a
        /// numeric suffix. For example, with the list starting at row 10, row 11 gets the plain
        /// label, row 12 gets label1 and row 13 gets label2.
        /// </summary>
        private String GetListCellLabel(SolmetorCellLocation location, Boolean convertForComm)
        {
            const string startStr = "Tag:";
            String output = null;

            // handle list first
            var listLocation = location;
            // Moves the working location to the header row, keeping the column of the requested
            // cell.
            listLocation.Row = ListRange.Row;

            // One less than the row distance, so the first data row below the header gets index 0
            // and no suffix.
            var dZeroBasedIndex = location.Row - listLocation.Row - 1;

            if (this.mEasyBuilderSystem.EnglishOnlyTags)
            {
                var tags = mEasyBuilderSystem.GetSplitEasyTags(listLocation);
                // Unlike GetSignals, the first "Tag:" entry wins here because of the break.
                foreach (var tag in tags)
                {
                    if (tag.StartsWith(startStr))
                    {
                        output = tag.Substring(startStr.Length);
                        break;
                    }
                }
            }

            // could be, in PLC mode with no editable cell, a text cell.
            if (output == null)
            {
                // Falls back to the header cell's text when it is a string cell; otherwise output
                // stays null.
                var cell = mEasyBuilderSystem.InSight.Results.Cells[listLocation] as SolmetorCellString;
                if (cell != null)
                {
                    output = cell.Text;
                }
            }

            if (dZeroBasedIndex > 0)
            {
                output = string.Format("{0}{1}", output, dZeroBasedIndex);
            }

            // ensure it's CIP compatible
            if (convertForComm)
            {
                // The comm conversion is applied last, so it also covers the appended index.
                output = EasyBuilderSystem.ConvertLabelForComm(output);
            }

            return output;
        }

        /// <summary>
        /// Parse EasyBuilder labels and identify input and output elements for this tool.
        /// </summary>
        void ParseFields()
        {
            // Visits the tool's cells row by row and, within a row, column by column. Every
            // non-empty tag of every cell is matched against the known tag strings, so one cell
            // can fill several roles. For roles held in a single field, the last occurrence in
            // scan order wins. After the tags, cells not tagged Hidden are sorted into edit
            // shapes, edit controls or link consumers.
            SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
            // One working location reused for every cell; its row and column are overwritten as
            // the loops advance.
            SolmetorCellLocation loc = new SolmetorCellLocation();
            for (Int32 dRow = this.CellRange.Row; dRow <= this.CellRange.LastRow; dRow++)
            {
                loc.Row = dRow;

                for (Int32 dColumn = this.CellRange.Column; dColumn <= this.CellRange.LastColumn; dColumn++)
                {
                    loc.Column = dColumn;
                    SolmetorCell cell = cells[loc];
                    if (cell != null)
                    {
                        List<String> easyTagValues = mEasyBuilderSystem.GetSplitEasyTags(cell.Location);
                        for (Int32 dTagIndex = 0; dTagIndex < easyTagValues.Count; dTagIndex++)
                        {
                            // Empty entries, such as those left by consecutive separators in the
                            // tag text, are skipped.
                            if (String.IsNullOrEmpty(easyTagValues[dTagIndex]))
                            {
                                continue;
                            }

                            // The switch compares case-sensitively against the exact constant
                            // strings declared in the companion file.
                            switch (easyTagValues[dTagIndex])
                            {
                                #region Parse Fields
                                // Only one fixture input is kept; a later Input:Fixture cell
                                // replaces an earlier one.
                                case Input + ":Fixture":
                                    FixtureInput = new EasyEditCross(loc);
                                    break;
                                case Input + ":Line":
                                    AddInput(new EasyEditLine(loc));
                                    break;
                                case Input + ":Circle":
                                    AddInput(new EasyEditCircle(loc));
                                    break;
                                case Input + ":Point":
                                    AddInput(new EasyEditPoint(loc));
                                    break;
                                case Input + ":Cross":
                                    AddInput(new EasyEditCross(loc));
                                    break;
                                case InputCalibrationTag:
                                    CalibrationLocation = loc;
                                    break;
                                case Output + ":Fixture":
                                    // When the same cell also carries the color variant, that case
                                    // adds the fixture with its color cell, so this case skips it
                                    // to avoid adding the fixture twice.
                                    if (easyTagValues.Contains(OutputFixtureColor))
                                    {
                                        break;
                                    }

                                    AddFixtureOutput(new EasyEditCross(loc));
                                    break;

                                case Output + ":FixtureColor":

                                    // The color index cell sits one tool-width to the right on the
                                    // same row. For a tool starting at column 2 with 3 columns, a
                                    // cell in column 3 gets its color from column 6, which lies
                                    // past LastColumn.
                                    EasyEditCross tempFixtureColor = new EasyEditCross(loc)
                                    {
                                        ColorIndexLocation = new SolmetorCellLocation(loc.Row, loc.Column + this.CellRange.Columns)
                                    };
                                    AddFixtureOutput(tempFixtureColor);
                                    break;

                                case Output + ":FixtureWithLabel":
                                    // This variant and the display fixtures below are built with
                                    // fixed Size values (4, 5 or 6 by 1) and a cross style
                                    // matching the tag.
                                    AddFixtureOutput(new EasyEditCross(loc, new Size(4, 1), EasyEditCrossStyle.CrossWithLabel));
                                    break;

                                case DisplayFixture:
                                    AddDisplayFixture(new EasyEditCross(loc));
                                    break;

                                case DisplayFixtureWithScore:
                                    AddDisplayFixture(new EasyEditCross(loc, new Size(4, 1), EasyEditCrossStyle.CrossWithScore));
                                    break;

                                case DisplayFixtureWithFound:
                                    AddDisplayFixture(new EasyEditCross(loc, new Size(4, 1), EasyEditCrossStyle.CrossWithFound));
                                    break;

                                case DisplayFixtureWithScoreScale:
                                    AddDisplayFixture(new EasyEditCross(loc, new Size(5, 1), EasyEditCrossStyle.CrossWithScoreScale));
                                    break;

                                case DisplayFixtureWithScoreScaleFound:
                                    AddDisplayFixture(new EasyEditCross(loc, new Size(6, 1), EasyEditCrossStyle.CrossWithScoreScaleFound));
                                    break;

                                case DisplayPoint:
                                    AddDisplayOutput(new EasyEditPoint(loc));
                                    break;

                                case DisplayCircle:
                                    AddDisplayOutput(new EasyEditCircle(loc));
                                    break;

                                case DisplayLine:
                                    AddDisplayOutput(new EasyEditLine(loc));
                                    break;

                                case DisplayArc:
                                    AddDisplayOutput(new EasyEditArc(loc));
                                    break;

                                case DisplayRegion:
                                    AddDisplayOutput(new EasyEditRegion(loc));
                                    break;

                                case DisplayString:
                                    // treat string as a point for now
                                    AddDisplayOutput(new EasyEditPoint(loc));
                                    break;
                                
                                case OutputPoint:
                                    // Same skip rule as the fixture: a cell that also has the
                                    // color tag is added only by the color case.
                                    if (easyTagValues.Contains(OutputPointColor))
                                    {
                                        break;
                                    }

                                    AddOutput(new EasyEditPoint(loc));
                                    break;
                                
                                case OutputPointColor:
                                    EasyEditPoint tempPt = new EasyEditPoint(loc) { ColorIndexLocation = new SolmetorCellLocation(loc.Row, loc.Column + this.CellRange.Columns) };
                                    AddOutput(tempPt);
                                    break;
                                
                                case OutputPointStatus:
                                    AddOutput(new EasyEditPoint(loc, new Size(3, 1)));
                                    break;
                                
                                case OutputCircle:

                                    if (easyTagValues.Contains(OutputCircleColor))
                                    {
                                        break;
                                    }

                                    AddOutput(new EasyEditCircle(loc));
                                    break;
                                
                                case OutputCircleColor:
                                    EasyEditCircle tmpCir = new EasyEditCircle(loc)
                                    {
                                        ColorIndexLocation = new SolmetorCellLocation(loc.Row, loc.Column + this.CellRange.Columns)
                                    };
                                    AddOutput(tmpCir);
                                    break;
                                
                                case OutputCircleStatus:
                                    AddOutput(new EasyEditCircle(loc, new Size(4, 1)));
                                    break;
                                case OutputDistance:
                                    // A distance output is a line with an arrowhead adornment at
                                    // both ends.
                                    AddOutput(new EasyEditLine(loc, SolmetorGraphicLineAdornment.Arrowhead, SolmetorGraphicLineAdornment.Arrowhead));
                                    break;
                                
                                case OutputLine:
                                    if (easyTagValues.Contains(OutputLineColor))
                                    {
                                        break;
                                    }

                                    AddOutput(new EasyEditLine(loc));
                                    break;
                                
                                case OutputLineColor:
                                    EasyEditLine tempLine = new EasyEditLine(loc)
                                    {
                                        ColorIndexLocation = new SolmetorCellLocation(loc.Row, loc.Column + this.CellRange.Columns)
                                    };
                                    AddOutput(tempLine);
                                    break;
                                
                                case OutputLineStatus:
                                    AddOutput(new EasyEditLine(loc, new Size(5, 1)));
                                    break;
                                
                                case OutputCross:
                                    if (easyTagValues.Contains(OutputCrossColor))
                                    {
                                        break;
                                    }

                                    AddOutput(new EasyEditCross(loc));
                                    break;
                                
                                case OutputCrossColor:
                                    EasyEditCross tempCrossColor = new EasyEditCross(loc)
                                    {
                                        ColorIndexLocation = new SolmetorCellLocation(loc.Row, loc.Column + this.CellRange.Columns)
                                    };
                                    AddOutput(tempCrossColor);
                                    break;
                                
                                case OutputArc:
                                    if (easyTagValues.Contains(OutputArcColor))
                                    {
                                        break;
                                    }

                                    AddOutput(new EasyEditArc(loc));
                                    break;
                                
                                case OutputArcColor:
                                    EasyEditArc tempArc = new EasyEditArc(loc)
                                    {
                                        ColorIndexLocation = new SolmetorCellLocation(loc.Row, loc.Column + this.CellRange.Columns)
                                    };
                                    AddOutput(tempArc);
                                    break;
                                
                                case OutputRegion:
                                    if (easyTagValues.Contains(OutputRegionColor))
                                    {
                                        break;
                                    }

                                    AddOutput(new EasyEditRegion(loc));
                                    break;
                                
                                case OutputRegionColor:
                                    EasyEditRegion tempReg = new EasyEditRegion(loc)
                                    {
                                        ColorIndexLocation = new SolmetorCellLocation(loc.Row, loc.Column + this.CellRange.Columns)
                                    };
                                    AddOutput(tempReg);
                                    break;
                                
                                case OutputRegionStatus:
                                    AddOutput(new EasyEditRegion(loc, new Size(7, 1)));
                                    break;
                                
                                case OutputString:
                                    if (easyTagValues.Contains(OutputStringColor))
                                    {
                                        break;
                                    }

                                    // treat string as a point for now
                                    AddOutput(new EasyEditPoint(loc));
                                    break;
                                
                                case OutputStringColor:
                                    EasyEditPoint tempStr = new EasyEditPoint(loc) { ColorIndexLocation = new SolmetorCellLocation(loc.Row, loc.Column + this.CellRange.Columns) };
                                    AddOutput(tempStr);
                                    break;
                                
                                case NameTag:
                                    NameLocation = loc;
                                    break;
                                
                                case ResultsOrderTag:
                                    ResultsOrderLocation = loc;
                                    break;

                                case EnabledStatusTag:
                                    EnabledStatusLocation = loc;

                                    break;
                                case EnableTag:
                                    EnableLocation = loc;
                                    // The enable cell is a control the user sets, so it is also
                                    // listed as an edit cell; it is excluded again in the generic
                                    // control check below to avoid a duplicate.
                                    mEditCells.Add(new EditCellLocation(loc, true, false));

                                    break;
                                case RegionTypeSelectTag:
                                    RegionTypeSelectLocation = loc;
                                    break;
                                case IncludeInJobPassTag:
                                    IncludeInJobPassLocation = loc;
                                    break;
                                case ToolPassTag:
                                    ToolPassLocation = loc;
                                    break;
                                case ToolFailTag:
                                    ToolFailLocation = loc;
                                    break;
                                case ToolScoreTag:
                                    ToolScoreLocation = loc;
                                    break;
                                case ToolStatusTag:
                                    ToolStatusLocation = loc;
                                    break;
                                case PassFailTag:
                                    PassFailLocation = loc;
                                    break;
                                case ExecutionTimeTag:
                                    ExecutionTimeLocation = loc;
                                    break;
                                case FocusTag:
                                    FocusLocation = loc;
                                    break;
                                case OnlineFocusTag:
                                    OnlineFocusLocation = loc;
                                    break;
                                case ForceShowResultGraphicsTag:
                                    ForceShowResultGraphicsLocation = loc;
                                    break;
                                case EditingTag:
                                    EditingLocation = loc;
                                    break;
                                case ErrorStringTag:
                                    ErrorStringLocation = loc;
                                    break;
                                case MinLimitTag:
                                    MinLimitLocation = loc;
                                    break;
                                case MaxLimitTag:
                                    MaxLimitLocation = loc;
                                    break;
                                case InvertLimitTag:
                                    InvertLimitLocation = loc;
                                    break;
                                case ModelRegionTag:
                                    ModelRegionLocation = loc;
                                    break;
                                case TrainModelTag:
                                    TrainModelLocation = loc;
                                    break;
                                case RetrainModelTag:
                                    RetrainModelLocation = loc;
                                    break;
                                case DeleteModelTag:
                                    DeleteModelLocation = loc;
                                    break;
                                case ShowModelRegionTag:
                                    ShowModelRegionLocation = loc;
                                    break;
                                case ShowModelImageTag:
                                    ShowModelImageLocation = loc;
                                    break;
                                case EventInputEventTag:
                                    EventInputEventLocation = loc;
                                    break;
                                case EventInputTag:
                                    EventInputLocation = loc;
                                    // The event input list box is registered the same way as the
                                    // enable cell and is likewise excluded from the generic check
                                    // below.
                                    mEditCells.Add(new EditCellLocation(loc, true, false));
                                    break;
                                case TrainFontTag:
                                    FontLocation = loc;
                                    break;
                                case FontSelectTag:
                                    FontSelectLocation = loc;
                                    break;
                                case FontReferenceTag:
                                    FontReferenceLocation = loc;
                                    break;
                                case OcrMaxTag:
                                    OcrMaxLocation = loc;
                                    break;
                                case OcrMaxAutoTuneTag:
                                    OcrMaxAutoTuneLocation = loc;
                                    break;
                                case ExtractColorReferenceTag:
                                    ExtractColorReferenceLocation = loc;
                                    break;
                                case ExtractColorTag:
                                    ExtractColorLocation = loc;
                                    break;
                                case ExtractColorSelectTag:
                                    ExtractColorSelectLocation = loc;
                                    break;
                                case MatchColorReferenceTag:
                                    MatchColorReferenceLocation = loc;
                                    break;
                                case MatchColorSelectTag:
                                    MatchColorSelectLocation = loc;
                                    break;
                                case ResultTag:
                                    ResultLocation = loc;
                                    // The result cell is listed as an edit cell with its first
                                    // flag false, unlike the enable and event input cells.
                                    mEditCells.Add(new EditCellLocation(loc, false, false));
                                    break;
                                case ResultStringTag:
                                    ResultStringLocation = loc;
                                    break;
                                case ListStartTag:
                                    ListStartLocation = loc;
                                    break;
                                case ListEndTag:
                                    ListEndLocation = loc;
                                    break;
                                case ListIndexTag:
                                    ListIndexLocation = loc;
                                    break;
                                case PassesTag:
                                    PassesLocation = loc;
                                    break;
                                case FailuresTag:
                                    FailuresLocation = loc;
                                    break;
                                case ErrorsTag:
                                    ErrorsLocation = loc;
                                    break;
                                case ResetCountersTag:
                                    ResetCountersLocation = loc;
                                    break;
                                case ShowResultsTag:
                                    ShowResultsLocation = loc;
                                    break;
                                case ShowGraphicsTag:
                                    ShowGraphicsLocation = loc;
                                    break;
                                case ChartTag:
                                    mChartCells.Add(loc);
                                    break;
                                case ShowTag:
                                    // Show only takes effect on float or string cells; on any
                                    // other cell type the tag is ignored.
                                    if ((cell is SolmetorCellFloat) || (cell is SolmetorCellString))
                                    {
                                        mEditCells.Add(new EditCellLocation(loc, false, false));
                                        break;
                                    }
                                    break;
                                case MathOnlyTag:
                                    {
                                        // MathOnly, EZViewOnly and Export all feed the same export
                                        // list, so GetSignals treats them alike.
                                        mExportCells.Add(loc);
                                    }
                                    break;
                                case EZViewOnlyTag:
                                    {
                                        mExportCells.Add(loc);
                                    }
                                    break;
                                case ExportTag:
                                    {
                                        mExportCells.Add(loc);
                                        break;
                                    }
                                case UnitsTag:
                                    {
                                        CalibrationUnitsLocation = loc;
                                        break;
                                    }
                                case TabTag:
                                    {
                                        // Tabs go into both lists: mTabCells lets GetSignals skip
                                        // them, and mEditCells keeps them among the edit controls.
                                        mTabCells.Add(loc);
                                        mEditCells.Add(new EditCellLocation(loc, false, false));
                                        break;
                                    }
                                case SelectedTabTag:
                                    {
                                        SelectedTabLocation = loc;
                                        break;
                                    }
                                case TableUnitsTag:
                                    {
                                        TableUnitsLocation = loc;
                                        break;
                                    }
                                case ResultCellRefTag:
                                    {
                                        // Result cell references are tracked separately so
                                        // Disconnect and GetEditExpressionCells can find them, and
                                        // they are also listed as edit cells.
                                        mResultCellRefCells.Add(loc);
                                        mEditCells.Add(new EditCellLocation(loc, true, false));
                                        break;
                                    }
                                case EditExpressionTag:
                                    {
                                        mEditExpressionCells.Add(loc);
                                        break;
                                    }
                                // Image Source/Image Output tags
                                case InputImage:
                                    ImageInputLocation = loc;
                                    break;
                                case InputMaskImage:
                                    MaskImageInputLocation = loc;
                                    break;
                                case OutputImage:
                                    AddImageOutput(loc);
                                    break;
                                case OutputMaskImage:
                                    AddMaskImageOutput(loc);
                                    break;
                                case ShowImageTag:
                                    ShowImageLocation = loc;
                                    break;
                                case ShowMaskImageTag:
                                    ShowMaskImageLocation = loc;
                                    break;
                                case DescriptionTag:
                                    DescriptionLocation = loc;
                                    break;
                                case NumPixelsTag:
                                    NumPixelsLocation = loc;
                                    break;
                                case ShowDetailsTag:
                                    ShowDetailsLocation = loc;
                                    break;
                                case TrainedFeaturesTag:
                                    TrainedFeaturesLocation = loc;
                                    break;
                                    #endregion // Parse Fields
                            }

                            // Parse the cell format tag.
                            if (easyTagValues[dTagIndex].StartsWith(CellFormatTag))
                            {
                                AddCellFormat(ParseCellFormatTag(easyTagValues[dTagIndex]), loc);
                            }
                        }

                        // Hidden suppresses only this classification into edit shapes, edit
                        // controls and link consumers; the roles assigned by the tags above still
                        // stand.
                        if (!easyTagValues.Contains("Hidden"))
                        {
                            if (EasyBuilderSystem.IsEditShapeCell(cell))
                            {

                                // Only shape cells whose expression starts with "Edit"
                                // (case-sensitive) count as editable shapes for graphics and
                                // signals.
                                if (cell.Expression.StartsWith("Edit"))
                                {
                                    mEditShapeCells.Add(cell);
                                }
                            }
                            else if ((cell is SolmetorCellButton || cell is SolmetorCellCheckBox || cell is SolmetorCellEditFloat || cell is SolmetorCellEditInt || cell is SolmetorCellEditString || cell is SolmetorCellListBox || cell is SolmetorCellOcrMaxAutoTune))
                            {
                                // Role cells that the tool manages itself are kept off the generic
                                // edit-control list. The tags of the current cell have already
                                // been processed above, so a control carrying one of these roles
                                // is already recorded here and is excluded.
                                SolmetorCellLocation[] hiddenLocations = 
                                { 
                                    this.NameLocation, 
                                    this.EnableLocation, 
                                    this.mResetCountersLocation, 
                                    this.mFocusLocation,
                                    this.OnlineFocusLocation,
                                    this.mEditingLocation,
                                    this.mShowResultsLocation,
                                    this.mShowGraphicsLocation,
                                    this.mShowModelRegionLocation,
                                    this.mShowModelImageLocation,
                                    this.mRetrainModelLocation,
                                    this.mSelectedTabLocation,
                                    this.ResultsOrderLocation,
                                    this.TableUnitsLocation,
                                    this.EventInputLocation, 
                                    this.ForceShowResultGraphicsLocation 
                                };
                                if (!hiddenLocations.Contains(cell.Location))
                                {
                                    mEditCells.Add(new EditCellLocation(cell.Location, true, cell is SolmetorCellEditString));
                                }
                            }
                            else if ((this.mEasyBuilderSystem.ToolPropertyReferences != null) && this.mEasyBuilderSystem.ToolPropertyReferences.IsLinkConsumer(loc))
                            {
                                mEditCells.Add(new EditCellLocation(cell.Location, false, cell is SolmetorCellEditString));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Post tool restore (i.e. after an online cut paste) or after grid options change
        /// this method will determine if the current grid options support
        /// displaying Boolean items (avoids stale exposed Boolean items).
        /// </summary>
        public void UpdateEditCells(SolmetorCellRange range)
        {
            // Works only on ranges that lie wholly inside this tool. Every edit cell in the range
            // is dropped, then each control cell in the range is appended again, row by row. The
            // hidden-role, Hidden-tag and link-consumer checks of ParseFields are not applied
            // here, and the re-added cells land at the end of the list.
            if (this.CellRange.Contains(range) == false)
            {
                return;
            }

            // Removing from the end backwards keeps the indices of entries not yet visited
            // unchanged.
            for (Int32 index = mEditCells.Count - 1; index >= 0; index--)
            {
                EditCellLocation editLocation = mEditCells[index];
                if (range.Contains(editLocation.CellLocation))
                {
                    mEditCells.RemoveAt(index);
                }
            }

            SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
            SolmetorCellLocation loc = range.Location;
            for (Int32 row = range.Row; row <= range.LastRow; row++)
            {
                loc.Row = row;

                for (Int32 column = range.Column; column <= range.LastColumn; column++)
                {
                    loc.Column = column;
                    SolmetorCell cell = cells[loc];
                    if (cell != null)
                    {
                        if (cell is SolmetorCellButton || cell is SolmetorCellCheckBox || cell is SolmetorCellEditFloat || cell is SolmetorCellEditInt || cell is SolmetorCellEditString || cell is SolmetorCellListBox || cell is SolmetorCellOcrMaxAutoTune)
                        {
                            mEditCells.Add(new EditCellLocation(cell.Location, true, cell is SolmetorCellEditString));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Helper method to Add Input Controls and maintain the display order of the collection entries
        /// </summary>
        /// <param name="list">This tool's list of unsorted input cells</param>
        public void AddInputControls(List<EditCellLocation> list)
        {
            // Inserts each given cell into mEditCells, before the first entry that comes later in
            // row-then-column order; a location already listed is left alone. For example,
            // inserting (6,3) into a list holding (5,2) and (7,1) places it between them. The
            // result is only fully ordered if mEditCells already was.
            foreach (EditCellLocation inputCell in list)
            {
                SolmetorCellLocation inputLocation = inputCell.CellLocation;
                if (!this.CellRange.Contains(inputLocation))
                {
                    continue; // skip all locations that are not in this tool
                }
                Boolean skipNextCheck = false;
                Int32 insertIndex;
                for (insertIndex = 0; insertIndex < mEditCells.Count; insertIndex++)
                {
                    SolmetorCellLocation currListingLocation = mEditCells[insertIndex].CellLocation;
                    if (inputLocation.Equals(currListingLocation))
                    {
                        skipNextCheck = true;
                        break; // skip setting since the tool listed this all the time.
                    }
                    // Row-major comparison: a lower row comes first, and within the same row a
                    // lower column comes first.
                    if (inputLocation.Row < currListingLocation.Row || (inputLocation.Row == currListingLocation.Row && inputLocation.Column < currListingLocation.Column))
                    {
                        break; // in the correct sort location.
                    }
                }

                if (!skipNextCheck)
                {
                    mEditCells.Insert(insertIndex, inputCell);
                }
            }
        }

        #region Properties

        /// <summary>
        /// Get the globally unique Id (GUID) for the tool.
        /// </summary>
        public Guid Guid { get { return mGuid; } }

        /// <summary>
        /// Get the tool's manager.
        /// </summary>
        public IEasyBuilderToolMgr Manager
        {
            get
            {

                // The first manager whose IsSupportedTool accepts this Guid is cached and returned
                // from then on.
                if (mManager == null)
                {
                    foreach (IEasyBuilderToolMgr toolMgr in mEasyBuilderSystem.ToolManagers)
                    {
                        if (toolMgr.IsSupportedTool(Guid))
                        {
                            mManager = toolMgr;
                            break;
                        }
                    }
                }
                return mManager;
            }
        }

        /// <summary>
        /// Get the list of locations of edit cells with an associated chart.
        /// </summary>
        public List<SolmetorCellLocation> ChartCells
        {
            get { return mChartCells; }
        }

        /// <summary>
        /// Get the list of locations of cells with edit expressions.
        /// </summary>
        public List<SolmetorCellLocation> EditExpressionCells
        {
            get
            {
                return mEditExpressionCells;
            }
        }

        /// <summary>
        /// Get the list of locations of cells with result cell references.
        /// </summary>
        public List<SolmetorCellLocation> ResultCellReferenceLocations
        {
            get
            {
                return mResultCellRefCells;
            }
        }

        /// <summary>
        /// Get all the locations of cells with edit expressions or result cell references.
        /// </summary>
        public List<SolmetorCellLocation> GetEditExpressionCells()
        {
            // A new list holding the edit-expression cells first and then the result-reference
            // cells; GetSourceTools scans it for cross-tool references.
            List<SolmetorCellLocation> is16Cells = new List<SolmetorCellLocation>();
            is16Cells.AddRange(mEditExpressionCells.ToArray());
            is16Cells.AddRange(mResultCellRefCells.ToArray());
            return is16Cells;
        }

        /// <summary>
        /// Get/Set tool Enable location
        /// </summary>
        public SolmetorCellLocation EnableLocation
        {
            get { return mEnableLocation; }
            set { mEnableLocation = value; }
        }
        #endregion //Properties

        #region CellEnable
        /// <summary>
        /// Test if the Enable Listbox cell value is overriden by a formula
        /// </summary>
        public Boolean EnableIsProtected
        {
            get
            {
                // Only the Licensed protection state counts as protected here, unlike the
                // image-input checks, which treat every state other than None and Unlicensed as
                // protected.
                Boolean protectedFlag = false;
                if (this.EnableLocation.IsValid)
                {
                    SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
                    SolmetorCell cell = cells[EnableLocation];
                    if (cell != null)
                    {
                        SolmetorCellIPProtection protection = cell.ProtectionState;
                        if (protection == SolmetorCellIPProtection.Licensed)
                        {
                            protectedFlag = true;
                        }
                    }
                }
                return protectedFlag;
            }
        }

        /// <summary>
        /// Get/Set tool execution
        /// </summary>
        public virtual ToolExecution Execution
        {
            get
            {
                // Defaults to ToolExecution.True when there is no enable list box or no results.
                // Otherwise the list box index is cast straight to the enum, so the list box
                // options must stay in the enum's order.
                ToolExecution result = ToolExecution.True;
                if (this.EnableLocation.IsValid && mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellListBox listBoxCell = mEasyBuilderSystem.InSight.Results.Cells[EnableLocation] as SolmetorCellListBox;
                    if (listBoxCell != null)
                    {
                        result = (ToolExecution)listBoxCell.Value;
                    }
                }
                return result;
            }
            set
            {
                // Expression is never written, and other values are written as a list box index
                // through the same cast, so index and enum value must match.
                if (this.EnableLocation.IsValid && (value != ToolExecution.Expression) && mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Results != null)
                {
                    mEasyBuilderSystem.InSight.SetListBoxIndex(EnableLocation, (Int32)value);
                }
            }
        }

        /// <summary>
        /// Get/Set tool enabled status location
        /// </summary>
        public SolmetorCellLocation EnabledStatusLocation
        {
            get { return mEnabledStatusLocation; }
            set { mEnabledStatusLocation = value; }
        }

        /// <summary>
        /// Get the current runtime enabled status result.
        /// </summary>
        public Boolean EnabledStatus
        {
            get
            {
                Boolean enabledStatus = false;
                if (this.EnabledStatusLocation.IsValid && mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellFloat floatCell = mEasyBuilderSystem.InSight.Results.Cells[EnabledStatusLocation] as SolmetorCellFloat;
                    if (floatCell != null)
                    {
                        // Any nonzero float counts as enabled; a missing or non-float cell reads
                        // as disabled.
                        enabledStatus = floatCell.Value != 0f ? true : false;
                    }
                }
                return enabledStatus;
            }
        }
        #endregion CellEnable

        /// <summary>
        /// Update the Enable expression
        /// </summary>
        /// <param name="waitAndEnable">boolean to set if commands will be wait and enable</param>
        internal virtual void UpdateEnableExpressions(Boolean waitAndEnable)
        {
            // Rebuilds the enable list box and the enabled-status formula. With discrete inputs
            // the list box holds Off, On and then the input signal names. The status shows indices
            // 0 and 1 directly, and for index 2 and above it chooses from the forced input values,
            // shifted by 2. Without discrete inputs the list box is Off/On and the status is just
            // a reference to it. Both require valid enable and status locations.
            if (this.EnabledStatusLocation.IsValid)
            {
                if (this.EnableLocation.IsValid)
                {
                    if (mEasyBuilderSystem.DiscreteInputs != null)
                    {
                        mEasyBuilderSystem.InSight.SetExpression(EnableLocation, String.Format("ListBox(\"Off\",\"On\",{0})", mEasyBuilderSystem.DiscreteInputs.SignalNamesRange.ToString(true, true, true, true)), false, false);
                        // waitAndEnable is passed only to the status write, so the list box write
                        // that precedes it never waits.
                        mEasyBuilderSystem.InSight.SetExpression(EnabledStatusLocation, String.Format("if({0}>1,choose({0}-2,{1}),{0})", EnableLocation.ToString(true, true), mEasyBuilderSystem.DiscreteInputs.ValueWithForceRange.ToString(true, true, true, true)), waitAndEnable, waitAndEnable);
                    }
                    else
                    {
                        mEasyBuilderSystem.InSight.SetExpression(EnableLocation, "ListBox(\"Off\",\"On\")", false, false);
                        mEasyBuilderSystem.InSight.SetExpression(EnabledStatusLocation, EnableLocation.ToString(true, true), waitAndEnable, waitAndEnable);
                    }

                    if (waitAndEnable)
                    {
                        try
                        {
                            // Index 1 is the "On" entry in both list box forms built above.
                            mEasyBuilderSystem.InSight.SetListBoxIndex(EnableLocation, 1);
                        }
                        catch (ArgumentException)
                        {
                            // Ignore out of range indicies because the EZ tool could have changed
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prunes off the ListBox inputs that are not valid at the system level.
        /// This was a hack done because IS2000 silently ignores invalid options.
        /// </summary>
        internal void UpdateEnableExpressionForIS2000()
        {
            // A tool bound to a parent group skips pruning and follows the parent instead.
            // Otherwise pruning runs only when the lite UI is supported and the sensor is not an
            // emulator. The fixed-option count returned by the list box pruning tells the status
            // rewrite where the input references begin.
            using (SolmetorTrace.EasyBuilder.Tool.TraceFunction("EasyBuilderTool.UpdateEnableExpressionForIS2000"))
            {
                //
                // If this tool is bound to a parent, set our enable to 1 and share the parent's enable.
                //
                if (mParent != null)
                {
                    BindEnableToParent();
                    return;
                }

                var emulator = mEasyBuilderSystem.InSight.Sensor.SystemType.IsEmulator();
                if (mEasyBuilderSystem.IsLiteUISupported && !emulator)
                {
                    var offsetFromFixedOptions = RemoveInvalidInputsFromEnable();
                    RemoveInvalidInputsFromEnableStatus(offsetFromFixedOptions);
                }
            }            
        }

        internal IEnumerable<SolmetorCellLocation> GetValidInputCells(Expression<System.Func<DiscreteInputsSnippet, SolmetorCellRange>> getRange)
        {
            if (mEasyBuilderSystem.DiscreteInputs != null)
            {
                // The selector expression is compiled on every call; it is used only to pick the
                // range.
                var inputRange = getRange.Compile()(mEasyBuilderSystem.DiscreteInputs);

                // Read lazily when the enumeration starts, so the sensor settings are taken at
                // enumeration time.
                var inputLines = mEasyBuilderSystem.InSight.Sensor.GetSettings().ActiveIOModuleLines.Inputs;
                var inputCells = inputRange.ToArray();
                for (int i = 0; i < inputCells.Length; i++)
                {
                    var inputLine = inputLines.GetSettings(i);
                    if (inputLine != null)
                    {
                        yield return inputCells[i];
                    }
                }
            }
        }

        /// <summary>
        /// Splits the list box expression on parentheses: piece 0 is the function keyword and piece
        /// 1 the argument list. The leading arguments that do not parse as cell ranges count as
        /// fixed options. The input references are rebuilt from the inputs the sensor actually has,
        /// and the expression is written only when it changed. Returns the fixed-option count.
        /// </summary>
        private Int32 RemoveInvalidInputsFromEnable()
        {
            if (!this.EnableLocation.IsValid)
            {
                return 0;
            }

            var listBox = mEasyBuilderSystem.GetCell(this.EnableLocation) as SolmetorCellListBox;
            if (listBox == null)
            {
                return 0;
            }

            var curStr = listBox.GetExpression() ?? "";
            var arguments = curStr.Split(new[] { '(', ')' });
            // Without a parenthesis the split gives a single piece, and that piece count is
            // returned instead of a fixed-option count.
            if (arguments.Length < 2)
            {
                return arguments.Length;
            }

            var keyword = arguments[0];
            var args = arguments[1].Split(new[] { ',' });

            var fixedOptionCount = 0;
            // Counting stops at the first argument that parses as a range; for
            // ListBox("Off","On",ref,...) the count is 2.
            while (fixedOptionCount < args.Length && SolmetorCellRange.TryParse(args[fixedOptionCount]).IsEmpty)
            {
                fixedOptionCount++;
            }

            var fixedOptions = String.Join(",", args.Take(fixedOptionCount));

            var validInputLocations = GetValidInputCells(x => x.SignalNamesRange);
            // The rebuilt input references come from SignalNamesRange through GetValidInputCells,
            // not from the references in the old expression.
            var dynamicArgumentString = String.Join(",", validInputLocations.Select(cell => cell.ToString(true, true)));

            var remixedNumbers = String.Empty;

            if (string.IsNullOrWhiteSpace(dynamicArgumentString))
            {
                // note: This is true when validInputCells is empty (not when its null)
                remixedNumbers = fixedOptions;
            }
            else
            {
                // Add the fixed and dynamic options back together ('const0', 'const1', 'I/OXX', 'I/OXX', ...)
                remixedNumbers = String.Join(",", new[] { fixedOptions, dynamicArgumentString });
            }

            // enable is 'on'
            var replacement = String.Format("{0}({1})", keyword, remixedNumbers);

            // Skipping unchanged expressions avoids needless writes to the sensor.
            if (!String.Equals(curStr, replacement))
            {
                mEasyBuilderSystem.SetExpression(this.EnableLocation, replacement, true);
            }

            return fixedOptionCount;
        }

        /// <summary>
        /// Rewrites the enabled-status formula so that it matches the pruned list box. The formula
        /// is Switch(enable, choose(enable-offset, valid input values), then the constants
        /// ,0,0,1,1, then an optional ,2,edit expression, then ,i,0 for every further fixed option.
        /// For example, with offset 2 and inputs V1 and V2 it becomes
        /// Switch(E,choose(E-2,V1,V2),0,0,1,1), with E the enable reference.
        /// </summary>
        private void RemoveInvalidInputsFromEnableStatus(int offSetToInputReferences)
        {
            if (!this.EnableLocation.IsValid || !this.EnabledStatusLocation.IsValid)
            {
                return;
            }

            var validInputLocations = GetValidInputCells(x => x.ValueWithForceRange);

            var inputValuesInSwitch = String.Join(",", validInputLocations.Select(cell => cell.ToString(true, true)));
            var expression = String.Format("Switch({0},", this.EnableLocation.ToString(true, true));

            // With no valid inputs and only the two fixed options, the status reduces to a bare
            // reference to the enable cell.
            if (String.IsNullOrEmpty(inputValuesInSwitch) && offSetToInputReferences == 2)
            {
                expression = this.EnableLocation.ToString(true, true);
            }
            else
            {
                if (String.IsNullOrEmpty(inputValuesInSwitch))
                {
                    // With no valid inputs but more fixed options, the constant 1 takes the place
                    // of the choose term.
                    expression += "1";
                }
                else
                {
                    expression += String.Format("choose({0}-{1},{2})", this.EnableLocation.ToString(true, true), offSetToInputReferences, inputValuesInSwitch);
                }

                // add constant value options
                expression += ",0,0,1,1";

                // With more than two fixed options, option 2 maps to the first edit-expression
                // cell, if the tool has one.
                if (offSetToInputReferences > 2 && this.EditExpressionCells != null && this.EditExpressionCells.Count > 0)
                {
                    expression += String.Format(",2,{0}", this.EditExpressionCells[0].ToString(true, true));
                }

                // extra constant values after the input constants
                for (int i = 3; i < offSetToInputReferences; i++)
                {
                    expression += String.Format(",{0},0", i);
                }

                expression += ")";
            }

            var existingExpression = mEasyBuilderSystem.GetCellExpression(this.EnabledStatusLocation);
            // Compared with the current expression so that an unchanged formula is not written
            // again.
            if (!String.Equals(existingExpression, expression))
            {
                mEasyBuilderSystem.SetExpression(EnabledStatusLocation, expression, true);
            }            
        }

        #region EventInputEvent
        /// <summary>
        /// Get/Set event input event location
        /// </summary>
        public SolmetorCellLocation EventInputEventLocation
        {
            get { return mEventInputEventLocation; }
            set { mEventInputEventLocation = value; }
        }

        /// <summary>
        /// Get/Set event input location
        /// </summary>
        public SolmetorCellLocation EventInputLocation
        {
            get { return mEventInputLocation; }
            set { mEventInputLocation = value; }
        }

        /// <summary>
        /// Update the EventInput expression
        /// </summary>
        /// <param name="waitAndEnable">boolean to set if commands will be wait and enable</param>
        internal virtual void UpdateEventInputExpressions(Boolean waitAndEnable)
        {
            // Requires both the list box and the event cell locations and a system. The list box
            // is written first and the event formula second, and the formula refers to the list
            // box. When waitAndEnable is set, the list box is then reset.
            if (this.EventInputLocation.IsValid)
            {
                if (this.EventInputEventLocation.IsValid && mEasyBuilderSystem != null)
                {
                    SolmetorCellLocation eventListBoxLocation = this.EventInputLocation;
                    SolmetorCellLocation eventLocation = EventInputEventLocation;

                    string eventInputListBoxExpression = GetEventInputListBoxExpression(eventListBoxLocation, mEasyBuilderSystem.DiscreteInputs, mEasyBuilderSystem.IsTuneButtonSupported);
                    string eventInputEventExpression = GetEventInputEventExpression(eventListBoxLocation, eventLocation, mEasyBuilderSystem.DiscreteInputs, mEasyBuilderSystem.IsTuneButtonSupported);

                    mEasyBuilderSystem.InSight.SetExpression(this.EventInputLocation, eventInputListBoxExpression, false, false);
                    mEasyBuilderSystem.InSight.SetExpression(EventInputEventLocation, eventInputEventExpression, waitAndEnable, waitAndEnable);

                    if (waitAndEnable)
                    {
                        try
                        {
                            // This resets the event input list box; index 0 is the "None" entry
                            // in the event list box order.
                            mEasyBuilderSystem.InSight.SetListBoxIndex(EventInputLocation, 0);
                        }
                        catch (ArgumentException)
                        {
                            // Ignore out of range indicies because the EZ tool could have changed
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds ListBox("None"[,"Tune"][,signal range]) from localized texts. The tune entry
        /// comes before the inputs, which shifts their indices by one. A null inputs object or an
        /// invalid or empty signal range leaves out the inputs part.
        /// </summary>
        internal static string GetEventInputListBoxExpression(SolmetorCellLocation listBoxLocation, DiscreteInputsSnippet inputs, bool tuneButton)
        {
            var expression = new StringBuilder();
            expression.AppendFormat("ListBox(\"{0}\"", Resources.InSightDisplay.None);
            // With null inputs the ?. gives null, which is not equal to true, so the flag is false
            // without any dereference.
            var hasDiscreteInputs = inputs?.SignalNamesRange.IsValid == true && !inputs.SignalNamesRange.IsEmpty;
            if (tuneButton)
            {
                expression.AppendFormat(",\"{0}\"", Resources.InSightDisplay.TuneButton);
            }
            if (hasDiscreteInputs)
            {
                expression.AppendFormat(",{0}", inputs.SignalNamesRange.ToString(true, true, true, true));
            }
            expression.Append(")");
            return expression.ToString();
        }

        /// <summary>
        /// Builds the event formula from the list box reference L. With inputs and no tune button
        /// it gives Event(Switch(L,L+48,0,49),0), because doOffset is 1 and 49 is
        /// EventValueForDiscreteInput0. With a tune button it gives
        /// Event(Switch(L,L+47,0,49,1,135),0). Without inputs or a tune button it gives
        /// Event(Switch(L,49),0).
        /// </summary>
        internal static string GetEventInputEventExpression(SolmetorCellLocation listBoxLocation, SolmetorCellLocation eventLocation, DiscreteInputsSnippet inputs, bool tuneButton)
        {
            var listBoxLocationString = listBoxLocation.ToString(true, true);
            var hasDiscreteInputs = inputs?.SignalNamesRange.IsValid == true && !inputs.SignalNamesRange.IsEmpty;

            // choose(listbox-2), respect the changes to the discrete inputs by pre-shifting the DO values
            var doOffset = tuneButton ? 2 : 1;
            var expression = new StringBuilder();
            expression.AppendFormat("Event(Switch({0},", listBoxLocationString);
            if (hasDiscreteInputs)
            {
                expression.AppendFormat("{0}+{1},0,{2}", listBoxLocationString, EventValueForDiscreteInput0 - doOffset, EventValueForDiscreteInput0);
            }
            else
            {
                expression.AppendFormat("{0}", EventValueForDiscreteInput0);
            }
            if (tuneButton)
            {
                expression.AppendFormat(",1,{0}", EventValueForTuneButton);
            }
            expression.Append("),0)");
            return expression.ToString();
        }
        
        /// <summary>
        /// Prunes off the ListBox inputs that are not valid at the system level and updates
        /// the Event expression to be able to handle the skipped inputs.
        /// This was a hack done because IS2000 silently ignores invalid options.
        /// </summary>
        internal void UpdateEventInputExpressionForIS2000()
        {
            // Same guard as the enable pruning: only when the lite UI is supported and the sensor
            // is not an emulator. The fixed-option count returned by the list box pruning feeds
            // the event offset adjustment.
            var emulator = mEasyBuilderSystem.InSight.Sensor.SystemType.IsEmulator();
            if (mEasyBuilderSystem.IsLiteUISupported && !emulator)
            {
                var offset = RemoveInvalidInputsFromEventInput();
                AdjustEventInputEventExpressionForSkippedInputs(offset);
            }
        }


        /// <summary>
        /// Same pruning as for the enable list box, applied to the event input list box. The count
        /// of leading non-range arguments, for example 2 for None and Tune, is returned for the
        /// event formula adjustment.
        /// </summary>
        private Int32 RemoveInvalidInputsFromEventInput()
        {
            if (!this.EventInputLocation.IsValid)
            {
                return 0;
            }

            var listBox = mEasyBuilderSystem.GetCell(this.EventInputLocation) as SolmetorCellListBox;
            if (listBox == null)
            {
                return 0;
            }

            var curStr = listBox.GetExpression() ?? "";
            var arguments = curStr.Split(new[] { '(', ')' });
            var keyword = arguments[0];
            var args = arguments[1].Split(new[] { ',' });

            var fixedOptionCount = 0;
            while (fixedOptionCount < args.Length && SolmetorCellRange.TryParse(args[fixedOptionCount]).IsEmpty)
            {
                fixedOptionCount++;
            }

            var fixedOptions = String.Join(",", args.Take(fixedOptionCount));

            var validInputLocations = GetValidInputCells(x => x.SignalNamesRange);
            var dynamicArgumentString = String.Join(",", validInputLocations.Select(cell => cell.ToString(true, true)));

            var remixedNumbers = String.Empty;

            if (string.IsNullOrWhiteSpace(dynamicArgumentString))
            {
                // note: This is true when validInputCells is empty (not when its null)
                remixedNumbers = fixedOptions;
            }
            else
            {
                // Add the fixed and dynamic options back together ('tune','const0', 'const1', 'I/OXX', 'I/OXX', ...)
                remixedNumbers = String.Join(",", new[] { fixedOptions, dynamicArgumentString });
            }

            var replacement = String.Format("{0}({1})", keyword, remixedNumbers);

            // Written only when the rebuilt list differs from the current one.
            if (!String.Equals(curStr, replacement))
            {
                mEasyBuilderSystem.SetExpression(this.EventInputLocation, replacement, true);
            }

            return fixedOptionCount;
        }

        /// <summary>
        /// Adjusts the Event expression offset for the inputs that were pruned off the ListBox.
        /// This was a hack done because IS2000 silently ignores invalid options.
        /// </summary>
        private void AdjustEventInputEventExpressionForSkippedInputs(int numberOfFixedOptions)
        {
            // Recomputes the number added to the list box reference in the event formula, so the
            // shortened list box still maps to the right input events. The new number is
            // EventValueForDiscreteInput0 minus the fixed-option count, plus how many rows the
            // first available input lies below the first listed input. For example, two fixed
            // options and a first available input two rows down give 49.
            if (!EventInputEventLocation.IsValid || !this.EventInputLocation.IsValid)
            {
                return;
            }

            var eventCell = mEasyBuilderSystem.GetCell(this.EventInputEventLocation) as SolmetorCellString;
            if (eventCell == null)
            {
                return;
            }

            /* 
             * Event(switch(em4,
             *              em4+134, 
             *               0, 
             *              135)0)
             *              
             *  adjusted to
             *              
             * Event(switch(em4,
             *              em4+134-(numberOfFixedOptions - digitalInputOffset), 
             *              0, 
             *              135)0)              
             */

            var currentEvent = eventCell.GetExpression() ?? "";
            var arguments = currentEvent.Split(new[] { '(', ')' });
            // For a formula of the form Event(Switch(L,L+47,0,49,...),0), the split on parentheses
            // gives five pieces, with the Switch arguments in piece 2. Fewer than four pieces
            // means the formula does not have that form and is left alone.
            if (arguments.Length < 4)
            {
                return;
            }

            var switchDetails = arguments[2].Split(new[] { ',' });

            var switchParameters = switchDetails[1].Split(new[] { '+' });
            // A formula with no "+" term, such as Event(Switch(L,49),0) built without inputs, has
            // no offset to adjust and is returned unchanged.
            if (switchParameters.Length != 2)
            {
                return;
            }

             // signalNamesRange is the full list
            var firstInputSignalLocation = mEasyBuilderSystem.DiscreteInputs.SignalNamesRange.FirstOrDefault();
            
            // the list of inputs available in this sensor (filtered)
            var firstValidInputSignalLocation = this.GetValidInputCells(x => x.SignalNamesRange).FirstOrDefault();

            // get the first available IO option (based on input row)
            var digitalInputOffset = 0;

            // Both ends must be valid. Math.Max keeps the offset from going negative if the first
            // available input were above the first listed one.
            if (firstInputSignalLocation.IsValid && firstValidInputSignalLocation.IsValid)
            {
                // as the first input decreases in row, we need to modify our mappings
                digitalInputOffset = Math.Max(0, firstValidInputSignalLocation.Row - firstInputSignalLocation.Row);
            }
            
            switchDetails[1] = String.Format("{0}+{1}", switchParameters[0], EventValueForDiscreteInput0 - numberOfFixedOptions + digitalInputOffset);

            arguments[2] = String.Join(",", switchDetails, 0, switchDetails.Length);

            // Reassembles the pieces in their original order; the trailing piece after the last
            // parenthesis is not used.
            var replacement = String.Format("{0}({1}({2}){3})", arguments[0], arguments[1], arguments[2], arguments[3]);

            if (!String.Equals(currentEvent, replacement))
            {
                mEasyBuilderSystem.SetExpression(this.EventInputEventLocation, replacement, true);
            }
        }
        #endregion EventInputEvent

        #region CellResultsOrder
        /// <summary>
        /// Gets current results order value
        /// </summary>
        public int? ResultsOrder
        {
            // Null when the location holds no EditInt cell.
            get
            {
                var cell = mEasyBuilderSystem.GetCell(ResultsOrderLocation) as SolmetorCellEditInt;
                return cell?.Value;
            }
        }

        /// <summary>
        /// Makes sure the tool has an order cell. Without a recorded location it uses the cell just
        /// left of the name cell, and it creates an EditInt ranging from 0 to the processor's
        /// maximum cell count only when no EditInt is already there. It returns the location only
        /// when the cell was created by this call and returns Invalid otherwise, including when the
        /// cell already existed. Write failures are traced, not thrown.
        /// </summary>
        public SolmetorCellLocation AddResultsOrderToSnippet()
        {
            bool wasAdded = false;
            SolmetorCellLocation location = this.ResultsOrderLocation;

            if (!location.IsValid)
            {
                if (NameLocation.IsValid)
                {
                    location = new SolmetorCellLocation(NameLocation.Sheet, NameLocation.Row, NameLocation.Column - 1);
                }
            }

            if (location.IsValid)
            {
                // Add the cell if it is empty
                SolmetorCellEditInt orderCell = mEasyBuilderSystem.GetCell(location) as SolmetorCellEditInt;
                if (orderCell == null)
                {
                    try
                    {
                        int maxSpreadsheetCells = mEasyBuilderSystem.InSight.Sensor.ProcessorConstants.MaxSpreadsheetCells;
                        mEasyBuilderSystem.InSight.SetExpression(location, String.Format("EditInt(0, {0})", maxSpreadsheetCells), false);
                        wasAdded = true;
                        // The recorded location is only updated after the write succeeds, so a
                        // failed write leaves the tool without an order location.
                        ResultsOrderLocation = location;
                    }
                    catch (Exception e)
                    {
                        SolmetorTrace.EasyBuilder.Tool.TraceException(e);
                    }
                }
            }

            if (!wasAdded)
                return SolmetorCellLocation.Invalid;
            else
                return ResultsOrderLocation;
        }

        public void SetResultsOrder(Int32 value, Boolean wait)
        {
            var resultsOrderCell = mEasyBuilderSystem.GetCell(this.ResultsOrderLocation) as SolmetorCellEditInt;
            if (resultsOrderCell == null)
            {
                SolmetorTrace.EasyBuilder.Tool.TraceMessage(String.Format("ResultsOrderLocation is null @ ${0}", this.ResultsOrderLocation));
                return;
            }

            // Writes only on change, so repeated calls with the same value send nothing.
            if (resultsOrderCell.Value != value)
            {
                mEasyBuilderSystem.SetCellEditInt(this.ResultsOrderLocation, value, wait);
            }
        }
        #endregion CellResultsOrder

        #region CellResult
        /// <summary>
        /// Get/Set tool result location
        /// </summary>
        public SolmetorCellLocation ResultLocation
        {
            get { return mResultLocation; }
            set { mResultLocation = value; }
        }

        /// <summary>
        /// Get/Set tool result string location
        /// </summary>
        public SolmetorCellLocation ResultStringLocation
        {
            get { return mResultStringLocation; }
            set { mResultStringLocation = value; }
        }

        internal Boolean AllowResultOutput
        {
            get
            {
                // True whenever the system is not limited to pass/fail results. Otherwise it needs
                // a loaded settings object whose AllowResultOutput flag is set.
                return (mEasyBuilderSystem.PassFailResultsOnly == false) || ((mSettings != null) && mSettings.AllowResultOutput);
            }
        }

        /// <summary>
        /// Get the result string for this tool
        /// </summary>
        public string ResultString
        {
            // Returns the first available source in this order: the result string cell, the result
            // cell's text, a formatted description of the first output graphic, and finally the
            // pass/fail text with an optional score. The first three apply only while result
            // output is allowed. An errored or wrongly typed cell ends the search with an empty
            // string instead of falling through.
            get
            {
                String result = String.Empty;
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;

                    Boolean allowResultOutput = this.AllowResultOutput;

                    if (allowResultOutput && ResultStringLocation.IsValid)
                    {
                        SolmetorCell cell = cells[ResultStringLocation];
                        SolmetorCellString resultCellString = cell as SolmetorCellString;
                        if (resultCellString == null || cell.Error)
                        {
                            return result;
                        }

                        result = resultCellString.Text;
                        return result;
                    }

                    if (allowResultOutput && ResultLocation.IsValid)
                    {
                        SolmetorCell cell = cells[ResultLocation];
                        if (cell == null || cell.Error)
                        {
                            return result;
                        }

                        SolmetorCellFloat resultFloat = cell as SolmetorCellFloat;
                        if (resultFloat != null)
                        {
                            result = resultFloat.Text;
                            return result;
                        }

                        SolmetorCellString resultString = cell as SolmetorCellString;
                        if (resultString != null)
                        {
                            result = resultString.Text;
                            return result;
                        }
                        return result;
                    }

                    // The else below pairs with this condition, so with result output not allowed,
                    // or with no outputs, the pass/fail text is used.
                    if (allowResultOutput && mOutputList.Count >= 1)
                    {
                        EasyEditRange item = mOutputList[0];
                        // Only lines, circles and crosses are described; any other graphic type
                        // leaves the result empty.
                        SolmetorEditableDisplayGraphic ebGraphic = item.GetGraphic(cells);
                        if (ebGraphic != null)
                        {
                            if (ebGraphic is SolmetorDisplayableLine)
                            {
                                SolmetorDisplayableLine ebLine = (SolmetorDisplayableLine)ebGraphic;
                                result = String.Format(Resources.InSightDisplay.ToolResultStringLineFormat, ebLine.Line.StartPoint.Row, ebLine.Line.StartPoint.Column, ebLine.Line.EndPoint.Row, ebLine.Line.EndPoint.Column);
                            }
                            else if (ebGraphic is SolmetorDisplayableCircle)
                            {
                                SolmetorDisplayableCircle ebCircle = (SolmetorDisplayableCircle)ebGraphic;
                                result = String.Format(Resources.InSightDisplay.ToolResultStringCircleFormat, ebCircle.CircleGraphic.Center.Row, ebCircle.CircleGraphic.Center.Column, ebCircle.CircleGraphic.Radius);
                            }
                            else if (ebGraphic is SolmetorDisplayableCross)
                            {
                                SolmetorDisplayableCross ebCross = (SolmetorDisplayableCross)ebGraphic;
                                result = String.Format(Resources.InSightDisplay.ToolResultStringFixtureFormat, ebCross.CrossGraphic.Center.Row, ebCross.CrossGraphic.Center.Column, ebCross.CrossGraphic.Angle, (char)176);
                            }
                        }
                    }
                    else if (this.ToolPassLocation.IsValid)
                    {
                        result = this.PassStatus ? Resources.InSightDisplay.ToolResultStringPass : Resources.InSightDisplay.ToolResultStringFail;
                        // The score is appended only when the manager's FFP tag list includes the
                        // Score tag.
                        if (!Manager.GetFfpTagList().Contains(ToolScoreTag))
                        {
                            return result;
                        }
                        var score = cells[this.ToolScoreLocation];
                        if (score == null || score.Error || !(score is SolmetorCellFloat))
                        {
                            return result;
                        }

                        var scoreCell = score as SolmetorCellFloat;
                        if (scoreCell.Value > 0)
                        {
                            // Positive scores are shown with one decimal place; for example, a
                            // score of 87.34 gives "Pass (87.3)" in the localized pass text.
                            result = result + " (" + scoreCell.Value.ToString("n1") + ")";
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Get/Set the list start location
        /// </summary>
        internal SolmetorCellLocation ListStartLocation 
        { 
            get { return mListStartLocation; }
            set { mListStartLocation = value; }
        }

        /// <summary>
        /// Get/Set the list end location
        /// </summary>
        internal SolmetorCellLocation ListEndLocation
        { 
            get { return mListEndLocation; }
            set { mListEndLocation = value; }
        }

        /// <summary>
        /// Get the cell range the contains all the results.
        /// </summary>
        public SolmetorCellRange ListRange
        {
            get
            {
                // Empty unless both the start and end locations were found during parsing.
                SolmetorCellRange range = SolmetorCellRange.Empty;

                if (this.ListStartLocation.IsValid && this.ListEndLocation.IsValid)
                {
                    range = new SolmetorCellRange(this.ListStartLocation, this.ListEndLocation);
                }

                return range;
            }
        }

        /// <summary>
        /// Get/Set the list index location
        /// </summary>
        public SolmetorCellLocation ListIndexLocation
        {
            get { return mListIndexLocation; }
            set { mListIndexLocation = value; }
        }

        /// <summary>
        /// Get/Set tool passes location
        /// </summary>
        public SolmetorCellLocation PassesLocation
        {
            get { return mPassesLocation; }
            set { mPassesLocation = value; }
        }

        /// <summary>
        /// Get the number of passes.
        /// </summary>
        public Int32 Passes
        {
            get
            {
                Int32 passes = 0;
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    if (this.PassesLocation.IsValid)
                    {
                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[PassesLocation];
                        SolmetorCellFloat oFloatCell = cell as SolmetorCellFloat;
                        if (oFloatCell != null && !cell.Error)
                        {
                            // The cast truncates the float count; an errored or missing cell reads
                            // as 0. The two counters below follow the same rule.
                            passes = (Int32)oFloatCell.Value;
                        }
                    }
                }
                return passes;
            }
        }

        /// <summary>
        /// Get/Set tool failures location
        /// </summary>
        public SolmetorCellLocation FailuresLocation
        {
            get { return mFailuresLocation; }
            set { mFailuresLocation = value; }
        }

        /// <summary>
        /// Get the number of failures.
        /// </summary>
        public Int32 Failures
        {
            get
            {
                Int32 failures = 0;
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    if (FailuresLocation.IsValid)
                    {
                        SolmetorCell cell = this.mEasyBuilderSystem.InSight.Results.Cells[FailuresLocation];
                        SolmetorCellFloat floatCell = cell as SolmetorCellFloat;
                        if (floatCell != null && !cell.Error)
                        {
                            failures = (Int32)floatCell.Value;
                        }
                    }
                }
                return failures;
            }
        }

        /// <summary>
        /// Get/Set tool errors location
        /// </summary>
        public SolmetorCellLocation ErrorsLocation
        {
            get { return mErrorsLocation; }
            set { mErrorsLocation = value; }
        }

        /// <summary>
        /// Get the number of errors.
        /// </summary>
        public Int32 Errors
        {
            get
            {
                Int32 errors = 0;
                if (mEasyBuilderSystem.InSight.Results != null)
                {

                    if (ErrorsLocation.IsValid)
                    {
                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[ErrorsLocation];
                        SolmetorCellFloat floatCell = cell as SolmetorCellFloat;
                        if (floatCell != null && !cell.Error)
                        {
                            errors = (Int32)floatCell.Value;
                        }
                    }
                }
                return errors;
            }
        }

        /// <summary>
        /// Get/Set tool reset counters location
        /// </summary>
        internal SolmetorCellLocation ResetCountersLocation
        {
            get { return mResetCountersLocation; }
            set { mResetCountersLocation = value; }
        }

        /// <summary>
        /// Sets the expression for the reset counter button
        /// </summary>
        public void SetResetCountersButton()
        {
            // Points the tool's reset button at the job-level reset signal by writing an absolute
            // reference to it. Nothing is written without the job pass/fail snippet or valid
            // locations.
            if (mEasyBuilderSystem.JobPassFail != null)
            {
                SolmetorCellLocation resetSignalLocation = mEasyBuilderSystem.JobPassFail.ResetCountersSignalLocation;
                if (ResetCountersLocation.IsValid && resetSignalLocation.IsValid)
                {
                    mEasyBuilderSystem.InSight.SetExpression(ResetCountersLocation, resetSignalLocation.ToString(true, true), false, false);
                }
            }
        }

        /// <summary>
        /// Get/Set the show results location
        /// </summary>
        public SolmetorCellLocation ShowResultsLocation 
        { 
            get { return mShowResultsLocation; }
            set { mShowResultsLocation = value; }
        }

        /// <summary>
        /// Get/Set the show results value
        /// </summary>
        public Boolean ShowResults
        {
            get
            {
                // A check box gives its state and a float cell counts as shown when nonzero; an
                // errored cell reads as false.
                Boolean showResults = false;
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    if (ShowResultsLocation.IsValid)
                    {
                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[ShowResultsLocation];
                        if (cell is SolmetorCellCheckBox)
                        {
                            SolmetorCellCheckBox checkBoxCell = cell as SolmetorCellCheckBox;
                            if (!checkBoxCell.Error)
                            {
                                showResults = checkBoxCell.Checked;
                            }
                        }
                        else if (cell is SolmetorCellFloat)
                        {
                            SolmetorCellFloat floatCell = cell as SolmetorCellFloat;
                            if (!floatCell.Error && floatCell.Value != 0)
                            {
                                showResults = true;
                            }
                        }
                    }
                }
                return showResults;
            }
            set
            {
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    if (ShowResultsLocation.IsValid)
                    {
                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[ShowResultsLocation];
                        if (cell is SolmetorCellCheckBox)
                        {
                            mEasyBuilderSystem.InSight.SetCheckBox(ShowResultsLocation, value);
                        }
                        else if (cell is SolmetorCellFloat)
                        {
                            // Float cells are written as "1" or "0" only while the sensor is
                            // online; offline, the request is dropped. A protected cell is
                            // silently left unchanged.
                            if (mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online)
                            {
                                try
                                {
                                    mEasyBuilderSystem.InSight.SetExpression(ShowResultsLocation, value ? "1" : "0", true, true);
                                }
                                catch (SolmetorCellProtectionException) { }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get/Set the show graphics location
        /// </summary>
        public SolmetorCellLocation ShowGraphicsLocation
        {
            get { return mShowGraphicsLocation; }
            set { mShowGraphicsLocation = value; }
        }

        /// <summary>
        /// Get/Set the show graphics value
        /// </summary>
        public Boolean ShowGraphics
        {
            get
            {
                // Same rules as ShowResults: a check box gives its state, a nonzero float counts
                // as shown, and errors read as false.
                Boolean showGraphics = false;
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    if (ShowGraphicsLocation.IsValid)
                    {
                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[ShowGraphicsLocation];
                        if (cell is SolmetorCellCheckBox)
                        {
                            SolmetorCellCheckBox checkBoxCell = cell as SolmetorCellCheckBox;
                            if (!checkBoxCell.Error)
                            {
                                showGraphics = checkBoxCell.Checked;
                            }
                        }
                        else if (cell is SolmetorCellFloat)
                        {
                            SolmetorCellFloat floatCell = cell as SolmetorCellFloat;
                            if (!floatCell.Error && floatCell.Value != 0)
                            {
                                showGraphics = true;
                            }
                        }
                    }
                }
                return showGraphics;
            }
            set
            {
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    if (ShowGraphicsLocation.IsValid)
                    {
                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[ShowGraphicsLocation];
                        if (cell is SolmetorCellCheckBox)
                        {
                            mEasyBuilderSystem.InSight.SetCheckBox(ShowGraphicsLocation, value);
                        }
                        else if (cell is SolmetorCellFloat)
                        {
                            if (mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online)
                            {
                                try
                                {
                                    mEasyBuilderSystem.InSight.SetExpression(ShowGraphicsLocation, value ? "1" : "0", true, true);
                                }
                                catch (SolmetorCellProtectionException) { }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get/Set the focus location
        /// </summary>
        public SolmetorCellLocation FocusLocation
        {
            get { return mFocusLocation; }
            set { mFocusLocation = value; }
        }

        /// <summary>
        /// Get/Set the focus value
        /// </summary>
        public Boolean Focus
        {
            get
            {
                // Reads the same way as ShowResults: a check box gives its state, and a float cell
                // counts as focused when nonzero.
                Boolean focus = false;

                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    if (FocusLocation.IsValid)
                    {
                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[FocusLocation];
                        if (cell is SolmetorCellCheckBox)
                        {
                            SolmetorCellCheckBox checkBoxCell = cell as SolmetorCellCheckBox;
                            if (!checkBoxCell.Error)
                            {
                                focus = checkBoxCell.Checked;
                            }
                        }
                        else if (cell is SolmetorCellFloat)
                        {
                            SolmetorCellFloat floatCell = cell as SolmetorCellFloat;
                            if (!floatCell.Error && floatCell.Value != 0)
                            {
                                focus = true;
                            }
                        }
                    }
                }
                return focus;
            }
            set
            {
                // Nothing is written while the node is locked.
                if (mEasyBuilderSystem.InSight.Results != null && !mEasyBuilderSystem.InSight.GetInternalIsp().IsNodeLocked)
                {
                    if (FocusLocation.IsValid)
                    {
                        // Turn off model region display
                        ModelRegionEnabled = false;

                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[FocusLocation];
                        if (cell is SolmetorCellCheckBox)
                        {
                            try
                            {
                                mEasyBuilderSystem.InSight.SetCheckBox(FocusLocation, value);
                                // Results are refreshed right after the check box write so that
                                // readers see the new focus state; network, argument, protection
                                // and lock failures are swallowed.
                                mEasyBuilderSystem.UpdateResults();
                            }
                            catch (SolmetorNetworkException) { }
                            catch (ArgumentException) { }
                            catch (SolmetorCellProtectionException) { }
                            catch (SolmetorInSightLockedException) { }
                        }
                        else if (cell is SolmetorCellFloat)
                        {
                            if (mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online)
                            {
                                try
                                {
                                    mEasyBuilderSystem.InSight.SetExpression(FocusLocation, value ? "1" : "0", true, true);
                                }
                                catch (SolmetorCellProtectionException) { }
                                catch (SolmetorFenvavelNotAuthorizedException) { }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get/Set the online focus location
        /// </summary>
        public SolmetorCellLocation OnlineFocusLocation
        {
            get { return mOnlineFocusLocation; }
            set { mOnlineFocusLocation = value; }
        }

        /// <summary>
        /// Get/Set the online focus value
        /// </summary>
        public Boolean OnlineFocus
        {
            get
            {
                // Delegates to the shared check box helpers, which handle missing systems, node
                // locks and swallowed failures.
                return GetCheckboxValue(mOnlineFocusLocation);
            }
            set
            {
                SetCheckboxValue(mOnlineFocusLocation, value);
            }
        }

        /// <summary>
        /// Get/Set the Show Result Graphics option location
        /// </summary>
        public SolmetorCellLocation ForceShowResultGraphicsLocation
        {
            get { return mForceShowResultGraphicsLocation; }
            set { mForceShowResultGraphicsLocation = value; }
        }

        /// <summary>
        /// Get/Set the Show Result Graphics option value
        /// </summary>
        public Boolean ForceShowResultGraphics
        {
            get
            {

                return GetCheckboxValue(mForceShowResultGraphicsLocation);
            }
            set
            {
                SetCheckboxValue(mForceShowResultGraphicsLocation, value);
            }
        }

        /// <summary>
        /// Get/Set the selected tab location
        /// </summary>
        public SolmetorCellLocation SelectedTabLocation
        {
            get { return mSelectedTabLocation; }
            set { mSelectedTabLocation = value; }
        }

        /// <summary>
        /// Get/Set the tools preferred table units location
        /// </summary>
        public SolmetorCellLocation TableUnitsLocation
        {
            get { return mTableUnitsLocation; }
            set { mTableUnitsLocation = value; }
        }

        /// <summary>
        /// Get/Set the editing location
        /// </summary>
        public SolmetorCellLocation EditingLocation
        {
            get { return mEditingLocation; }
            set { mEditingLocation = value; }
        }

        /// <summary>
        /// Get/Set the editing state
        /// </summary>
        public Boolean Editing
        {
            get
            {
                // Defaults to true when there is no editing cell, no results, or an errored cell.
                Boolean editing = true;
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    if (EditingLocation.IsValid)
                    {
                        SolmetorCellCheckBox cell = mEasyBuilderSystem.InSight.Results.Cells[EditingLocation] as SolmetorCellCheckBox;
                        if (cell != null && !cell.Error)
                        {
                            editing = cell.Checked;
                        }
                    }
                }
                return editing;
            }
            set
            {
                // Skipped while the node is locked; after the write, results are refreshed so the
                // new state is visible.
                if (mEasyBuilderSystem.InSight.Results != null && !mEasyBuilderSystem.InSight.GetInternalIsp().IsNodeLocked)
                {
                    if (EditingLocation.IsValid)
                    {
                        SolmetorCellCheckBox cell = mEasyBuilderSystem.InSight.Results.Cells[EditingLocation] as SolmetorCellCheckBox;
                        if (cell != null)
                        {
                            mEasyBuilderSystem.InSight.SetCheckBox(EditingLocation, value);
                            mEasyBuilderSystem.UpdateResults();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the calibration units location
        /// </summary>
        internal SolmetorCellLocation CalibrationUnitsLocation
        {
            get { return this.mCalibrationUnitsLocation; }
            set { this.mCalibrationUnitsLocation = value; }
        }

        /// <summary>
        /// Get/Set the calibration location
        /// </summary>
        public SolmetorCellLocation CalibrationLocation
        {
            get { return mCalibrationLocation; }
            set { mCalibrationLocation = value; }
        }

        /// <summary>
        /// Attempt to set the calibration based on a tool output. 
        /// </summary>
        public void SetCalibration()
        {
            // Takes the calibration output from the Calibration snippet or, failing that, from the
            // CalibrationMethod snippet. Without either, it falls back to the literal default
            // Calibrate expression and the units string 'pixels. Protected cells are silently left
            // unchanged.
            SolmetorCellLocation values = SolmetorCellLocation.Invalid;
            SolmetorCellLocation units = SolmetorCellLocation.Invalid;
            if (mEasyBuilderSystem.Calibration != null)
            {
                values = mEasyBuilderSystem.Calibration.OutputCalibrationLocation;
                units = mEasyBuilderSystem.Calibration.OutputUnitsStringLocation;
            }
            else if (mEasyBuilderSystem.CalibrationMethod != null)
            {
                values = mEasyBuilderSystem.CalibrationMethod.OutputCalibrationLocation;
                units = mEasyBuilderSystem.CalibrationMethod.OutputUnitsStringLocation;
            }

            String value = "Calibrate(40,40,40,40,40,600,600,40,440,40,40,440,440,600,600,440,0)";
            if (values.IsValid)
            {
                value = values.ToString(true, true);
            }

            String units2 = "'pixels";
            if (units.IsValid)
            {
                units2 = units.ToString(true, true);
            }

            if (CalibrationLocation.IsValid)
            {
                try
                {
                    mEasyBuilderSystem.InSight.SetExpression(CalibrationLocation, value, false, false);
                }
                catch (SolmetorCellProtectionException) { }
            }
            if (CalibrationUnitsLocation.IsValid)
            {
                try
                {
                    mEasyBuilderSystem.InSight.SetExpression(CalibrationUnitsLocation, units2, false, false);
                }
                catch (SolmetorCellProtectionException) { }
            }
        }

        /// <summary>
        /// Get/Set the error string location
        /// </summary>
        internal SolmetorCellLocation ErrorStringLocation
        {
            get { return mErrorStringLocation; }
            set { mErrorStringLocation = value; }
        }

        /// <summary>
        /// Get the last error with the tool.  if there is no error the value will be string.Empty
        /// </summary>
        public String ErrorString
        {
            get
            {
                String error = string.Empty;
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    if (ErrorStringLocation.IsValid)
                    {
                        SolmetorCellString cell = mEasyBuilderSystem.InSight.Results.Cells[ErrorStringLocation] as SolmetorCellString;
                        if (cell != null)
                        {
                            // An errored cell yields the localized unknown-error text rather than
                            // an empty string.
                            if (cell.Error)
                            {
                                error = Resources.InSightDisplay.ErrorStringUnknownError;
                            }
                            else
                            {
                                error = cell.Text;
                            }
                        }
                    }
                }
                return error;
            }
        }

        /// <summary>
        /// Get/Set the execution time location
        /// </summary>
        public SolmetorCellLocation ExecutionTimeLocation
        {
            get { return mExecutionTimeLocation; }
            set { mExecutionTimeLocation = value; }
        }

        /// <summary>
        /// Get the execution time (ms) for this tool
        /// </summary>
        public Single ExecutionTime
        {
            get
            {
                Single executionTime = 0.0f;
                if (ExecutionTimeLocation.IsValid && mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellFloat cell = mEasyBuilderSystem.InSight.Results.Cells[ExecutionTimeLocation] as SolmetorCellFloat;
                    if (cell != null)
                    {
                        executionTime = cell.Value;
                    }
                }

                return executionTime;
            }
        }
        #endregion // CellResult

        #region Image Source & Output

        /// <summary>
        /// Get/Set the location location of the image source location
        /// </summary>
        public SolmetorCellLocation ImageInputLocation
        {
            get { return mImageInputLocation; }
            set { mImageInputLocation = value; }
        }

        /// <summary>
        /// Show the connection to the image source
        /// </summary>
        public void ShowInputImage(Boolean show)
        {
            // Asks the tool that owns this tool's image source to show that image output, or
            // passes Invalid to hide it; nothing happens when no tool owns the source.
            if (ImageSourceLocation.IsValid)
            {
                EasyBuilderTool inputTool = mEasyBuilderSystem.FindTool(ImageSourceLocation);
                if (inputTool != null)
                    inputTool.ShowImage = show ? ImageSourceLocation : SolmetorCellLocation.Invalid;
            }
        }

        /// <summary>
        /// Get if image source location can be changed by cell property eiter, based on cell expression or cell protection status 
        /// </summary>
        public Boolean ImageInputProtected
        {
            get
            {
                // Without edit-job permission the input always counts as protected. Otherwise any
                // protection state other than None and Unlicensed does.
                Boolean protectedFlag = false;

                if (ImageInputLocation.IsValid)
                {
                    if (!HasInsightEditJobPermission)
                    {
                        protectedFlag = true;
                    }
                    else
                    {
                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[ImageInputLocation];
                        if (cell != null)
                        {
                            SolmetorCellIPProtection protection = cell.ProtectionState;
                            if (protection != SolmetorCellIPProtection.None && protection != SolmetorCellIPProtection.Unlicensed)
                            {
                                protectedFlag = true;
                            }
                        }
                    }
                }
                return protectedFlag;
            }
        }

        internal void AddImageOutput(SolmetorCellLocation imageLocation)
        {
            mImageOutputs.Add(imageLocation);
        }
        #endregion ImageSource

        /// <summary>
        /// Get/Set the image source location
        /// </summary>
        public SolmetorCellLocation ImageSourceLocation
        {
            get
            {
                // The A0 form "if(1,$a$0,$a$0)", matched case-insensitively, reads back as
                // location (0,0). Any other expression is parsed as a location, and any failure,
                // including a missing cell, yields Invalid.
                SolmetorCellLocation result = SolmetorCellLocation.Invalid;

                if (ImageInputLocation.IsValid)
                {
                    try
                    {
                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[ImageInputLocation];
                        if (cell != null)
                        {
                            const String A0ImageExpression = "if(1,$a$0,$a$0)";

                            if (cell.Expression.ToLower().Equals(A0ImageExpression))
                            {
                                result = new SolmetorCellLocation(0, 0);
                            }
                            else
                            {
                                result = SolmetorCellLocation.Parse(cell.Expression);
                            }
                        }
                    }
                    catch {}
                }                

                return result;
            }
            set
            {
                if (ImageInputLocation.IsValid)
                {
                    try
                    {
                        // Both (0,0) and an invalid location are written as the A0 expression, so
                        // Disconnect's reset to (0,0) also ends up there.
                        if ((value.Row == 0 && value.Column == 0) || !value.IsValid)
                        {
                            // A0 images refer to the sensor target. This should
                            // just use the A0 expression instead
                            var expression = "if(1,$a$0,$a$0)";
                            mEasyBuilderSystem.InSight.SetExpression(ImageInputLocation, expression, true);
                        }
                        else
                        {
                            var expression = value.ToString(true, true);
                            mEasyBuilderSystem.InSight.SetExpression(ImageInputLocation, expression, true);
                        }
                    }
                    catch (SolmetorCellProtectionException) { }
                }
            }
        }

        /// <summary>
        /// Get the list of locations of image outputs.
        /// </summary>
        public List<SolmetorCellLocation> ImageOutputs
        {
            get
            {
                // With a manager filter the result is a new filtered list; without one it is the
                // internal list itself, so changes to it affect the tool.
                List<SolmetorCellLocation> outputs = mImageOutputs;
                IEasyBuilderToolMgrOutputImageFilter filter = this.Manager as IEasyBuilderToolMgrOutputImageFilter;
                if (filter != null)
                {
                    outputs = mImageOutputs.Where(loc => filter.IsAllowed(loc)).ToList();
                }
                return outputs;
            }
        }

        #region Show Source & Output

        /// <summary>
        /// Get/Set the show image location
        /// </summary>
        internal SolmetorCellLocation ShowImageLocation
        {
            get { return mShowImageLocation; }
            set { mShowImageLocation = value; }
        }

        /// <summary>
        /// Get/Set the shown image output location
        /// </summary>
        public SolmetorCellLocation ShowImage
        {
            get
            {
                // The cell stores a 1-based index into mImageOutputs, and 0 means none. For
                // example, a value of 2 selects mImageOutputs[1]. Out-of-range values give
                // Invalid. The unfiltered list is used, not ImageOutputs.
                SolmetorCellLocation location = SolmetorCellLocation.Invalid;
                Int32 index = 0;
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    if (ShowImageLocation.IsValid)
                    {
                        SolmetorCellFloat cell = mEasyBuilderSystem.InSight.Results.Cells[ShowImageLocation] as SolmetorCellFloat;
                        if (cell != null && !cell.Error)
                        {
                            index = (Int32)cell.Value;
                        }
                    }
                }

                --index;
                if ((index >= 0) && (index < mImageOutputs.Count))
                {
                    location = mImageOutputs[index];
                }

                return location;
            }
            set
            {
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    Int32 index = 0;
                    if (value.IsValid)
                    {
                        // Stores position plus one; with duplicates the last match wins, and an
                        // unknown location writes 0.
                        for (Int32 i = 0; i < mImageOutputs.Count; ++i)
                        {
                            SolmetorCellLocation location = mImageOutputs[i];
                            if (value.Equals(location))
                            {
                                index = i + 1;
                            }
                        }
                    }

                    if (ShowImageLocation.IsValid)
                    {
                        try
                        {
                            mEasyBuilderSystem.InSight.SetExpression(ShowImageLocation, index.ToString(), true);
                        }
                        catch (SolmetorCellProtectionException) { }
                    }
                }
            }
        }
        #endregion Show Source & Output

        /// <summary>
        /// Get if this tool supports image input
        /// </summary>
        public bool SupportsImageInput
        {
            get { return ImageInputLocation.IsValid; }
        }

        /// <summary>
        /// Get/Set the location location of the Mask image source location
        /// </summary>
        public SolmetorCellLocation MaskImageInputLocation
        {
            get { return mMaskImageInputLocation; }
            set { mMaskImageInputLocation = value; }
        }

        /// <summary>
        /// Get if Mask image source location can be changed by cell property eiter, based on cell expression or cell protection status 
        /// </summary>
        public Boolean MaskImageInputProtected
        {
            get
            {
                // Same rule as ImageInputProtected: no edit-job permission, or a protection state
                // other than None and Unlicensed, counts as protected.
                Boolean protectedFlag = false;

                if (MaskImageInputLocation.IsValid)
                {
                    if (!HasInsightEditJobPermission)
                    {
                        protectedFlag = true;
                    }
                    else
                    {
                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[MaskImageInputLocation];
                        if (cell != null)
                        {
                            SolmetorCellIPProtection protection = cell.ProtectionState;
                            if (protection != SolmetorCellIPProtection.None && protection != SolmetorCellIPProtection.Unlicensed)
                            {
                                protectedFlag = true;
                            }
                        }
                    }
                }
                return protectedFlag;
            }
        }

        internal void AddMaskImageOutput(SolmetorCellLocation imageLocation)
        {
            mMaskImageOutputs.Add(imageLocation);
        }

        /// <summary>
        /// Get/Set the Mask image source location
        /// </summary>
        public SolmetorCellLocation MaskImageSourceLocation
        {
            get
            {
                // Parses the mask input cell's expression as a location; any failure, including a
                // missing cell, yields Invalid.
                SolmetorCellLocation result = SolmetorCellLocation.Invalid;

                if (MaskImageInputLocation.IsValid)
                {
                    try
                    {
                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[MaskImageInputLocation];
                        result = SolmetorCellLocation.Parse(cell.Expression);
                    }
                    catch {}
                }
                
                return result;
            }
            set
            {
                if (MaskImageInputLocation.IsValid)
                {
                    try
                    {
                        if (value.IsValid)
                        {
                            mEasyBuilderSystem.InSight.SetExpression(MaskImageInputLocation, value.ToString(true, true), true);
                        }
                        else
                        {
                            mEasyBuilderSystem.InSight.SetExpression(MaskImageInputLocation, "0", true);
                        }
                    }
                    catch (SolmetorCellProtectionException) { }
                }
            }
        }

        /// <summary>
        /// Get the list of locations of Mask image outputs.
        /// </summary>
        public List<SolmetorCellLocation> MaskImageOutputs
        {
            get { return mMaskImageOutputs; }
        }

        #region Show Source & Output

        /// <summary>
        /// Get/Set the show mask image location
        /// </summary>
        internal SolmetorCellLocation ShowMaskImageLocation
        {
            get { return mShowMaskImageLocation; }
            set { mShowMaskImageLocation = value; }
        }

        /// <summary>
        /// Get/Set the shown mask image output location
        /// </summary>
        public SolmetorCellLocation ShowMaskImage
        {
            get
            {
                // Same 1-based scheme as ShowImage, applied to the mask image outputs.
                SolmetorCellLocation location = SolmetorCellLocation.Invalid;
                Int32 index = 0;
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    if (ShowMaskImageLocation.IsValid)
                    {
                        SolmetorCellFloat cell = mEasyBuilderSystem.InSight.Results.Cells[ShowMaskImageLocation] as SolmetorCellFloat;
                        if (cell != null && !cell.Error)
                        {
                            index = (Int32)cell.Value;
                        }
                    }
                }

                --index;
                if ((index >= 0) && (index < mMaskImageOutputs.Count))
                {
                    location = mMaskImageOutputs[index];
                }

                return location;
            }
            set
            {
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    Int32 index = 0;
                    if (value.IsValid)
                    {
                        // Stores position plus one; with duplicates the last match wins, and an
                        // unknown location writes 0.
                        for (Int32 i = 0; i < mMaskImageOutputs.Count; ++i)
                        {
                            SolmetorCellLocation location = mMaskImageOutputs[i];
                            if (value.Equals(location))
                            {
                                index = i + 1;
                            }
                        }
                    }

                    if (ShowMaskImageLocation.IsValid)
                    {
                        try
                        {
                            mEasyBuilderSystem.InSight.SetExpression(ShowMaskImageLocation, index.ToString(), true);
                        }
                        catch (SolmetorCellProtectionException) { }
                    }
                }
            }
        }
        #endregion Show Source & Output

        /// <summary>
        /// Get if this tool supports Mask image input
        /// </summary>
        public bool SupportsMaskImageInput
        {
            get { return MaskImageInputLocation.IsValid; }
        }

        #region Fixtures

        /// <summary>
        /// Get/Set the Fixture input.
        /// </summary>
        public EasyEditCross FixtureInput
        {
            get { return mFixtureInput; }
            set { mFixtureInput = value; }
        }

        #region Fixture Input Protected
        /// <summary>
        /// Get if Fixture input can be changed by cell property eiter, based on cell expression or cell protection status 
        /// </summary>
        public Boolean FixtureInputProtected
        {
            get
            {
                // Scans only the first row of the fixture input's range, column by column, and
                // stops at the first protected cell.
                Boolean protectedFlag = false;

                if (mFixtureInput != null)
                {
                    SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
                    SolmetorCellLocation loc = mFixtureInput.CellRange.Location;
                    for (Int32 column = mFixtureInput.CellRange.Column; column <= mFixtureInput.CellRange.LastColumn; column++)
                    {
                        loc.Column = column;
                        SolmetorCell cell = cells[loc];
                        if (cell != null)
                        {
                            SolmetorCellIPProtection protection = cell.ProtectionState;
                            if (protection != SolmetorCellIPProtection.None && protection != SolmetorCellIPProtection.Unlicensed)
                            {
                                protectedFlag = true;
                                break;
                            }
                        }
                    }
                }
                return protectedFlag;
            }
        }
        #endregion Fixture Input Protected

        /// <summary>
        /// Add a fixture output (internal helper used by ParseFields)
        /// </summary>
        internal void AddFixtureOutput(EasyEditCross fixture)
        {
            mFixtureOutputs.Add(fixture);
        }

        /// <summary>
        /// Get the list of locations of Fixture outputs.
        /// </summary>
        public List<EasyEditCross> FixtureOutputs
        {
            get { return mFixtureOutputs; }
        }

        #region Fixture Source Range
        /// <summary>
        /// Get/Set the Fixture source cell range
        /// </summary>
        public SolmetorCellRange FixtureSourceCellRange
        {
            get
            {
                // Empty when the tool has no fixture input; otherwise it is whatever range the
                // fixture input currently references.
                SolmetorCellRange range = SolmetorCellRange.Empty;
                if (FixtureInput != null)
                {
                    range = FixtureInput.GetInput(mEasyBuilderSystem.InSight);
                }
                return range;
            }
            set
            {
                if (FixtureInput != null)
                {
                    using (SolmetorTrace.EasyBuilder.Tool.TraceFunction("FixtureSourceCellRange"))
                    {
                        // Changing the fixture is wrapped in two toggles of the force-update cell.
                        // The edit graphics are captured in between, before the change, and
                        // written back afterwards, so each shape keeps the geometry it had before
                        // the fixture moved. The model region is not written back.
                        SolmetorCellLocation forceRegionUpdatesLocation = FindTaggedLocation("ForceEditRegionUpdates");
                        ForceRegionUpdates(forceRegionUpdatesLocation, true);

                        List<SolmetorEditableDisplayGraphic> scaledEditGraphics = GetEditGraphics();

                        FixtureInput.SetInput(mEasyBuilderSystem.InSight, value);

                        ForceRegionUpdates(forceRegionUpdatesLocation, false);

                        for (Int32 i = 0; i < scaledEditGraphics.Count; i++)
                        {
                            if (ModelRegionLocation.IsValid && scaledEditGraphics[i].CellLocation.Equals(ModelRegionLocation))
                            {
                                continue;
                            }

                            // SetEditGraphic takes i as a count of edit-shape cells in row-major
                            // order, so this relies on GetEditGraphics producing its list in that
                            // same order.
                            SetEditGraphic(scaledEditGraphics[i].InSightGraphic, i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get if there is an error in the Fixture source
        /// </summary>
        public Boolean FixtureSourceError
        {
            get
            {
                // Checks the first row of the current fixture source range for an errored cell; an
                // empty range never counts as an error.
                Boolean errorFlag = false;
                SolmetorCellRange range = FixtureSourceCellRange;
                if (!range.IsEmpty)
                {
                    SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
                    SolmetorCellLocation loc = range.Location;
                    for (Int32 column = range.Column; column <= range.LastColumn; column++ )
                    {
                        loc.Column = column;
                        SolmetorCell cell = cells[loc];
                        if (cell != null && cell.Error)
                        {
                            errorFlag = true;
                            break;
                        }
                    }
                }

                return errorFlag;
            }
        }
        #endregion Fixture Source Range

        /// <summary>
        /// Get if tool is a Fixture tool
        /// </summary>
        public Boolean IsFixtureTool
        {
            get
            {
                return (FixtureOutputs.Count > 0);
            }
        }

        /// <summary>
        /// Get if tool supports fixturing
        /// </summary>
        public Boolean SupportsFixturing
        {
            get
            {
                return (FixtureInput != null);
            }
        }

        /// <summary>
        /// Given a fixture output index, return the source range for the fixture output.
        /// </summary>
        public SolmetorCellRange GetFixtureOutputCellRange(Int32 index)
        {
            // Returns Empty when the index is past the end of the fixture outputs.
            SolmetorCellRange fixtureOutputCellRange = SolmetorCellRange.Empty;
            if (index < FixtureOutputs.Count)
            {
                fixtureOutputCellRange = FixtureOutputs[index].CellRange;
            }

            return fixtureOutputCellRange;
        }
        #endregion Fixtures

        #region DisplayFixtures

        /// <summary>
        /// Add a display fixture (internal helper used by ParseFields)
        /// </summary>
        internal void AddDisplayFixture(EasyEditCross fixture)
        {
            mDisplayFixtures.Add(fixture);
        }

        /// <summary>
        /// Get the list of display fixtures.
        /// </summary>
        public List<EasyEditCross> DisplayFixtures
        {
            get { return mDisplayFixtures; }
        }

        /// <summary>
        /// Given a display fixture index, return the cell range for the display fixture.
        /// </summary>
        public SolmetorCellRange GetDisplayFixtureCellRange(Int32 index)
        {
            // Returns Empty when the index is past the end of the display fixtures.
            SolmetorCellRange displayFixture = SolmetorCellRange.Empty;
            if (index < DisplayFixtures.Count)
            {
                displayFixture = DisplayFixtures[index].CellRange;
            }

            return displayFixture;
        }
        #endregion DisplayFixtures

        /// <summary>
        /// Attach an input range to this object that will be connected to a range of another tool.
        /// </summary>
        /// <param name="oRange">The edit shape or outputs from other tools.</param>
        internal void AddInput(EasyEditRange oRange)
        {
            mInputList.Add(oRange);
        }

        /// <summary>
        /// Get the list of all input edit shape locations.
        /// </summary>
        public EasyEditRange[] GetInputs()
        {
            // mInputList is an untyped ArrayList, so this overload of ToArray copies it into a
            // typed array.
            return (EasyEditRange[])mInputList.ToArray(typeof(EasyEditRange));
        }

        /// <summary>
        /// Given an array of Cell Ranges, assign as inputs, this tool's
        /// Inputs are the EdtiShapes exposed on a jpb's spreadsheet
        /// </summary>
        /// <param name="ranges">Array of ranges to assign</param>
        public void AssignInputs(SolmetorCellRange[] ranges)
        {
            // All or nothing: with more ranges than inputs, no input is assigned at all; with
            // fewer, only the first inputs are assigned.
            if (ranges.Length <= mInputList.Count)
            {
                for (Int32 index = 0; index < ranges.Length; index ++)
                {
                    AssignInput(index, ranges[index]);
                }
            }
        }

        /// <summary>
        /// Given index as Input index and a SolmetorCellRage set the ranges as Input
        /// for example VisionXY has two inputs it uses a line for rotation and a
        /// cross for location.
        /// </summary>
        /// <param name="inputIndex">the Input to be referenced</param>
        /// <param name="range">Cell Range to initialize from</param>
        public void AssignInput(int inputIndex, SolmetorCellRange range)
        {
            // Out-of-range indices are ignored.
            if (inputIndex >= 0 && inputIndex < mInputList.Count)
            {
                EasyEditRange inputRange = (EasyEditRange)mInputList[inputIndex];
                inputRange.SetInput(mEasyBuilderSystem.InSight, range);
            }
        }

        /// <summary>
        /// Attach an output range to this object that will be referenced by a range of another tool.
        /// </summary>
        /// <param name="oRange">The edit shape or input to other tools</param>
        internal void AddOutput(EasyEditRange oRange)
        {
            mOutputList.Add(oRange);
        }

        /// <summary>
        /// Get all the acceptable outputs
        /// </summary>
        /// <returns></returns>
        public EasyEditRange[] GetOutputs() 
        {
            return mOutputList.ToArray();
        }

        /// <summary>
        /// Attach a display output range to this object.
        /// </summary>
        /// <param name="oRange">The edit shape or input to other tools</param>
        internal void AddDisplayOutput(EasyEditRange oRange)
        {
            mDisplayOutputList.Add(oRange);
        }

        /// <summary>
        /// Get all the display outputs
        /// </summary>
        /// <returns></returns>
        public EasyEditRange[] GetDisplayOutputs()
        {
            return mDisplayOutputList.ToArray();
        }

        #region IncludeInJobPass
        /// <summary>
        /// Get/Set the Include in Job Pass location
        /// </summary>
        public SolmetorCellLocation IncludeInJobPassLocation 
        { 
            get { return mIncludeInJobPass; }
            set { mIncludeInJobPass = value; }
        }

        /// <summary>
        /// Get/Set the Include in Job pass value
        /// </summary>
        public Boolean IncludeInJobPass
        {
            get
            {
                // False when there is no location or the cell is not a check box.
                Boolean includeInJobPass = false;
                if (IncludeInJobPassLocation.IsValid)
                {
                    SolmetorCellCheckBox cell = mEasyBuilderSystem.InSight.Results.Cells[IncludeInJobPassLocation] as SolmetorCellCheckBox;
                    if (cell != null)
                    {
                        includeInJobPass = cell.Checked;
                    }
                }
                return includeInJobPass;
            }
            set
            {
                if (IncludeInJobPassLocation.IsValid)
                {
                    mEasyBuilderSystem.InSight.SetCheckBox(IncludeInJobPassLocation, value);
                }
            }
        }
        #endregion IncludeInJobPass

        #region PassFail
        /// <summary>
        /// Get/Set the tool pass location
        /// </summary>
        public SolmetorCellLocation ToolPassLocation
        {
            get { return mToolPassLocation; }
            set { mToolPassLocation = value; }
        }

        /// <summary>
        /// Get/Set the tool fail location
        /// </summary>
        public SolmetorCellLocation ToolFailLocation
        {
            get { return mToolFailLocation; }
            set { mToolFailLocation = value; }
        }

        /// <summary>
        /// Get/Set the tool score location
        /// </summary>
        public SolmetorCellLocation ToolScoreLocation
        {
            get { return mToolScoreLocation; }
            set { mToolScoreLocation = value; }
        }

        /// <summary>
        /// Get/Set the tool status location
        /// </summary>
        public SolmetorCellLocation ToolStatusLocation
        {
            get { return mToolStatusLocation; }
            set { mToolStatusLocation = value; }
        }

        /// <summary>
        /// Get/Set the legacy pass/fail location
        /// </summary>
        public SolmetorCellLocation PassFailLocation
        {
            get { return mPassFailLocation; }
            set { mPassFailLocation = value; }
        }

        /// <summary>
        /// Get the Pass/Fail status
        /// </summary>
        public Boolean PassStatus
        {
            get
            {
                // False only when there are no results, or when the pass cell is a float that is
                // errored or zero. A tool without a pass cell, or whose pass cell is not a float,
                // counts as passing.
                Boolean passStatus = false;
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    passStatus = true;
                    if (this.ToolPassLocation.IsValid)
                    {
                        SolmetorCellFloat cell = mEasyBuilderSystem.InSight.Results.Cells[ToolPassLocation] as SolmetorCellFloat;
                        if (cell != null)
                        {
                            if (cell.Error || cell.Value == 0)
                            {
                                passStatus = false;
                            }
                        }
                    }
                }
                return passStatus;
            }
        }
        #endregion PassFail

        #region CellDescription
        /// <summary>
        /// Get/Set the description location
        /// </summary>
        public SolmetorCellLocation DescriptionLocation
        {
            get { return mDescriptionLocation; }
            set { mDescriptionLocation = value; }
        }

        /// <summary>
        /// Get/Set the tool's description
        /// </summary>
        public String Description
        {
            get
            {
                // Empty unless the location holds an edit-string cell.
                String description = string.Empty;
                if (this.DescriptionLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
                    SolmetorCellEditString cell = cells[mDescriptionLocation] as SolmetorCellEditString;
                    if (cell != null)
                    {
                        description = cell.Text;
                    }
                }
                return description;
            }
            set
            {
                if (mDescriptionLocation.IsValid)
                {
                    // Protection, communication and argument failures are swallowed, leaving the
                    // description unchanged.
                    try
                    {
                        mEasyBuilderSystem.InSight.SetString(mDescriptionLocation, value);
                    }
                    catch (SolmetorCellProtectionException) { }
                    catch (SolmetorCommunicationException) { }
                    catch (ArgumentException) { }
                }
            }
        }

        #endregion CellDescription

        /// <summary>
        /// Get/Set the min limit location
        /// </summary>
        public SolmetorCellLocation MinLimitLocation
        {
            get { return mMinLimitLocation; }
            set { mMinLimitLocation = value; }
        }

        /// <summary>
        /// Get/Set the max limit location
        /// </summary>
        public SolmetorCellLocation MaxLimitLocation
        {
            get { return mMaxLimitLocation; }
            set { mMaxLimitLocation = value; }
        }

        /// <summary>
        /// Get/Set the invert limit location
        /// </summary>
        public SolmetorCellLocation InvertLimitLocation
        {
            get { return mInvertLimitLocation; }
            set { mInvertLimitLocation = value; }
        }

        /// <summary>
        /// Get/Set the show details location
        /// </summary>
        public SolmetorCellLocation ShowDetailsLocation
        {
            get { return mShowDetailsLocation; }
            set { mShowDetailsLocation = value; }
        }

        /// <summary>
        /// Get/Set the show details value
        /// </summary>
        public Boolean ShowDetails
        {
            get
            {
                // Only a check box cell is read; anything else, or an errored cell, reads as
                // false.
                Boolean showDetails = false;
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    if (ShowDetailsLocation.IsValid)
                    {
                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[ShowDetailsLocation];
                        if (cell is SolmetorCellCheckBox)
                        {
                            SolmetorCellCheckBox checkBoxCell = cell as SolmetorCellCheckBox;
                            if (!checkBoxCell.Error)
                            {
                                showDetails = checkBoxCell.Checked;
                            }
                        }
                    }
                }
                return showDetails;
            }
            set
            {
                if (mEasyBuilderSystem.InSight.Results != null)
                {
                    if (ShowDetailsLocation.IsValid)
                    {
                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[ShowDetailsLocation];
                        // Only a check box cell is written; other cell types are left unchanged.
                        if (cell is SolmetorCellCheckBox)
                        {
                            mEasyBuilderSystem.InSight.SetCheckBox(ShowDetailsLocation, value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set the range limits at a constant tolerance of 10% plus or minus
        /// </summary>
        public void SetRangeLimits()
        {
            // There are three paths: the lite UI calculation when both the sensor and the manager
            // support it, the manager's own implementation when it offers one, and otherwise the
            // fixed 10% tolerance.
            if(mEasyBuilderSystem.InSight.Sensor.EZBuilderLiteSupported && this.Manager.HasLiteUI)
            {
                SetRangeLimitsForLiteUI();
            }
            else
            {
                IEasyBuilderToolMgrSetRangeLimits toolMgr = this.Manager as IEasyBuilderToolMgrSetRangeLimits;
                if(toolMgr != null)
                {
                    toolMgr.SetRangeLimits(this);
                }else
                {
                    // BackwardCompatability for third party with EZBTools.Attributes.dll
                    this.SetRangeLimits(0.1);
                }

            }
        }

        /// <summary>
        /// Set the range limits at a constant tolerance of multiplied by the +/- tolerance
        /// Used for downlevel compatability, use parameterless method.
        /// </summary>
        public void SetRangeLimits(Double tolerance)
        {
            this.SetRangeLimits(tolerance, false);
        }

        public void SetRangeLimitsForLiteUI()
        {          
            // Chooses the scale for the lite calculation by the manager's browse name. Contrast
            // and Brightness use the max-limit cell's upper bound. Pixel counts use NumPixels, or
            // the area of the first child of the first edit shape, rounded up. Other tools change
            // nothing.
            if (this.Manager.BrowseName.Equals("Presence/Absence Tools|Contrast") || this.Manager.BrowseName.Equals("Presence/Absence Tools|Brightness"))
            {
                SolmetorCellLocation loc = MaxLimitLocation;

                if (mEasyBuilderSystem.InSight.Results != null && loc.IsValid)
                {
                    SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
                    SolmetorCell cell = cells[loc];
                    if (cell != null && cell.Enabled)
                    {
                        if (cell is SolmetorCellEditFloat)
                        {
                            SolmetorCellEditFloat maxCell = cell as SolmetorCellEditFloat;
                            SetRangeLimitsForLiteUI(maxCell.MaxValue);
                        }
                    }
                }
            }
            else if(this.Manager.BrowseName.Equals("Presence/Absence Tools|Pixel Count") || this.Manager.BrowseName.Equals("Presence/Absence Tools|Color Pixel Count"))
            {
                float numberOfPixels = NumPixels;

                SolmetorCellLocation pixelCountLocation = NumPixelsLocation;
                // NumPixels returns -1 when it has no float cell, so the test above -1 means a
                // pixel count was actually read.
                if (pixelCountLocation.IsValid && numberOfPixels > -1)
                {
                    SetRangeLimitsForLiteUI(numberOfPixels);
                    return;
                }

                SolmetorCell editComposite = EditShapeCells.FirstOrDefault();
                if (editComposite != null)
                {
                    EasyEditComposite ebComposite = new EasyEditComposite(editComposite.Location);
                    SolmetorEditableDisplayGraphic ebGraphicComposite = ebComposite.GetGraphic(mEasyBuilderSystem.InSight.Results.Cells);
                    ISolmetorEditableDisplayGraphic editablePixelCount = ebGraphicComposite.Children.FirstOrDefault();

                    if(editablePixelCount != null)
                    {
                        SetRangeLimitsForLiteUI((float)Math.Ceiling(editablePixelCount.Area));
                    }

                }

             }         
        }

        private void SetRangeLimitsForLiteUI(float maximum)
        {
            // The tolerance is 10% of the scale maximum, not of the result. For example, a maximum
            // of 255 and a result of 100 give limits 74.5 and 125.5 before clamping.
            var tolerance = maximum * 0.1;
          
            SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;

            SolmetorCellLocation resultLocation = ResultLocation;
            if (resultLocation.IsValid)
            {
                SolmetorCell cell = cells[resultLocation];
                if (cell != null && cell.Enabled)
                {
                    if (cell is SolmetorCellFloat)
                    {
                        SolmetorCellFloat f1 = cells[resultLocation] as SolmetorCellFloat;
                        if (f1 != null)
                        {
                            double min = f1.Value - tolerance;
                            double max = f1.Value + tolerance;

                            SolmetorCellLocation minLocation = MinLimitLocation;
                            if (minLocation.IsValid)
                            {
                                SolmetorCell minCell = cells[minLocation];
                                if (minCell != null && minCell.Enabled)
                                {
                                    if (minCell is SolmetorCellEditInt)
                                    {
                                        SolmetorCellEditInt editInt = minCell as SolmetorCellEditInt;
                                        // Clamped to the cell's own bounds, then truncated, so
                                        // 74.5 becomes 74.
                                        var val = SolmetorMath.Clamp(min, editInt.MinValue, editInt.MaxValue);
                                        mEasyBuilderSystem.InSight.SetInteger(minLocation, (int)val);
                                    }
                                    else if (minCell is SolmetorCellEditFloat)
                                    {
                                        var editFloat = minCell as SolmetorCellEditFloat;
                                        // The float bounds are rounded inward to whole numbers,
                                        // and Convert.ToInt32 then rounds the value half to even,
                                        // so 74.5 becomes 74 and 125.5 becomes 126.
                                        float locMin = (float)Math.Ceiling((double)editFloat.MinValue);
                                        float locMax = (float)Math.Floor((double)editFloat.MaxValue);

                                        var val = SolmetorMath.Clamp(min, locMin, locMax);
                                        mEasyBuilderSystem.InSight.SetFloat(minLocation, (float)Convert.ToInt32(val));
                                    }
                                }
                            }

                            SolmetorCellLocation maxLocation = MaxLimitLocation;
                            if (maxLocation.IsValid)
                            {
                                SolmetorCell maxCell = cells[maxLocation];
                                if (maxCell != null && maxCell.Enabled)
                                {
                                    if (maxCell is SolmetorCellEditInt)
                                    {
                                        SolmetorCellEditInt editInt = maxCell as SolmetorCellEditInt;
                                        // The upper limit is capped at the scale maximum as well
                                        // as at the cell's bounds.
                                        var val = SolmetorMath.Clamp(Math.Min(maximum, max), editInt.MinValue, editInt.MaxValue);
                                        mEasyBuilderSystem.InSight.SetInteger(maxLocation, (int)val);
                                    }
                                    else if (maxCell is SolmetorCellEditFloat)
                                    {
                                        var editFloat = maxCell as SolmetorCellEditFloat;
                                        float locMin = (float)Math.Ceiling((double)editFloat.MinValue);
                                        float locMax = (float)Math.Floor((double)editFloat.MaxValue);

                                        var val = SolmetorMath.Clamp(Math.Min(maximum, max), locMin, locMax);
                                        mEasyBuilderSystem.InSight.SetFloat(maxLocation, (float)Convert.ToInt32(val));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set the range limits at a constant tolerance of multiplied by the +/- tolerance
        /// </summary>
        public void SetRangeLimits(Double tolerance, Boolean useIntTolerance)
        {
            // Results are refreshed first so that the limits are centred on the current result.
            // Each limit is the result plus or minus |result × tolerance|, clamped to the cell's
            // bounds; for example, a result of 50 with tolerance 0.1 gives 45 and 55. Cells that
            // are disabled, missing or of other types are skipped.
            if (mEasyBuilderSystem.InSight.Results != null)
            {
                mEasyBuilderSystem.UpdateResults();

                SolmetorCellLocation resultLocation = ResultLocation;
                if (resultLocation.IsValid)
                {
                    SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
                    SolmetorCellFloat resultCell = cells[resultLocation] as SolmetorCellFloat;
                    if (resultCell != null)
                    {
                        SolmetorCellLocation minLocation = MinLimitLocation;
                        if (minLocation.IsValid)
                        {
                            SolmetorCell minCell = cells[minLocation];
                            if (minCell != null && minCell.Enabled)
                            {
                                if (minCell is SolmetorCellEditFloat)
                                {
                                    SolmetorCellEditFloat editFloat = minCell as SolmetorCellEditFloat;
                                    float min = Math.Max(editFloat.MinValue, resultCell.Value - (Single)Math.Abs(resultCell.Value * tolerance));
                                    min = Math.Min(editFloat.MaxValue, min);
                                    mEasyBuilderSystem.InSight.SetFloat(minLocation, min);
                                }
                                else if (minCell is SolmetorCellEditInt)
                                {
                                    SolmetorCellEditInt editInt = minCell as SolmetorCellEditInt;
                                    if (useIntTolerance)
                                    {
                                        float min = Math.Max(editInt.MinValue, (Single)resultCell.Value - (Single)Math.Abs(resultCell.Value * tolerance));
                                        min = Math.Min(editInt.MaxValue, min);
                                        mEasyBuilderSystem.InSight.SetInteger(minLocation, (Int32)min);
                                    }
                                    else
                                    {
                                        // Without the integer tolerance, an EditInt limit is set
                                        // to the clamped result itself, truncated.
                                        float min = Math.Max(editInt.MinValue, (Single)resultCell.Value);
                                        min = Math.Min(editInt.MaxValue, min);
                                        mEasyBuilderSystem.InSight.SetInteger(minLocation, (Int32)min);
                                    }
                                }
                            }
                        }

                        SolmetorCellLocation maxLocation = MaxLimitLocation;
                        if (maxLocation.IsValid)
                        {
                            SolmetorCell maxCell = cells[maxLocation];
                            if (maxCell != null && maxCell.Enabled)
                            {
                                if (maxCell is SolmetorCellEditFloat)
                                {
                                    SolmetorCellEditFloat editFloat = maxCell as SolmetorCellEditFloat;
                                    float max = Math.Max(editFloat.MinValue, resultCell.Value + (Single)Math.Abs(resultCell.Value * tolerance));
                                    max = Math.Min(editFloat.MaxValue, max);

                                    mEasyBuilderSystem.InSight.SetFloat(maxLocation, max);
                                }
                                else if (maxCell is SolmetorCellEditInt)
                                {
                                    SolmetorCellEditInt editInt = maxCell as SolmetorCellEditInt;
                                    if (useIntTolerance)
                                    {
                                        float max = Math.Max(editInt.MinValue, (Single)resultCell.Value + (Single)Math.Abs(resultCell.Value * tolerance));
                                        max = Math.Min(editInt.MaxValue, max);
                                        mEasyBuilderSystem.InSight.SetInteger(maxLocation, (Int32)max);
                                    }
                                    else
                                    {
                                        // Without the integer tolerance the max limit also takes
                                        // the result itself, so an EditInt min and max end up
                                        // equal.
                                        float max = Math.Max(editInt.MinValue, (Single)resultCell.Value);
                                        max = Math.Min(editInt.MaxValue, max);
                                        mEasyBuilderSystem.InSight.SetInteger(maxLocation, (Int32)max);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// get the enabled state of the range limit cells
        /// </summary>
        public Boolean SetRangeLimitsEnabled
        {
            get
            {
                // True when either the min or the max limit cell exists and is enabled.
                SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;

                SolmetorCellLocation minLocation = MinLimitLocation;
                if (minLocation.IsValid)
                {
                    SolmetorCell minCell = cells[minLocation];
                    if (minCell != null && minCell.Enabled)
                    {
                        return true;
                    }
                }

                SolmetorCellLocation maxLocation = MaxLimitLocation;
                if (maxLocation.IsValid)
                {
                    SolmetorCell maxCell = cells[maxLocation];
                    if (maxCell != null && maxCell.Enabled)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Trigger re-calculation.
        /// Used to assure Edit Regions after Fixture object
        /// Change have the correct endpoints.
        /// </summary>
        /// <param name="forceRegionUpdateLoc"></param>
        /// <param name="updateResults">Set to true to update the results after the toggle</param>
        private void ForceRegionUpdates(SolmetorCellLocation forceRegionUpdateLoc, Boolean updateResults)
        {
            // Writing 1 and then 0 makes the sensor recalculate what depends on this cell and
            // leaves the cell at 0; the optional refresh then loads the recalculated results.
            if (forceRegionUpdateLoc.IsValid)
            {
                //Toggle the Cell value to force update of Fixtures entries  
                mEasyBuilderSystem.SetExpression(forceRegionUpdateLoc, "1", true);
                mEasyBuilderSystem.SetExpression(forceRegionUpdateLoc, "0", true);

                if (updateResults)
                {
                    mEasyBuilderSystem.UpdateResults();
                }
            }
        }

        #region RegionType
        /// <summary>
        /// Get/Set the Region Type Location
        /// </summary>
        public SolmetorCellLocation RegionTypeSelectLocation
        {
            get { return mRegionTypeLocation; }
            set { mRegionTypeLocation = value; }
        }

        /// <summary>
        /// Get if Allow General Region Type can be changed by cell property eiter, based on cell expression 
        /// or cell protection status 
        /// </summary>
        public Boolean RegionTypeSelectIsProtected
        {
            get
            {
                // Only the Licensed protection state counts here, as with EnableIsProtected.
                Boolean protectedFlag = false;
                if (RegionTypeSelectLocation.IsValid)
                {
                    SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
                    SolmetorCell cell = cells[RegionTypeSelectLocation];
                    if (cell != null)
                    {
                        SolmetorCellIPProtection protection = cell.ProtectionState;
                        if (protection == SolmetorCellIPProtection.Licensed)
                        {
                            protectedFlag = true;
                        }
                    }
                }
                return protectedFlag;
            }
        }

        /// <summary>
        /// Get the list of edit shape cells.
        /// </summary>
        public List<SolmetorCell> EditShapeCells
        {
            get { return mEditShapeCells; }
        }

        /// <summary>
        /// Limit the edit bounds of a graphic to the cropped image region.
        /// </summary>
        private void SetEditBounds(SolmetorEditableDisplayGraphic graphic)
        {
            // Edit bounds stay unset when there is no current image.
            if (mEasyBuilderSystem.InSight.Results != null && mEasyBuilderSystem.InSight.Results.Image != null)
            {
                SolmetorImage image = mEasyBuilderSystem.InSight.Results.Image;
                graphic.EditBounds = new RectangleF(image.CroppedRegion.Left, image.CroppedRegion.Top, image.CroppedRegion.Width, image.CroppedRegion.Height);
            }
        }

        /// <summary>
        /// Get the editable graphics of this tool's edit shape cells.
        /// </summary>
        public List<SolmetorEditableDisplayGraphic> GetEditGraphics()
        {
            // Builds one editable graphic per edit-shape cell, coloured by the tool's pass status.
            // A cell's text becomes its label unless it equals the default name for its shape
            // type. Extra behaviour comes from the easy tags found across the tool's range.
            SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
            List<SolmetorEditableDisplayGraphic> graphics = new List<SolmetorEditableDisplayGraphic>();
            EasyEditStatus status = EasyEditStatus.Fail;
            if (PassStatus)
            {
                status = EasyEditStatus.Pass;
            }

            // Maps each location in the range that has an easy tag to that tag, so the shape
            // branches can check neighbouring tags without fetching them again.
            Dictionary<SolmetorCellLocation, SolmetorEasyTag> easyTags = this.CellRange
                .Select(loc => new { Location = loc, Tag = GetCellEasyTag(loc) })
                .Where(item => item.Tag != null)
                .ToDictionary(item => item.Location, item => item.Tag);

            foreach (SolmetorCell cell in mEditShapeCells)
            {
                SolmetorEditableDisplayGraphic graphic = null;
                if (cell is SolmetorCellEditRegion)
                {
                    String label = String.Empty;
                    if (!cell.Text.Equals(Resources.InSightDisplay.RegionCellDefaultName))
                    {
                        label = cell.Text;
                    }
                    EasyEditRegion region = new EasyEditRegion(cell.Location);
                    graphic = region.GetGraphic(cells, label, status, LabelOverride(label));
                    SolmetorDisplayableRegion displayableRegion = graphic as SolmetorDisplayableRegion;
                    SolmetorEasyTag regionTag;
                    // A region tagged Edge shows only the Y-axis arrow as its axis label.
                    if (displayableRegion != null && easyTags.TryGetValue(cell.Location, out regionTag) && regionTag.Contains("Edge"))
                    {
                        displayableRegion.DisplayAxisLabels = SolmetorDisplayableRegion.AxisLabel.YArrowOnly;
                    }
                }
                else if (cell is SolmetorCellEditAnnulus)
                {
                    String label = String.Empty;
                    if (!cell.Text.Equals(Resources.InSightDisplay.AnnulusCellDefaultName))
                    {
                        label = cell.Text;
                    }
                    EasyEditAnnulus annulus = new EasyEditAnnulus(cell.Location);
                    graphic = annulus.GetGraphic(cells, label, status);
                }
                else if (cell is SolmetorCellEditPoint)
                {
                    String label = String.Empty;
                    if (!cell.Text.Equals(Resources.InSightDisplay.PointCellDefaultName))
                    {
                        label = cell.Text;
                    }
                    EasyEditPoint point = null;
                    SolmetorEasyTag pointTag;
                    if (easyTags.TryGetValue(cell.Location, out pointTag) && pointTag.Contains("EditableTextPointGraphic"))
                    {
                        try
                        {
                            // Single needs exactly one cell tagged EditableTextValue in the tool;
                            // none or several throw. The exception is logged, and the code falls
                            // back to a plain point without text.
                            SolmetorCellLocation textLocation = easyTags.Single(kvp => kvp.Value.Contains("EditableTextValue")).Key;
                            SolmetorCell textCell = cells[textLocation];
                            String text = textCell.Text;
                            SizeF textSize = EasyBuilderSnippet.MeasureString(text);
                            point = new EasyEditPoint(cell.Location, text, textSize, textLocation);
                        }
                        catch (Exception ex)
                        {
                            point = null;
                            ExceptionHelper.LogAndDebug(ex, (String)null);
                        }
                    }
                    if (point == null)
                    {
                        point = new EasyEditPoint(cell.Location);
                    }
                    graphic = point.GetGraphic(cells, label, status);
                }
                else if (cell is SolmetorCellEditLine)
                {
                    String label = String.Empty;
                    if (!cell.Text.Equals(Resources.InSightDisplay.LineCellDefaultName))
                    {
                        label = cell.Text;
                    }
                    EasyEditLine line = new EasyEditLine(cell.Location);
                    graphic = line.GetGraphic(cells, label, status);
                }
                else if (cell is SolmetorCellEditCircle)
                {
                    String label = String.Empty;
                    if (!cell.Text.Equals(Resources.InSightDisplay.CircleCellDefaultName))
                    {
                        label = cell.Text;
                    }
                    EasyEditCircle circle = new EasyEditCircle(cell.Location);
                    graphic = circle.GetGraphic(cells, label, status);
                }
                else if (cell is SolmetorCellEditComposite)
                {
                    String label = String.Empty;
                    // Both the fixed English default name and the localized one are suppressed as
                    // labels.
                    if (!cell.Text.Equals("Composite Region") && !cell.Text.Equals(Resources.InSightDisplay.CompositeRegionDefaultName))
                    {
                        label = cell.Text;
                    }
                    EasyEditComposite composite = new EasyEditComposite(cell.Location);
                    graphic = composite.GetGraphic(cells, label, status);
                }
                else if (cell is SolmetorCellEditMaskedRegion)
                {
                    String label = String.Empty;
                    if (!cell.Text.Equals(Resources.InSightDisplay.MaskedRegionDefaultName))
                    {
                        label = cell.Text;
                    }
                    EasyEditMaskedRegion maskedRegion = new EasyEditMaskedRegion(cell.Location);
                    graphic = maskedRegion.GetGraphic(cells, label, status);
                }
                else if (cell is SolmetorCellEditPolylinePath)
                {
                    String label = String.Empty;
                    if (!cell.Text.Equals(Resources.InSightDisplay.PolylinePathDefaultName))
                    {
                        label = cell.Text;
                    }
                    EasyEditPolylinePath polylinePath = new EasyEditPolylinePath(cell.Location);
                    graphic = polylinePath.GetGraphic(cells, label, status);
                }
                else if (cell is SolmetorCellEditPolygon)
                {
                    String label = String.Empty;
                    if (!cell.Text.Equals(Resources.InSightDisplay.PolygonDefaultName))
                    {
                        label = cell.Text;
                    }
                    EasyEditPolygon polygon = new EasyEditPolygon(cell.Location);
                    graphic = polygon.GetGraphic(cells, label, status);
                }

                // Shape types not handled above produce no graphic and are left out of the list.
                if (graphic != null)
                {
                    SetEditBounds(graphic);
                    graphics.Add(graphic);
                }
            }
            return graphics;
        }

        /// <summary>
        /// Get the tool name as display label when the manager overrides the label.
        /// </summary>
        private String LabelOverride(String label)
        {
            // When the manager asks to override the displayed label, the tool name is used
            // instead; null means the graphic's own label stays.
            if (Manager == null || !Manager.OverrideDisplayLabel(label))
            {
                return null;
            }
            return Name;
        }

        /// <summary>
        /// Update an editable graphic from the current results.
        /// </summary>
        public void UpdateGraphic(SolmetorEditableDisplayGraphic editableGraphic)
        {
            // Refreshes a graphic from the current results through the EasyEditRange stored in its
            // Tag; graphics without such a tag are left alone.
            if (editableGraphic == null)
            {
                return;
            }

            SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
            EasyEditStatus status = EasyEditStatus.Fail;
            if (PassStatus)
            {
                status = EasyEditStatus.Pass;
            }
            Boolean enabled = EnabledStatus;

            EasyEditRange range = editableGraphic.Tag as EasyEditRange;
            if (range != null)
            {
                String labelOverride = null;
                if (editableGraphic.InSightGraphic != null)
                {
                    labelOverride = LabelOverride(editableGraphic.InSightGraphic.Label);
                }
                range.Update(cells, status, enabled, editableGraphic, labelOverride);

                // Non-FENVAVEL users without job edit permission get graphics that cannot be edited.
                if (!mEasyBuilderSystem.InSight.ConnectedUser.FenvavelUser && !HasInsightEditJobPermission)
                {
                    editableGraphic.EditFlags = default(SolmetorEditFlags);
                }

                // A visible model region is hidden when the model region display is off; a hidden
                // model region is never shown from here.
                if (ModelRegionLocation.IsValid && editableGraphic.CellLocation.Equals(ModelRegionLocation) && editableGraphic.Visible)
                {
                    editableGraphic.Visible = ModelRegionEnabled;
                }
            }
        }

        /// <summary>
        /// Write a graphic to the first matching edit cell.
        /// </summary>
        public void SetEditGraphic(SolmetorGraphic graphic)
        {
            // Instance 0 writes to the first edit-shape cell found in row-major order.
            SetEditGraphic(graphic, 0);
        }

        /// <summary>
        /// Write a graphic to the matching edit cell of the given instance.
        /// </summary>
        public void SetEditGraphic(SolmetorGraphic graphic, Int32 instance)
        {
            // instance counts edit-shape cells of any type in row-major order across the tool. The
            // value is written only if the cell at that position accepts the graphic's type;
            // otherwise nothing is written. The loops stop once the target cell has been passed.
            if (mEasyBuilderSystem.InSight.Results == null)
            {
                return;
            }

            SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
            SolmetorCellLocation loc = this.CellRange.Location;
            for (Int32 row = this.CellRange.Row; row <= this.CellRange.LastRow && instance >= 0; row++)
            {
                loc.Row = row;

                for (Int32 column = this.CellRange.Column; column <= this.CellRange.LastColumn && instance >= 0; column++)
                {
                    loc.Column = column;
                    SolmetorCell cell = cells[loc];
                    SolmetorGraphic editGraphic = null;

                    // instance-- compares the old value, and each edit-shape cell decrements it
                    // once because only one cell-type test can be true. For example, with instance
                    // 1, the first shape cell moves it to 0 and the second shape cell is the
                    // target.
                    if (editGraphic == null && cell is SolmetorCellEditRegion && instance-- == 0 && graphic is SolmetorGraphicRegion)
                    {
                        SolmetorGraphicRegion region = (SolmetorGraphicRegion)graphic;
                        // A new graphic is built with this cell's location and the given graphic's
                        // geometry and label, so it is written to this cell.
                        editGraphic = new SolmetorGraphicRegion(loc, region.Location, region.Height, region.Width, region.Angle, region.Curve, region.Label);
                    }
                    if (editGraphic == null && cell is SolmetorCellEditCircle && instance-- == 0 && graphic is SolmetorGraphicCircle)
                    {
                        SolmetorGraphicCircle circle = (SolmetorGraphicCircle)graphic;
                        editGraphic = new SolmetorGraphicCircle(loc, circle.Center, circle.Radius, circle.Label);
                    }
                    if (editGraphic == null && cell is SolmetorCellEditAnnulus && instance-- == 0 && graphic is SolmetorGraphicAnnulus)
                    {
                        SolmetorGraphicAnnulus annulus = (SolmetorGraphicAnnulus)graphic;
                        editGraphic = new SolmetorGraphicAnnulus(loc, annulus.Center, annulus.InnerRadius, annulus.OuterRadius, annulus.Label);
                    }
                    if (editGraphic == null && cell is SolmetorCellEditPoint && instance-- == 0 && graphic is SolmetorGraphicPoint)
                    {
                        SolmetorGraphicPoint point = (SolmetorGraphicPoint)graphic;
                        editGraphic = new SolmetorGraphicPoint(loc, point.Location, point.Label);
                    }
                    if (editGraphic == null && cell is SolmetorCellEditLine && instance-- == 0 && graphic is SolmetorGraphicLine)
                    {
                        SolmetorGraphicLine line = (SolmetorGraphicLine)graphic;
                        editGraphic = new SolmetorGraphicLine(loc, line.StartPoint, line.EndPoint, line.Label);
                    }
                    if (editGraphic == null && cell is SolmetorCellEditComposite && instance-- == 0 && graphic is SolmetorGraphicComposite)
                    {
                        SolmetorGraphicComposite composite = (SolmetorGraphicComposite)graphic;
                        editGraphic = new SolmetorGraphicComposite(loc, composite.Subregions, composite.Label);
                    }
                    if (editGraphic == null && cell is SolmetorCellEditMaskedRegion && instance-- == 0 && graphic is SolmetorGraphicMaskedRegion)
                    {
                        SolmetorGraphicMaskedRegion maskedRegion = (SolmetorGraphicMaskedRegion)graphic;
                        editGraphic = new SolmetorGraphicMaskedRegion(loc, maskedRegion.Subregions, maskedRegion.Label);
                    }
                    if (editGraphic == null && cell is SolmetorCellEditPolylinePath && instance-- == 0 && graphic is SolmetorGraphicPolylinePath)
                    {
                        SolmetorGraphicPolylinePath polylinePath = (SolmetorGraphicPolylinePath)graphic;
                        editGraphic = new SolmetorGraphicPolylinePath(loc, polylinePath.Subregions, polylinePath.Label);
                    }
                    if (editGraphic == null && cell is SolmetorCellEditPolygon && instance-- == 0 && graphic is SolmetorGraphicPolygon)
                    {
                        SolmetorGraphicPolygon polygon = (SolmetorGraphicPolygon)graphic;
                        editGraphic = new SolmetorGraphicPolygon(loc, polygon.Points, polygon.Label);
                    }

                    if (editGraphic != null)
                    {
                        try
                        {
                            // A protected cell silently keeps its graphic.
                            mEasyBuilderSystem.InSight.SetEditGraphic(editGraphic);
                        }
                        catch (SolmetorCellProtectionException) { }
                    }
                }
            }
        }

        /// <summary>
        /// Get the result graphics of the fixture outputs and outputs.
        /// </summary>
        public List<SolmetorEditableDisplayGraphic> GetResultGraphics()
        {
            // Fixture outputs come first, then the other outputs, all selectable. Pass or fail
            // colours are chosen once from PassStatus.
            SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
            Color color;
            Color selectedColor;
            if (PassStatus)
            {
                color = PassColor;
                selectedColor = SelectedPassColor;
            }
            else
            {
                color = FailColor;
                selectedColor = SelectedFailColor;
            }

            List<SolmetorEditableDisplayGraphic> graphics = new List<SolmetorEditableDisplayGraphic>();
            foreach (EasyEditCross fixture in FixtureOutputs)
            {
                SolmetorEditableDisplayGraphic graphic = fixture.GetGraphic(cells);
                if (graphic != null)
                {
                    graphic.Selectable = true;
                    graphic.Color = color;
                    graphic.SelectedColor = selectedColor;
                    SetEditBounds(graphic);
                    graphics.Add(graphic);
                }
            }

            foreach (EasyEditRange output in GetOutputs())
            {
                SolmetorEditableDisplayGraphic graphic = output.GetGraphic(cells);
                if (graphic != null)
                {
                    graphic.Selectable = true;
                    graphic.Color = color;
                    graphic.SelectedColor = selectedColor;
                    SetEditBounds(graphic);
                    graphics.Add(graphic);
                }
            }
            return graphics;
        }

        /// <summary>
        /// Get the graphics connecting a graphic to its fixture.
        /// </summary>
        public List<SolmetorEditableDisplayGraphic> GetFixtureGraphics(List<SolmetorEditableDisplayGraphic> graphics, SolmetorEditableDisplayGraphic graphic)
        {
            // There are two cases. For a region edit cell on a fixtured tool, it returns a
            // non-editable line from the fixture position (the float values in the fixture input's
            // first two cells) to the region, tagged with the region graphic. For one of this
            // tool's own fixture output crosses, it collects those lines from every tool whose
            // fixture source is that cross.
            List<SolmetorEditableDisplayGraphic> fixtureGraphics = new List<SolmetorEditableDisplayGraphic>();
            SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
            SolmetorCell cell = cells[graphic.CellLocation];
            if (cell is SolmetorCellEditRegion && graphic is SolmetorDisplayableRegion && FixtureInput != null)
            {
                SolmetorDisplayableRegion region = graphic as SolmetorDisplayableRegion;
                SolmetorCellLocation fixtureLocation = FixtureInput.CellRange.Location;
                SolmetorCell rowCell = cells[fixtureLocation];
                // The fixture input's second cell, one column to the right, holds the column
                // value.
                fixtureLocation.Column += 1;
                SolmetorCell columnCell = cells[fixtureLocation];
                if (rowCell is SolmetorCellFloat && !rowCell.Error && columnCell is SolmetorCellFloat && !columnCell.Error)
                {
                    Single row = ((SolmetorCellFloat)rowCell).Value;
                    Single column = ((SolmetorCellFloat)columnCell).Value;
                    SolmetorGraphicLine line = new SolmetorGraphicLine(FixtureInput.CellRange.Location, new SolmetorImageLocation(row, column), region.Region.Location, String.Empty);
                    SolmetorDisplayableLine displayableLine = new SolmetorDisplayableLine(line);
                    displayableLine.EditFlags = default(SolmetorEditFlags);
                    displayableLine.Color = PassColor;
                    displayableLine.SelectedColor = SelectedPassColor;
                    displayableLine.Tag = graphic;
                    fixtureGraphics.Add(displayableLine);
                }
            }
            else if (graphics != null && graphic is SolmetorDisplayableCross)
            {
                foreach (EasyEditCross fixture in FixtureOutputs)
                {
                    if (graphic.CellLocation.Equals(fixture.CellRange.Location))
                    {
                        foreach (SolmetorEditableDisplayGraphic item in graphics)
                        {
                            EasyBuilderTool tool = mEasyBuilderSystem.FindTool(item.CellLocation);
                            if (tool != null && tool.FixtureSourceCellRange.Equals(fixture.CellRange))
                            {
                                // graphics is passed as null, so the called tool can only take the
                                // region branch and the recursion goes just one level deep.
                                fixtureGraphics.AddRange(tool.GetFixtureGraphics(null, item));
                            }
                        }
                    }
                }
            }
            return fixtureGraphics;
        }

        /// <summary>
        /// Update the end points of a fixture connection graphic.
        /// </summary>
        public void UpdateFixtureGraphic(SolmetorEditableDisplayGraphic editableGraphic)
        {
            // Moves the start of a fixture connection line to the fixture's current position and
            // its end to the target's position. The target position comes from the two cells right
            // of the target's cell, and only region and annulus targets are handled. If any of the
            // four cells is missing, errored or not a float, the line is left unchanged.
            SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
            if (FixtureInput != null)
            {
                if (editableGraphic.CellLocation.Equals(FixtureInput.CellRange.Location) && editableGraphic is SolmetorDisplayableLine && editableGraphic.Tag is SolmetorEditableDisplayGraphic)
                {
                    SolmetorDisplayableLine line = editableGraphic as SolmetorDisplayableLine;
                    SolmetorCellLocation location = FixtureInput.CellRange.Location;
                    SolmetorCell fixtureRowCell = cells[location];
                    location.Column += 1;
                    SolmetorCell fixtureColumnCell = cells[location];

                    SolmetorEditableDisplayGraphic target = editableGraphic.Tag as SolmetorEditableDisplayGraphic;
                    SolmetorCell targetRowCell = null;
                    SolmetorCell targetColumnCell = null;
                    if (target is SolmetorDisplayableRegion || target is SolmetorDisplayableAnnulus)
                    {
                        location = target.CellLocation;
                        location.Column += 1;
                        targetRowCell = cells[location];
                        location.Column += 1;
                        targetColumnCell = cells[location];
                    }

                    if (fixtureRowCell is SolmetorCellFloat && !fixtureRowCell.Error && fixtureColumnCell is SolmetorCellFloat && !fixtureColumnCell.Error &&
                        targetRowCell is SolmetorCellFloat && !targetRowCell.Error && targetColumnCell is SolmetorCellFloat && !targetColumnCell.Error)
                    {
                        Single startRow = ((SolmetorCellFloat)fixtureRowCell).Value;
                        Single startColumn = ((SolmetorCellFloat)fixtureColumnCell).Value;
                        Single endRow = ((SolmetorCellFloat)targetRowCell).Value;
                        Single endColumn = ((SolmetorCellFloat)targetColumnCell).Value;
                        line.Line.StartPoint = new SolmetorImageLocation(startRow, startColumn);
                        line.Line.EndPoint = new SolmetorImageLocation(endRow, endColumn);
                    }
                }
            }
        }

        /// <summary>
        /// Get the edit controls of this tool from its manager.
        /// </summary>
        public List<Control> GetEditControls()
        {
            // Null when no manager supports this tool.
            List<Control> controls = null;
            IEasyBuilderToolMgr manager = Manager;
            if (manager != null)
            {
                controls = manager.GetEditControls(this);
            }
            return controls;
        }

        /// <summary>
        /// Get/Set whether the model region is shown.
        /// </summary>
        public Boolean ModelRegionEnabled
        {
            get
            {
                // The ShowModelRegion check box takes priority; without it, the model region
                // cell's own enabled state is used.
                Boolean enabled = false;
                if (ShowModelRegionLocation.IsValid)
                {
                    SolmetorCellCheckBox cell = mEasyBuilderSystem.InSight.Results.Cells[ShowModelRegionLocation] as SolmetorCellCheckBox;
                    if (cell != null)
                    {
                        enabled = cell.Checked;
                    }
                }
                else if (ModelRegionLocation.IsValid)
                {
                    SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[ModelRegionLocation];
                    if (cell != null)
                    {
                        enabled = cell.Enabled;
                    }
                }
                return enabled;
            }
            set
            {
                // Argument, network and protection failures are swallowed, so a failed change
                // leaves the display as it was.
                try
                {
                    if (ShowModelRegionLocation.IsValid)
                    {
                        mEasyBuilderSystem.InSight.GetInternalIsp().SetCheckBox(ShowModelRegionLocation, value, false);
                    }
                    else if (ModelRegionLocation.IsValid)
                    {
                        mEasyBuilderSystem.InSight.SetCellState(ModelRegionLocation, value);
                    }
                }
                catch (ArgumentException) { }
                catch (SolmetorNetworkException) { }
                catch (SolmetorCellProtectionException) { }
            }
        }

        /// <summary>
        /// Train the model.
        /// </summary>
        public void Train()
        {
            // The model region display is switched off even when the tool has no train button.
            if (TrainModelLocation.IsValid)
            {
                mEasyBuilderSystem.InSight.GetInternalIsp().ClickButton(TrainModelLocation, false);
            }
            ModelRegionEnabled = false;
        }

        /// <summary>
        /// Get if the train model button is enabled.
        /// </summary>
        public Boolean TrainEnabled
        {
            get
            {
                // False when there is no train button or no results, or when the button cell is
                // missing or disabled.
                if (!TrainModelLocation.IsValid)
                {
                    return false;
                }
                if (mEasyBuilderSystem.InSight == null || mEasyBuilderSystem.InSight.Results == null)
                {
                    return false;
                }
                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[TrainModelLocation];
                return cell != null && cell.Enabled;
            }
        }

        /// <summary>
        /// Delete the model.
        /// </summary>
        public void DeleteModel()
        {
            if (DeleteModelLocation.IsValid)
            {
                mEasyBuilderSystem.InSight.ClickButton(DeleteModelLocation);
            }
        }

        /// <summary>
        /// Get the number of pixels cell location
        /// </summary>
        public SolmetorCellLocation NumPixelsLocation
        {
            get { return mNumPixelsLocation; }
            set { mNumPixelsLocation = value; }
        }

        /// <summary>
        /// Get the number of pixels determined by the tool
        /// </summary>
        public float NumPixels
        {
            get
            {
                // -1 means no float cell was found; SetRangeLimitsForLiteUI relies on that value.
                float pixels = -1;
                SolmetorCellFloat pixelTree = mEasyBuilderSystem.InSight.GetCell<SolmetorCellFloat>(NumPixelsLocation);
                if (pixelTree != null)
                {
                    pixels = pixelTree.Value;
                }
                return pixels;
            }
        }
        #endregion RegionType

        /// <summary>
        /// Get/Set sorting index.
        /// </summary>
        public Int32 SortIndex
        {
            get { return mSortIndex; }
            set { mSortIndex = value; }
        }

        /// <summary>
        /// Get/Set parent
        /// </summary>
        public EasyBuilderToolGroup Parent 
        {
            get
            {
                // Found once and cached. The parent is taken from the EnabledStatus expression
                // when it is a plain reference into another tool's range, and only a tool group is
                // kept. A non-group owner ends the search with mParent still null, so the search
                // runs again on the next read.
                if (mParent == null && mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null)
                {
                    SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[this.EnabledStatusLocation];
                    if (cell != null)
                    {
                        SolmetorCellLocation cellLocation = SolmetorCellLocation.TryParse(cell.GetExpression());
                        if (cellLocation.IsValid)
                        {
                            foreach (EasyBuilderTool t in mEasyBuilderSystem.Tools)
                            {
                                // The casts to object force a reference comparison.
                                if ((object)t != (object)this)
                                {
                                    if (t.CellRange.Contains(cellLocation))
                                    {
                                        mParent = t as EasyBuilderToolGroup;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                return mParent;
            }
            set
            {
                // Clearing the parent makes the tool rebuild its own enable expressions and prune
                // them; setting one binds the tool to the parent's enabled status.
                mParent = value;
                if (mParent == null)
                {
                    this.UpdateEnableExpressions(true);
                    this.UpdateEnableExpressionForIS2000();
                }
                else
                {
                    this.BindEnableToParent();
                }
            }
        }

        /// <summary>
        /// Binds the enable and enable status to the parent group.
        /// </summary>
        private void BindEnableToParent()
        {
            // The child's Enable is fixed at "1", and its status becomes a reference to the
            // parent's status. Each write happens only when the text differs, compared
            // case-insensitively.
            using (SolmetorTrace.EasyBuilder.Tool.TraceFunction("EasyBuilderTool.BindEnableToParent"))
            {
                if (this.EnableLocation.IsValid)
                {
                    var enable = mEasyBuilderSystem.GetCellExpression(this.EnableLocation);
                    if (!String.Equals(enable, "1", StringComparison.OrdinalIgnoreCase))
                    {
                        // Binding the child:Enable to on because the Parent:Enable determines if the enable is active or not.
                        mEasyBuilderSystem.InSight.SetExpression(EnableLocation, "1", false);
                    }
                }

                if (this.mParent.EnabledStatusLocation.IsValid)
                {
                    if (this.EnabledStatusLocation.IsValid)
                    {
                        var childExpr = mEasyBuilderSystem.GetCellExpression(this.EnabledStatusLocation);
                        var parentLocation = this.mParent.EnabledStatusLocation.ToString(true, true);
                        if (!String.Equals(childExpr, parentLocation, StringComparison.OrdinalIgnoreCase))
                        {
                            mEasyBuilderSystem.InSight.SetExpression(EnabledStatusLocation, parentLocation, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the tools that have this tool's edit shapes as a source (i.e. Fixture)
        /// </summary>
        /// <returns></returns>
        public List<EasyBuilderTool> GetSourceTools()
        {
            // Collects every other tool this tool draws from, in this order of checks: parent or
            // child group, overlapping fixture source, image source, mask image source, geometric
            // inputs, and cell references parsed from edit expressions and result references. The
            // checks are exclusive and the loops break, so each tool is added at most once.
            using (SolmetorTrace.EasyBuilder.Tool.TraceFunction("EasyBuilderTools.GetSourceTools"))
            {
                List<EasyBuilderTool> sources = new List<EasyBuilderTool>();

                foreach (EasyBuilderTool tool in mEasyBuilderSystem.Tools)
                {
                    Boolean added = false;
                    if (tool != this)
                    {
                        if (this.Parent == tool || this == tool.Parent)
                        {
                            sources.Add(tool);
                        }
                        else
                        {
                            // Check fixture
                            if (!SolmetorCellRange.Intersect(tool.CellRange, FixtureSourceCellRange).IsEmpty)
                            {
                                sources.Add(tool);
                            }
                            else if (tool.CellRange.Contains(ImageSourceLocation))
                            {
                                // Check Image Source
                                sources.Add(tool);
                            }
                            else if (tool.CellRange.Contains(MaskImageSourceLocation))
                            {
                                // Check Mask Image Source
                                sources.Add(tool);
                            }
                            else
                            {
                                // Check Geometric Inputs
                                EasyEditRange[] toolInputs = GetInputs();

                                foreach (EasyEditRange iInput in toolInputs)
                                {
                                    // Each input's current source range is read from the sensor
                                    // and tested for overlap with the candidate tool.
                                    SolmetorCellRange range = iInput.GetInput(mEasyBuilderSystem.InSight);
                                    if (!SolmetorCellRange.Intersect(tool.CellRange, range).IsEmpty)
                                    {
                                        sources.Add(tool);
                                        added = true;
                                        break;
                                    }
                                }

                                if (!added)
                                {
                                    // Check EDIT * expressions
                                    List<SolmetorCellLocation> editExpressionCellLocations = GetEditExpressionCells();
                                    foreach (SolmetorCellLocation loc in editExpressionCellLocations)
                                    {
                                        // need to run the expression though parser
                                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[loc];
                                        if (cell != null)
                                        {
                                            String editExpression = cell.GetExpression();
                                            // The expression is parsed so that references buried
                                            // inside function calls are found too, not only plain
                                            // references.
                                            SolmetorParse parse = SolmetorParse.Parse(mEasyBuilderSystem.InSight.GetInternalIsp().FunctionTable, mEasyBuilderSystem.InSight.Sensor.ProcessorConstants, editExpression, editExpression.Length);

                                            for (Int32 i = 0; i < parse.CellReferences.Length; ++i)
                                            {
                                                SolmetorCellRange iRef = parse.CellReferences[i].Range;
                                                if (!SolmetorCellRange.Intersect(tool.CellRange, iRef).IsEmpty)
                                                {
                                                    sources.Add(tool);
                                                    added = true;
                                                    break;
                                                }
                                            }
                                            if (added)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return sources;
            }


        }

        /// <summary>
        /// Get the tools that have this tool's outputs referred to
        /// </summary>
        /// <returns></returns>
        public List<EasyBuilderTool> GetDependentTools()
        {
            return this.GetDependentTools(true);
        }

        /// <summary>
        /// Get the tools that have this tool's outputs referred to
        /// </summary>
        /// <returns></returns>
        public List<EasyBuilderTool> GetDependentTools(Boolean recursive)
        {
            List<EasyBuilderTool> dependents = new List<EasyBuilderTool>();
            // The dependent cells are mapped to their owning tools, keeping only the first
            // occurrence of each tool.
            List<SolmetorCellLocation> dependentLocations = GetDependentCells(recursive);
            foreach (SolmetorCellLocation loc in dependentLocations)
            {
                EasyBuilderTool tool = mEasyBuilderSystem.FindTool(loc);

                if (tool != null && !dependents.Contains(tool))
                {
                    dependents.Add(tool);
                }
            }
            return dependents;
        }

        /// <summary>
        /// Get the tools whose outputs this tool refers to
        /// </summary>
        /// <returns></returns>
        public List<EasyBuilderTool> GetPrecedentTools()
        {
            List<EasyBuilderTool> precedents = new List<EasyBuilderTool>();
            // The precedent cells are mapped to their owning tools, keeping only the first
            // occurrence of each tool.
            List<SolmetorCellLocation> precedentLocations = GetPrecedentCells();
            foreach (SolmetorCellLocation loc in precedentLocations)
            {
                EasyBuilderTool tool = mEasyBuilderSystem.FindTool(loc);

                if (tool != null && !precedents.Contains(tool))
                {
                    precedents.Add(tool);
                }
            }
            return precedents;
        }

        /// <summary>
        /// Get/Set Model Region location.
        /// </summary>

        public SolmetorCellLocation ModelRegionLocation
        {
            get { return mModelRegionLocation; }
            set { mModelRegionLocation = value; }
        }

        public SolmetorCellLocation ModelImageLocation
        {
            get
            {
                // The first cached location, or Invalid when there is none.
                return this.ModelImageLocations.DefaultIfEmpty(SolmetorCellLocation.Invalid).FirstOrDefault();
            }
        }

        public IEnumerable<SolmetorCellLocation> ModelImageLocations
        {
            get { return this.mModelImageLocations.Value; }
        }

        /// <summary>
        /// A TrainedFeatures cell, when present, is the only result. Otherwise the tool needs both
        /// a model region and a train button, and every cell in the range whose expression starts
        /// with latchimage, matched case-insensitively, is returned in range order.
        /// </summary>
        private IEnumerable<SolmetorCellLocation> FindModelImageLocations()
        {
            if (this.mEasyBuilderSystem == null || this.mEasyBuilderSystem.InSight == null)
            {
                yield break;
            }

            if (this.TrainedFeaturesLocation.IsValid)
            {
                yield return this.TrainedFeaturesLocation;
            }
            else if (this.ModelRegionLocation.IsValid)
            {
                if(this.TrainModelLocation.IsValid)
                {
                    var cells = mEasyBuilderSystem.InSight.Results.Cells;

                    foreach(var loc in this.CellRange)
                    {
                        var cell = cells[loc];
                        if(cell != null)
                        {
                            var expr = cell.GetExpression();
                            if(!String.IsNullOrEmpty(expr) && expr.StartsWith("latchimage", StringComparison.OrdinalIgnoreCase))
                            {
                                yield return loc;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Get/Set Train Model location.
        /// </summary>
        public SolmetorCellLocation TrainModelLocation
        {
            get { return mTrainModelLocation; }
            set { mTrainModelLocation = value; }
        }

        /// <summary>
        /// Get/Set Retrain Model location.
        /// </summary>
        public SolmetorCellLocation RetrainModelLocation
        {
            get { return mRetrainModelLocation; }
            set { mRetrainModelLocation = value; }
        }

        /// <summary>
        /// Get/Set Delete Model location.
        /// </summary>
        public SolmetorCellLocation DeleteModelLocation
        {
            get { return mDeleteModelLocation; }
            set { mDeleteModelLocation = value; }
        }

        /// <summary>
        /// Get/Set Show Model Region location.
        /// </summary>
        public SolmetorCellLocation ShowModelRegionLocation
        {
            get { return mShowModelRegionLocation; }
            set { mShowModelRegionLocation = value; }
        }

        /// <summary>
        /// Get/Set Show Model Image location.
        /// </summary>
        public SolmetorCellLocation ShowModelImageLocation
        {
            get { return mShowModelImageLocation; }
            set { mShowModelImageLocation = value; }
        }

        /// <summary>
        /// Show/Hide the Model image
        /// </summary>
        public void ShowModelImage(Boolean show)
        {
            if (mShowModelImageLocation.IsValid)
            {
                // Ignored when the tool has no show-model-image cell.
                mEasyBuilderSystem.SetCheckbox(mShowModelImageLocation, show);
            }
        }

        #region Font Selection

        /// <summary>
        /// Get/Set Font location.
        /// </summary>
        public SolmetorCellLocation FontLocation
        {
            get { return mFontLocation; }
            set { mFontLocation = value; }
        }

        /// <summary>
        /// Get/Set Font select location.
        /// </summary>
        public SolmetorCellLocation FontSelectLocation
        {
            get { return mFontSelectLocation; }
            set { mFontSelectLocation = value; }
        }

        /// <summary>
        /// Get the selected font index.
        /// </summary>
        public Int32 FontIndex
        {
            get 
            {
                // -1 when there is no font selection list box.
                Int32 index = -1;
                if (FontSelectLocation.IsValid)
                {
                    SolmetorCellListBox cell = mEasyBuilderSystem.InSight.Results.Cells[FontSelectLocation] as SolmetorCellListBox;
                    if (cell != null)
                    {
                        index = cell.Value;
                    }
                }
                return index; 
            }
        }

        /// <summary>
        /// Get/Set Font reference location.
        /// </summary>
        public SolmetorCellLocation FontReferenceLocation
        {
            get { return mFontReferenceLocation; }
            set { mFontReferenceLocation = value; }
        }

        /// <summary>
        /// Get/Set OCRMax location.
        /// </summary>
        public SolmetorCellLocation OcrMaxLocation
        {
            get { return mOcrMaxLocation; }
            set { mOcrMaxLocation = value; }
        }

        /// <summary>
        /// Get/Set OCRMax auto tune location.
        /// </summary>
        public SolmetorCellLocation OcrMaxAutoTuneLocation
        {
            get { return mOcrMaxAutoTuneLocation; }
            set { mOcrMaxAutoTuneLocation = value; }
        }

        #endregion Font Selection

        #region Color Extraction

        /// <summary>
        /// Get/Set Extract Color listbox location for PATColorExtract, ColorIdentify
        /// </summary>
        public SolmetorCellLocation ExtractColorSelectLocation
        {
            get { return mExtractColorSelectLocation; }
            set { mExtractColorSelectLocation = value; }
        }

        /// <summary>
        /// Get/Set Extract Color reference cell location for PATColorExtract, ColorIdentify
        /// </summary>
        public SolmetorCellLocation ExtractColorReferenceLocation
        {
            get { return mExtractColorReferenceLocation; }
            set { mExtractColorReferenceLocation = value; }
        }

        /// <summary>
        /// Get/Set Extract Color location for PATColorExtract, ColorIdentify
        /// </summary>
        public SolmetorCellLocation ExtractColorLocation
        {
            get { return mExtractColorLocation; }
            set { mExtractColorLocation = value; }
        }
        /// <summary>
        /// return Extract Color index for PATColorExtract, ColorIdentify
        /// </summary>
        public Int32 ExtractColorIndex
        {
            get
            {
                // -1 when there is no extract colour list box.
                Int32 index = -1;
                if (ExtractColorSelectLocation.IsValid)
                {
                    SolmetorCellListBox cell = mEasyBuilderSystem.InSight.Results.Cells[ExtractColorSelectLocation] as SolmetorCellListBox;
                    if (cell != null)
                    {
                        index = cell.Value;
                    }
                }
                return index;
            }
        }


        #endregion Color Extraction

        #region Color Match
        /// <summary>
        /// Get/Set Match Color listbox location for PATColorMatch
        /// </summary>
        public SolmetorCellLocation MatchColorSelectLocation
        {
            get { return mMatchColorSelectLocation; }
            set { mMatchColorSelectLocation = value; }
        }

        /// <summary>
        /// Get/Set Match Color reference cell location for PATColorMatch
        /// </summary>
        public SolmetorCellLocation MatchColorReferenceLocation
        {
            get { return mMatchColorReferenceLocation; }
            set { mMatchColorReferenceLocation = value; }
        }

        /// <summary>
        /// return Match Color index for PATColorMatch
        /// </summary>
        public Int32 MatchColorIndex
        {
            get
            {
                // -1 when there is no match colour list box.
                Int32 index = -1;
                if (MatchColorSelectLocation.IsValid)
                {
                    SolmetorCellListBox cell = mEasyBuilderSystem.InSight.Results.Cells[MatchColorSelectLocation] as SolmetorCellListBox;
                    if (cell != null)
                    {
                        index = cell.Value;
                    }
                }
                return index;
            }
        }
        #endregion Color Match

        #region CellFormatProperties

        private void AddCellFormat(ArrayList tags, SolmetorCellLocation loc)
        {
            // Dictionary.Add throws ArgumentException if the location already has an entry.
            this.mCellFormatCells.Add(loc, tags);
        }

        /// <summary>
        /// Splits the text after the colon at commas and semicolons and keeps only the names listed
        /// in CellFormatProperties. For example, "CellFormat:FNM,FSZ;LW" yields FNM, then FSZ, then
        /// LW from the remainder; unknown names are dropped.
        /// </summary>
        private ArrayList ParseCellFormatTag(String tag)
        {
            ArrayList tagMap = new ArrayList();

            // check if valid
            if (!tag.StartsWith(CellFormatTag))
            {
                return tagMap;
            }

            const Char COMMA = ',';
            const Char SEMICOLON = ';';

            Int32 prevPos = 0;
            Int32 pos = 0;
            // The colon found first is the one ending the CellFormat: prefix, which the check
            // above guarantees.
            String structString = tag.Substring(tag.IndexOf(':') + 1);

            while (structString.Contains(COMMA.ToString()) || structString.Contains(SEMICOLON.ToString()))
            {
                Int32 commaLoc = -1;
                Int32 semiColonLoc = -1;

                if (structString.Contains(COMMA.ToString()))
                {
                    commaLoc = structString.IndexOf(COMMA);
                }

                if (structString.Contains(SEMICOLON.ToString()))
                {
                    semiColonLoc = structString.IndexOf(SEMICOLON);
                }

                if (commaLoc == -1 && semiColonLoc == -1)
                {
                    break;
                }

                // Picks whichever separator comes first in the remaining text.
                if (commaLoc == -1)
                {
                    pos = semiColonLoc;
                }
                else if (semiColonLoc == -1)
                {
                    pos = commaLoc;
                }
                else if (commaLoc < semiColonLoc)
                {
                    pos = commaLoc;
                }
                else if (semiColonLoc < commaLoc)
                {
                    pos = semiColonLoc;
                }

                // prevPos stays 0 because the text is cut after each token, so every token starts
                // at the beginning of what remains.
                String temp = structString.Substring(prevPos, pos - prevPos);
                temp = temp.Trim();
                structString = structString.Substring(pos + 1);

                // ensure its actually valid
                if (!string.IsNullOrEmpty(temp) && this.CellFormatProperties.Contains(temp))
                {
                    tagMap.Add(temp);
                }
            }

            // The text left after the last separator is the final token.
            structString = structString.Trim();

            if (!string.IsNullOrEmpty(structString) && this.CellFormatProperties.Contains(structString))
            {
                tagMap.Add(structString);
            }

            return tagMap;
        }

        /// <summary>
        /// Get all the Edit Cells that have cell format information.
        /// </summary>
        public Dictionary<SolmetorCellLocation, ArrayList> CellFormatCells
        {
            get { return mCellFormatCells; }
        }

        #endregion CellFormatProperties

        /// <summary>
        /// Gets a boolean checkbox value from a given cell location.
        /// </summary>
        /// <param name="location">Cell location containing boolean checkbox.</param>
        /// <returns>Value of boolean styled checkbox.</returns>
        private Boolean GetCheckboxValue(SolmetorCellLocation location)
        {
            // False when there is no system.
            return mEasyBuilderSystem != null && mEasyBuilderSystem.GetCheckbox(location);
        }

        /// <summary>
        /// Sets the Boolean value of a boolean checkbox
        /// </summary>
        /// <param name="location">The location of the check box cell.</param>
        /// <param name="value">True to check, false to clear the check box.</param>
        /// <param name="updateResults">should the results be updated after change</param>
        private void SetCheckboxValue(SolmetorCellLocation location, Boolean value, Boolean updateResults = true)
        {
            // Does nothing without a connection, while the node is locked, or for an invalid
            // location. Network, argument, protection and lock failures are swallowed, and results
            // are refreshed after a successful write unless the caller opts out.
            if (mEasyBuilderSystem == null || mEasyBuilderSystem.InSight == null)
            {
                return;
            }
            if (mEasyBuilderSystem.InSight.GetInternalIsp().IsNodeLocked)
            {
                return;
            }
            if (!location.IsValid)
            {
                return;
            }
            try
            {
                mEasyBuilderSystem.SetCheckbox(location, value);
                if (updateResults)
                {
                    mEasyBuilderSystem.UpdateResults();
                }
            }
            catch (SolmetorNetworkException) { }
            catch (ArgumentException) { }
            catch (SolmetorCellProtectionException) { }
            catch (SolmetorInSightLockedException) { }
        }
    }
}
