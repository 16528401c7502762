namespace Cognex.InSight.Controls.Display.EZBuilder
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using Cognex.Explorer;
    using Cognex.InSight;
    using Cognex.InSight.Analysis;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls.Display.EZBuilder.Internal;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Sensor;

    /// <summary>
    /// The EasyBuilder model of one sensor's job: the sensor (<see cref="InSight"/>) and the display that
    /// shows it, the add-in managers that make tools, protocols, devices and calibrations, the tools of the
    /// job, and the cell, tag and name helpers the EasyBuilder screens read and write the spreadsheet
    /// through. It passes the sensor's state, live-acquisition and results changes on to the screens.
    /// </summary>
    public partial class EasyBuilderSystem : IDisposable
    {
        private SolmetorInSight mInSight;
        private SolmetorInSightDisplay mDisplay;
        private readonly SolmetorJobAnalyzer mAnalyzer = new SolmetorJobAnalyzer();
        private readonly List<EasyBuilderTool> mTools = new List<EasyBuilderTool>();
        private List<Type> mAddInTypes;
        private List<IEasyBuilderToolMgr> mToolManagers;
        private List<EasyBuilderProtocolMgr> mProtocolMgrs;
        private List<EasyBuilderDevice> mDevices;
        private List<EasyBuilderCalibrationMgr> mCalibrationMgrs;
        private List<EasyBuilderToolCategory> mToolCategories;
        private SolmetorEasyTagMap mEasyTagMap;
        private SolmetorResultSet mEasyTagMapResults;

        /// <summary>
        /// A further folder where the add-in finder looks for add-in lists (Cognex.ezaddin).
        /// </summary>
        public static string AdditionalAddInLocation { get; set; }

        /// <summary>
        /// Set when EasyBuilder runs inside the robot studio host: add-ins are then looked for in
        /// <see cref="AdditionalAddInLocation"/> as well, and not in the application's AddIns folder.
        /// </summary>
        public static bool DravevioRobotStudioMode { get; set; }

        #region Events

        /// <summary>Raised when another sensor (or none) is set.</summary>
        public event EventHandler InSightChanged;

        /// <summary>Raised when the sensor's state (offline, online, disconnected...) changes.</summary>
        public event EventHandler InSightStateChanged;

        /// <summary>Raised when the sensor's live acquisition turns on or off.</summary>
        public event EventHandler InSightLiveAcquisitionChanged;

        /// <summary>Raised when the sensor has new results.</summary>
        public event EventHandler ResultsChanged;

        /// <summary>Raised when tools are added, removed, renamed or changed.</summary>
        public event ToolsChangedEventHandler ToolsChanged;

        /// <summary>Raised before a snippet (a tool among them) is deleted, so its users can let go of it.</summary>
        public event PreToolDeleteEventHandler PreSnippetDelete;

        /// <summary>Raised before a property of a tool is deleted.</summary>
        public event PreToolPropertyDeleteEventHandler PreToolPropertyDelete;

        /// <summary>Raised when a tool's name has changed.</summary>
        public event EventHandler<ToolNameChangedEventArgs> ToolNameChanged;

        /// <summary>Raised when the rows the job uses have been counted again.</summary>
        public event EventHandler OnUsedRowsUpdated;

        /// <summary>Raised when another job (or another sensor's job) is loaded.</summary>
        public event EventHandler EasyBuilderJobChanged;

        /// <summary>Raised before another job is loaded.</summary>
        public event EventHandler BeforeJobChange;

        /// <summary>Raised when the display turns read-only or editable.</summary>
        public event EventHandler DisplayReadOnlyChanged;

        /// <summary>Raised when the EasyView items are to be saved with the job.</summary>
        public event EventHandler EasyViewSaveRequest;

        /// <summary>Raised when the EasyView items have changed.</summary>
        public event EventHandler EasyViewItemsUpdated;

        #endregion

        #region Sensor, display and device

        /// <summary>
        /// The sensor of the job. Setting it moves the state, live-acquisition and results handlers
        /// to the new sensor, points the job analyzer at it and raises <see cref="InSightChanged"/>.
        /// </summary>
        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                if (ReferenceEquals(mInSight, value))
                {
                    return;
                }
                if (mInSight != null)
                {
                    mInSight.StateChanged -= HandleInSightStateChanged;
                    mInSight.LiveAcquisitionChanged -= HandleInSightLiveAcquisitionChanged;
                    mInSight.ResultsChanged -= HandleInSightResultsChanged;
                    mInSight.LoadCompleted -= HandleInSightLoadCompleted;
                }
                mInSight = value;
                mAnalyzer.InSight = value;
                if (mInSight != null)
                {
                    mInSight.StateChanged += HandleInSightStateChanged;
                    mInSight.LiveAcquisitionChanged += HandleInSightLiveAcquisitionChanged;
                    mInSight.ResultsChanged += HandleInSightResultsChanged;
                    mInSight.LoadCompleted += HandleInSightLoadCompleted;
                }
                InSightChanged?.Invoke(this, EventArgs.Empty);
                if (!IsDisposed)
                {
                    LoadJob();
                }
            }
        }

        /// <summary>The display that shows the job's spreadsheet, image and graphics.</summary>
        public SolmetorInSightDisplay Display
        {
            get { return mDisplay; }
            set { mDisplay = value; }
        }

        /// <summary>The device (sensor) of the explorer the job belongs to.</summary>
        public ISolmetorDevice Device { get; set; }

        /// <summary>The dependency analysis of the sensor's job.</summary>
        public SolmetorJobAnalyzer Analyzer
        {
            get { return mAnalyzer; }
        }

        /// <summary>The sensor's state; NotConnected without a sensor.</summary>
        public SolmetorInSightState InSightState
        {
            get { return mInSight != null ? mInSight.State : SolmetorInSightState.NotConnected; }
        }

        /// <summary>Whether the sensor acquires live; false without a sensor.</summary>
        public bool InSightLiveAcquisition
        {
            get { return mInSight != null && mInSight.State != SolmetorInSightState.NotConnected && mInSight.LiveAcquisition; }
        }

        /// <summary>Whether symbolic tags are written with their English names, whatever the language.</summary>
        public bool EnglishOnlyTags { get; set; }

        public bool IsDisposed { get; private set; }

        private void HandleInSightStateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            InSightStateChanged?.Invoke(this, EventArgs.Empty);
        }

        private void HandleInSightLiveAcquisitionChanged(object sender, EventArgs e)
        {
            InSightLiveAcquisitionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void HandleInSightLoadCompleted(object sender, SolmetorLoadCompletedEventArgs e)
        {
            LoadJob();
        }

        /// <summary>Reads the snippets of the job the sensor holds now and tells the screens of the other job.</summary>
        private void LoadJob()
        {
            BeforeJobChange?.Invoke(this, EventArgs.Empty);
            Parse(true);
            EasyBuilderJobChanged?.Invoke(this, EventArgs.Empty);
        }

        private void HandleInSightResultsChanged(object sender, EventArgs e)
        {
            ResultsChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Add-in managers

        /// <summary>
        /// The add-in types: those the add-in finder loads from the add-in lists, and those built into
        /// this library (one library holds what the add-in assemblies held).
        /// </summary>
        private List<Type> AddInTypes
        {
            get
            {
                if (mAddInTypes == null)
                {
                    var finder = new EasyBuilderAddInFinder { AdditionalAddInLocation = AdditionalAddInLocation };
                    var types = new List<Type>(finder.FindAddIns());
                    Type[] own;
                    try
                    {
                        own = typeof(EasyBuilderSystem).Assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        own = e.Types.Where(t => t != null).ToArray();
                    }
                    foreach (Type type in own)
                    {
                        if (!type.IsAbstract && !type.ContainsGenericParameters && !types.Contains(type) &&
                            (typeof(IEasyBuilderToolMgr).IsAssignableFrom(type) ||
                             typeof(EasyBuilderProtocolMgr).IsAssignableFrom(type) ||
                             typeof(EasyBuilderDevice).IsAssignableFrom(type) ||
                             typeof(EasyBuilderCalibrationMgr).IsAssignableFrom(type) ||
                             typeof(IEasyBuilderSystemSnippetMgr).IsAssignableFrom(type) ||
                             typeof(EasyBuilderToolCategory).IsAssignableFrom(type)))
                        {
                            types.Add(type);
                        }
                    }
                    mAddInTypes = types;
                }
                return mAddInTypes;
            }
        }

        /// <summary>One instance of each add-in type that derives from T and has a parameterless constructor.</summary>
        private List<T> CreateAddIns<T>() where T : class
        {
            var list = new List<T>();
            foreach (Type type in AddInTypes.Where(t => typeof(T).IsAssignableFrom(t)))
            {
                if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                {
                    continue;
                }
                list.Add((T)Activator.CreateInstance(type, true));
            }
            return list;
        }

        /// <summary>The tool managers, each bound to this system, in their sort order.</summary>
        public IEnumerable<IEasyBuilderToolMgr> ToolManagers
        {
            get
            {
                if (mToolManagers == null)
                {
                    mToolManagers = CreateAddIns<IEasyBuilderToolMgr>();
                    foreach (IEasyBuilderToolMgr mgr in mToolManagers)
                    {
                        mgr.EZSystem = this;
                    }
                    mToolManagers.Sort((a, b) => a.SortId.CompareTo(b.SortId));
                }
                return mToolManagers;
            }
        }

        /// <summary>Every protocol manager, whether the sensor supports it or not.</summary>
        public IEnumerable<EasyBuilderProtocolMgr> UnfilteredProtocolMgrs
        {
            get
            {
                if (mProtocolMgrs == null)
                {
                    mProtocolMgrs = CreateAddIns<EasyBuilderProtocolMgr>();
                    foreach (EasyBuilderProtocolMgr mgr in mProtocolMgrs)
                    {
                        mgr.EZSystem = this;
                    }
                }
                return mProtocolMgrs;
            }
        }

        /// <summary>The protocol managers the sensor supports.</summary>
        public IEnumerable<EasyBuilderProtocolMgr> ProtocolMgrs
        {
            get { return UnfilteredProtocolMgrs.Where(m => m.IsSupported); }
        }

        /// <summary>The communication devices (PLCs, robots...) the protocols talk to.</summary>
        public IEnumerable<EasyBuilderDevice> Devices
        {
            get
            {
                if (mDevices == null)
                {
                    mDevices = CreateAddIns<EasyBuilderDevice>();
                }
                return mDevices;
            }
        }

        /// <summary>The calibration managers, each bound to this system.</summary>
        public IEnumerable<EasyBuilderCalibrationMgr> CalibrationMgrs
        {
            get
            {
                if (mCalibrationMgrs == null)
                {
                    mCalibrationMgrs = CreateAddIns<EasyBuilderCalibrationMgr>();
                    foreach (EasyBuilderCalibrationMgr mgr in mCalibrationMgrs)
                    {
                        mgr.EZSystem = this;
                    }
                }
                return mCalibrationMgrs;
            }
        }

        /// <summary>The categories the tool palette groups the tools in.</summary>
        public IEnumerable<EasyBuilderToolCategory> ToolCategories
        {
            get
            {
                if (mToolCategories == null)
                {
                    mToolCategories = CreateAddIns<EasyBuilderToolCategory>();
                }
                return mToolCategories;
            }
        }

        #endregion

        #region Tools

        /// <summary>The tools of the job, in the order of the job.</summary>
        public IList<EasyBuilderTool> Tools
        {
            get { return mTools; }
        }

        /// <summary>The tool whose cells hold the location, or null.</summary>
        public EasyBuilderTool FindTool(SolmetorCellLocation location)
        {
            return mTools.FirstOrDefault(t => t.Contains(location));
        }

        /// <summary>The tool of that name, or null.</summary>
        public EasyBuilderTool FindTool(string name)
        {
            return mTools.FirstOrDefault(t => t.Name == name);
        }

        /// <summary>
        /// Removes a tool from the job: <see cref="PreSnippetDelete"/> lets the tool's users let go of it first,
        /// then its cells are cleared, the tool is disposed and <see cref="ToolsChanged"/> is raised.
        /// </summary>
        public void RemoveTool(EasyBuilderTool tool)
        {
            RemoveSnippet(tool, ToolsChangedCauses.Remove);
        }

        /// <summary>Removes a named snippet (write file, FTP, image...) from the job, as <see cref="RemoveTool"/> does.</summary>
        public void RemoveNamedSnippet(EasyBuilderNamedSnippet snippet)
        {
            RemoveSnippet(snippet, ToolsChangedCauses.NamedSnippetDeleted);
        }

        /// <summary>Removes a communication protocol from the job, as <see cref="RemoveTool"/> does.</summary>
        public void RemoveProtocol(EasyBuilderProtocol protocol)
        {
            RemoveSnippet(protocol, ToolsChangedCauses.ProtocolRemoved);
        }

        private void RemoveSnippet(EasyBuilderSnippet snippet, ToolsChangedCauses cause)
        {
            if (snippet == null || !mSnippets.Contains(snippet))
            {
                return;
            }
            PreSnippetDelete?.Invoke(this, new PreSnippetDeleteEventArgs(snippet));
            mInSight.GetInternalIsp().UndoHandler.SendClear(snippet.CellRange);
            mSnippets.Remove(snippet);
            mSnippetGuids.Remove(snippet);
            mTools.Remove(snippet as EasyBuilderTool);
            snippet.Dispose();
            UpdateResults();
            FireToolsChanged(cause);
        }

        /// <summary>
        /// After a snippet's name cell was written: where the name changed, the snippet's symbolic tags
        /// are written again under the new name and <see cref="ToolNameChanged"/> is raised.
        /// </summary>
        public void ApplyToolNameChange(string oldName, string newName, Action<bool> updateSymbolicTags)
        {
            bool changed = !string.Equals(oldName, newName);
            updateSymbolicTags?.Invoke(changed);
            if (changed)
            {
                ToolNameChanged?.Invoke(this, new ToolNameChangedEventArgs(oldName, newName));
            }
        }

        /// <summary>Raises <see cref="ToolsChanged"/> for a change of the given cause.</summary>
        public void FireToolsChanged(ToolsChangedCauses cause)
        {
            ToolsChanged?.Invoke(this, new ToolsChangedEventArgs(true, cause));
        }

        #endregion

        #region Cells

        /// <summary>The cell at the location in the sensor's current results, or null.</summary>
        public SolmetorCell GetCell(SolmetorCellLocation location)
        {
            SolmetorResultSet results = mInSight != null ? mInSight.Results : null;
            return results != null ? results.Cells[location] : null;
        }

        /// <summary>The cell's expression; empty when there is no cell.</summary>
        public string GetCellExpression(SolmetorCellLocation location)
        {
            SolmetorCell cell = GetCell(location);
            return cell != null && cell.Expression != null ? cell.Expression : string.Empty;
        }

        /// <summary>The cell's text; empty when there is no cell.</summary>
        public string GetCellString(SolmetorCellLocation location)
        {
            SolmetorCell cell = GetCell(location);
            return cell != null && cell.Text != null ? cell.Text : string.Empty;
        }

        /// <summary>The number a cell shows (float, integer or edit cell); NaN when the cell holds none.</summary>
        public float GetCellFloat(SolmetorCellLocation location)
        {
            SolmetorCell cell = GetCell(location);
            if (cell is SolmetorCellFloat)
            {
                return ((SolmetorCellFloat)cell).Value;
            }
            if (cell is SolmetorCellInt)
            {
                return ((SolmetorCellInt)cell).Value;
            }
            if (cell is SolmetorCellEditFloat)
            {
                return ((SolmetorCellEditFloat)cell).Value;
            }
            if (cell is SolmetorCellEditInt)
            {
                return ((SolmetorCellEditInt)cell).Value;
            }
            return float.NaN;
        }

        /// <summary>Whether the check box at the location is checked; false when the cell is no check box.</summary>
        public bool GetCheckbox(SolmetorCellLocation location)
        {
            var cell = GetCell(location) as SolmetorCellCheckBox;
            return cell != null && cell.Checked;
        }

        public void SetCheckbox(SolmetorCellLocation location, bool value)
        {
            mInSight.SetCheckBox(location, value);
        }

        /// <summary>The selected index of the list box at the location; -1 when the cell is no list box.</summary>
        public int GetCellListBox(SolmetorCellLocation location)
        {
            var cell = GetCell(location) as SolmetorCellListBox;
            return cell != null ? cell.Value : -1;
        }

        public void SetCellListBox(SolmetorCellLocation location, int index)
        {
            mInSight.SetListBoxIndex(location, index);
        }

        /// <summary>The value of the integer edit cell at the location, or the given default when it is none.</summary>
        public int GetCellEditInt(SolmetorCellLocation location, int defaultValue)
        {
            var cell = GetCell(location) as SolmetorCellEditInt;
            return cell != null ? cell.Value : defaultValue;
        }

        public void SetCellEditInt(SolmetorCellLocation location, int value, bool wait)
        {
            mInSight.SetInteger(location, value, wait);
        }

        /// <summary>The value of the float edit cell at the location; NaN when it is none.</summary>
        public float GetCellEditFloat(SolmetorCellLocation location)
        {
            var cell = GetCell(location) as SolmetorCellEditFloat;
            return cell != null ? cell.Value : float.NaN;
        }

        public void SetCellEditFloat(SolmetorCellLocation location, float value)
        {
            mInSight.SetFloat(location, value);
        }

        /// <summary>The text of the string edit cell at the location; empty when it is none.</summary>
        public string GetCellEditString(SolmetorCellLocation location)
        {
            var cell = GetCell(location) as SolmetorCellEditString;
            return cell != null && cell.Text != null ? cell.Text : string.Empty;
        }

        public void SetCellEditString(SolmetorCellLocation location, string value)
        {
            mInSight.SetString(location, value);
        }

        /// <summary>Writes a cell's expression; wait makes the call return once the sensor has taken it.</summary>
        public void SetExpression(SolmetorCellLocation location, string expression, bool wait)
        {
            mInSight.SetExpression(location, expression, wait);
        }

        /// <summary>Whether the cell is an edit cell of a shape (point, line, circle, annulus, region...).</summary>
        public static bool IsEditShapeCell(SolmetorCell cell)
        {
            return cell is SolmetorCellEditGraphic;
        }

        /// <summary>
        /// The share of the job's cells in use, in percent of the cells the sensor can hold: the cells
        /// of the current results that are not empty.
        /// </summary>
        public float CalculatePercentageOfJobInUse(int maxAllocatedCells)
        {
            SolmetorResultSet results = mInSight != null ? mInSight.Results : null;
            if (results == null || maxAllocatedCells <= 0)
            {
                return 0f;
            }
            int used = results.Cells.Cast<SolmetorCell>().Count(c => c != null && !(c is SolmetorCellEmpty));
            return 100f * used / maxAllocatedCells;
        }

        /// <summary>The bounds graphics may be edited in: the sensor's current image.</summary>
        public RectangleF GetEditBounds()
        {
            SolmetorResultSet results = mInSight != null ? mInSight.Results : null;
            SolmetorImage image = results != null ? results.Image : null;
            return image != null ? new RectangleF(0f, 0f, image.Width, image.Height) : RectangleF.Empty;
        }

        /// <summary>Whether the sensor's function table holds the function; false without a sensor.</summary>
        public bool FunctionExists(string functionName)
        {
            if (mInSight == null || mInSight.State == SolmetorInSightState.NotConnected)
            {
                return false;
            }
            SolmetorFunctionTable table = mInSight.GetInternalIsp().FunctionTable;
            return table != null && table.FindFunction(functionName) != null;
        }

        /// <summary>Whether the sensor has every one of the functions.</summary>
        public bool AllFunctionsExist(params string[] functionNames)
        {
            return functionNames.All(FunctionExists);
        }

        /// <summary>Whether the sensor has at least one of the functions.</summary>
        public bool AnyFunctionsExist(params string[] functionNames)
        {
            return functionNames.Any(FunctionExists);
        }

        #endregion

        #region Tags

        /// <summary>The symbolic tag of the cell at the location; empty when it has none.</summary>
        public string GetSymbolicTag(SolmetorCellLocation location)
        {
            SolmetorCell cell = GetCell(location);
            return cell != null && cell.SymbolicTag != null ? cell.SymbolicTag : string.Empty;
        }

        /// <summary>
        /// Names the cell with a symbolic tag: the English name when <see cref="EnglishOnlyTags"/> is set
        /// (or no local name is given), else the local name. The tag is sent only when it differs from the
        /// cell's tag, or when forceUpdate asks for it.
        /// </summary>
        public void SetSymbolicTag(SolmetorCellLocation location, string englishName, string localName, bool forceUpdate)
        {
            string name = EnglishOnlyTags || string.IsNullOrEmpty(localName) ? englishName : localName;
            if (forceUpdate || !string.Equals(GetSymbolicTag(location), name, StringComparison.Ordinal))
            {
                mInSight.SetSymbolicTag(location, name);
            }
        }

        /// <summary>Takes the symbolic tag off the cell when the cell carries that tag.</summary>
        public void ClearSymbolicTag(SolmetorCellLocation location, string tag)
        {
            if (string.Equals(GetSymbolicTag(location), tag, StringComparison.Ordinal))
            {
                mInSight.SetSymbolicTag(location, string.Empty);
            }
        }

        /// <summary>The EasyView tag of the cell at the location, or null.</summary>
        public SolmetorEasyTag GetEasyTag(SolmetorCellLocation location)
        {
            SolmetorResultSet results = mInSight != null ? mInSight.Results : null;
            return results != null ? SolmetorEasyViewHelper.GetCellEasyTag(results, location) : null;
        }

        /// <summary>The entries of the cell's EasyView tag; empty when it has none.</summary>
        public List<string> GetSplitEasyTags(SolmetorCellLocation location)
        {
            SolmetorEasyTag tag = GetEasyTag(location);
            return tag != null ? tag.GetList() : new List<string>();
        }

        /// <summary>The cell tag the display holds for the location (read only), or null.</summary>
        public SolmetorCellTag GetCellTag(SolmetorCellLocation location)
        {
            return mDisplay != null ? mDisplay.GetCellTag(location) : null;
        }

        /// <summary>The cell tag of the location taken from the current results, to be changed and sent back.</summary>
        public SolmetorCellTag ExtractCellTag(SolmetorCellLocation location)
        {
            return mInSight.Results.CellTags.ExtractCellTag(location);
        }

        /// <summary>Sends a changed cell tag to the sensor and takes the results that follow.</summary>
        public void SendCellTag(SolmetorCellTag tag)
        {
            if (HoldCellTag(tag))
            {
                return;
            }
            mInSight.GetInternalIsp().TagHandler.SendTagAndGetNewResults(tag);
        }

        #endregion

        #region Sensor features, undo and results

        /// <summary>The sensor of the job's sensor, or null without one.</summary>
        private SolmetorSensor Sensor
        {
            get { return mInSight != null ? mInSight.Sensor : null; }
        }

        /// <summary>Whether the sensor only sends pass/fail results (the tools then expose only the tags their managers list).</summary>
        public bool PassFailResultsOnly
        {
            get { return Sensor != null && Sensor.PassFailResultsOnly; }
        }

        /// <summary>Whether the sensor supports the simplified (Lite) tool screens.</summary>
        public bool IsLiteUISupported
        {
            get { return Sensor != null && Sensor.SupportsTool(SolmetorSupportedTools.LiteUI); }
        }

        /// <summary>Whether the sensor has the EasyBuilder tool of the guid enabled; false without a sensor.</summary>
        public bool IsEzToolEnabled(Guid guid)
        {
            return Sensor != null && Sensor.IsEzToolEnabled(guid);
        }

        /// <summary>The resolution the sensor's model configuration asks for; null without a sensor or when none is set.</summary>
        public SolmetorModelConfigResolution GetCurrentSensorResolution()
        {
            return Sensor != null ? Sensor.ModelConfig.CurrentResolution : null;
        }

        /// <summary>
        /// Carries the action out and puts it on the sensor's undo stack (the undo handler saves the
        /// state, runs the action, and records it only when it succeeded).
        /// </summary>
        public void AddUndo(IUndoAction action)
        {
            mInSight.GetInternalIsp().UndoHandler.AddUndo(action);
        }

        /// <summary>
        /// Makes the sensor's pending results (those that follow the values just written) the current
        /// results, so that the cells read next show the new values. Without a connected sensor it does nothing.
        /// </summary>
        public void UpdateResults()
        {
            if (mInSight == null || mInSight.State == SolmetorInSightState.NotConnected)
            {
                return;
            }
            mInSight.GetInternalIsp().MakeNewResult(false);
        }

        #endregion

        #region Exposed symbolic tags

        /// <summary>
        /// The EasyBuilder tags of the cell at the location, from a map of the current results' easy
        /// tags (built again when the results change); null when the cell has none.
        /// </summary>
        internal SolmetorEasyTagMapItem GetEasyTagMapItem(SolmetorCellLocation location)
        {
            SolmetorResultSet results = mInSight != null ? mInSight.Results : null;
            if (results == null)
            {
                return null;
            }
            if (mEasyTagMap == null || !ReferenceEquals(mEasyTagMapResults, results))
            {
                mEasyTagMap = new SolmetorEasyTagMap(results);
                mEasyTagMapResults = results;
            }
            SolmetorEasyTagMapItem item;
            return mEasyTagMap.TryGetItem(location, out item) ? item : null;
        }

        /// <summary>
        /// Whether the filter exposes the tag: a tag inside a tool is asked of the tool (its manager's
        /// tag list), any other tag of the area outside the tools.
        /// </summary>
        private bool IsTagExposed(BaseSymbolicTagFilter filter, SolmetorSymbolicTag tag)
        {
            EasyBuilderTool tool = FindTool(tag.Location);
            return tool != null ? filter.IsTagExposedToTool(tool, tag) : filter.IsTagExposedToArea(tag);
        }

        /// <summary>The job's symbolic tags (the analyzer's name list) that the filter exposes.</summary>
        private IEnumerable<SolmetorSymbolicTag> GetExposedSymbolicTags(BaseSymbolicTagFilter filter)
        {
            if (mInSight == null)
            {
                yield break;
            }
            mAnalyzer.Validate();
            SolmetorSymbolicTagCollection names = mAnalyzer.NameList;
            if (names == null)
            {
                yield break;
            }
            foreach (SolmetorSymbolicTag tag in names)
            {
                if (IsTagExposed(filter, tag))
                {
                    yield return tag;
                }
            }
        }

        /// <summary>The symbolic tags exposed to any of OPC, EasyView and the communication (FFP) protocols.</summary>
        public IEnumerable<SolmetorSymbolicTag> GetAllExposedSymbolicTags()
        {
            return GetExposedSymbolicTags(new AggregateSymbolicTagFilter(this));
        }

        /// <summary>The symbolic tags exposed to OPC.</summary>
        public IEnumerable<SolmetorSymbolicTag> GetSymbolicTagsExposedToOpc()
        {
            return GetExposedSymbolicTags(new OpcSymbolicTagFilter(this));
        }

        /// <summary>The symbolic tags exposed to the communication (FFP) protocols.</summary>
        public IEnumerable<SolmetorSymbolicTag> GetSymbolicTagsExposedToFfp()
        {
            return GetExposedSymbolicTags(new FfpSymbolicTagFilter(this));
        }

        /// <summary>Whether EasyView may show the tag.</summary>
        public bool IsTagExposedToEasyView(SolmetorSymbolicTag tag)
        {
            return IsTagExposed(new EasyViewSymbolicTagFilter(this), tag);
        }

        #endregion

        #region Names and geometry

        /// <summary>
        /// The signal name of a tool's value: the tool's name and the value's label, joined with a dot,
        /// the label made fit for communication (<see cref="ConvertLabelForComm"/>).
        /// </summary>
        public static string GetSignalName(string toolName, string label)
        {
            return string.Format("{0}.{1}", toolName, ConvertLabelForComm(label));
        }

        /// <summary>
        /// A label made fit for a communication tag: trimmed, without a trailing colon, and with each
        /// character that is no letter, digit or underscore replaced by an underscore.
        /// </summary>
        public static string ConvertLabelForComm(string label)
        {
            if (string.IsNullOrEmpty(label))
            {
                return string.Empty;
            }
            string trimmed = label.Trim().TrimEnd(':').Trim();
            var chars = trimmed.Select(c => char.IsLetterOrDigit(c) || c == '_' ? c : '_').ToArray();
            return new string(chars);
        }

        /// <summary>The distance between two points.</summary>
        public static float PointToPointDist(PointF start, PointF end)
        {
            double dx = end.X - start.X;
            double dy = end.Y - start.Y;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>The angle of the line from start to end, in degrees.</summary>
        public static double PointToPointAngle(PointF start, PointF end)
        {
            return Math.Atan2(end.Y - start.Y, end.X - start.X) * 180.0 / Math.PI;
        }

        #endregion

        /// <summary>
        /// Lets go of the sensor (its handlers come off) and disposes the snippets.
        /// </summary>
        public void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            IsDisposed = true;
            InSight = null;
            foreach (EasyBuilderSnippet snippet in mSnippets)
            {
                snippet.Dispose();
            }
            mSnippets.Clear();
            mSnippetGuids.Clear();
            mTools.Clear();
            mAnalyzer.Dispose();
        }
    }

    /// <summary>Tells the screens what changed about the tools.</summary>
    public class ToolsChangedEventArgs : EventArgs
    {
        /// <summary>A refresh: change says whether the tools themselves changed.</summary>
        public ToolsChangedEventArgs(bool change)
        {
            Change = change;
        }

        public ToolsChangedEventArgs(bool change, ToolsChangedCauses cause)
        {
            Change = change;
            Cause = cause;
        }

        /// <summary>Whether the set of tools (or a tool) changed, not only their results.</summary>
        public bool Change { get; private set; }

        /// <summary>What made the tools change.</summary>
        public ToolsChangedCauses Cause { get; private set; }
    }
}
