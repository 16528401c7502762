namespace Cognex.InSight.Controls.Display.EZBuilder
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Sensor;

    public delegate void PreToolDeleteEventHandler(object sender, PreSnippetDeleteEventArgs e);

    public delegate void PreToolPropertyDeleteEventHandler(object sender, PreToolPropertyDeleteEventArgs e);

    /// <summary>
    /// The job's snippet layer. A snippet is a range of cells of the job's sheet; the job marks it with a cell
    /// tag over the range whose EasyBuilder tag lists the snippet's guid. <see cref="Parse"/> reads those
    /// ranges and has the manager that handles each guid (snippet, protocol, calibration or tool manager)
    /// build the snippet; what a snippet reads and writes goes through its cells.
    /// </summary>
    public partial class EasyBuilderSystem
    {
        private readonly List<EasyBuilderSnippet> mSnippets = new List<EasyBuilderSnippet>();
        private readonly Dictionary<EasyBuilderSnippet, Guid> mSnippetGuids = new Dictionary<EasyBuilderSnippet, Guid>();
        private List<IEasyBuilderSystemSnippetMgr> mSnippetMgrs;
        private int mCellTagUpdateSuspended;
        private SolmetorCellTagCollection mHeldCellTags;

        /// <summary>The snippet managers (acquisition, communication, discrete I/O, libraries...), each bound to this system.</summary>
        private IEnumerable<IEasyBuilderSystemSnippetMgr> SnippetMgrs
        {
            get
            {
                if (mSnippetMgrs == null)
                {
                    mSnippetMgrs = CreateAddIns<IEasyBuilderSystemSnippetMgr>();
                    foreach (EasyBuilderSnippetMgr mgr in mSnippetMgrs.OfType<EasyBuilderSnippetMgr>())
                    {
                        mgr.EZSystem = this;
                    }
                }
                return mSnippetMgrs;
            }
        }

        /// <summary>Every snippet of the job, tools among them, in the order of the sheet.</summary>
        public IEnumerable<EasyBuilderSnippet> Snippets
        {
            get { return mSnippets; }
        }

        /// <summary>Whether the job holds EasyBuilder snippets.</summary>
        public bool IsEasyBuilderJob
        {
            get { return mSnippets.Count > 0; }
        }

        public CommunicationSnippet Communication { get { return mSnippets.OfType<CommunicationSnippet>().FirstOrDefault(); } }
        public AcquisitionSnippet Acquisition { get { return mSnippets.OfType<AcquisitionSnippet>().FirstOrDefault(); } }
        public FtpSettingsSnippet WriteFtpSettings { get { return mSnippets.OfType<FtpSettingsSnippet>().FirstOrDefault(); } }
        public DiscreteInputsSnippet DiscreteInputs { get { return mSnippets.OfType<DiscreteInputsSnippet>().FirstOrDefault(); } }
        public DiscreteOutputsSnippet DiscreteOutputs { get { return mSnippets.OfType<DiscreteOutputsSnippet>().FirstOrDefault(); } }
        public JobPassFailSnippet JobPassFail { get { return mSnippets.OfType<JobPassFailSnippet>().FirstOrDefault(); } }
        public ColorLibrarySnippet ColorLibraries { get { return mSnippets.OfType<ColorLibrarySnippet>().FirstOrDefault(); } }
        public TrainFontLibrarySnippet TrainFontLibrary { get { return mSnippets.OfType<TrainFontLibrarySnippet>().FirstOrDefault(); } }
        public OcrMaxLibrarySnippet OCRMaxFontLibrary { get { return mSnippets.OfType<OcrMaxLibrarySnippet>().FirstOrDefault(); } }
        public ToolPropertyReferencesSnippet ToolPropertyReferences { get { return mSnippets.OfType<ToolPropertyReferencesSnippet>().FirstOrDefault(); } }

        /// <summary>The calibration snippet of the job (the older calibration layout), or null.</summary>
        public CalibrationSnippet Calibration { get { return mSnippets.OfType<CalibrationSnippet>().FirstOrDefault(); } }

        /// <summary>The calibration method snippet a calibration manager built, or null.</summary>
        public EasyBuilderCalibration CalibrationMethod { get { return mSnippets.OfType<EasyBuilderCalibration>().FirstOrDefault(); } }

        /// <summary>The communication protocols of the job.</summary>
        public IEnumerable<EasyBuilderProtocol> Protocols
        {
            get { return mSnippets.OfType<EasyBuilderProtocol>().ToList(); }
        }

        /// <summary>The named snippets of the job, tools among them.</summary>
        public List<EasyBuilderNamedSnippet> GetNamedSnippets()
        {
            return mSnippets.OfType<EasyBuilderNamedSnippet>().ToList();
        }

        /// <summary>The named snippets that are not tools (write file, FTP and image snippets).</summary>
        public List<EasyBuilderNamedSnippet> NamedSnippetsButNotTools
        {
            get { return mSnippets.OfType<EasyBuilderNamedSnippet>().Where(s => !(s is EasyBuilderTool)).ToList(); }
        }

        /// <summary>
        /// Reads the job's snippets again from the current results. A snippet whose range and kind are
        /// unchanged stays the same object; the others are disposed, the new ones built by their managers.
        /// notify raises <see cref="ToolsChanged"/> afterwards.
        /// </summary>
        public void Parse(bool notify)
        {
            SolmetorResultSet results = mInSight != null ? mInSight.Results : null;
            var found = new List<EasyBuilderSnippet>();
            var old = new List<EasyBuilderSnippet>(mSnippets);
            if (results != null && results.CellTags != null)
            {
                foreach (SolmetorCellTag tag in results.CellTags)
                {
                    SolmetorEasyTag easyTag = SolmetorEasyTag.FromTag(tag);
                    if (easyTag == null)
                    {
                        continue;
                    }
                    foreach (string entry in easyTag.GetList().Where(SolmetorEzToolManager.IsGuid))
                    {
                        var guid = new Guid(entry);
                        EasyBuilderSnippet snippet = old.FirstOrDefault(s => s.CellRange.Equals(tag.CellRange) && mSnippetGuids[s] == guid);
                        if (snippet != null)
                        {
                            old.Remove(snippet);
                        }
                        else
                        {
                            snippet = CreateSnippet(tag.CellRange, guid);
                        }
                        if (snippet != null)
                        {
                            found.Add(snippet);
                            mSnippetGuids[snippet] = guid;
                        }
                    }
                }
            }
            foreach (EasyBuilderSnippet snippet in old)
            {
                mSnippetGuids.Remove(snippet);
                snippet.Dispose();
            }
            found.Sort((a, b) => a.CellRange.Row != b.CellRange.Row ? a.CellRange.Row.CompareTo(b.CellRange.Row) : a.CellRange.Column.CompareTo(b.CellRange.Column));
            mSnippets.Clear();
            mSnippets.AddRange(found);
            mTools.Clear();
            mTools.AddRange(found.OfType<EasyBuilderTool>());
            if (notify)
            {
                FireToolsChanged(ToolsChangedCauses.Parse);
            }
        }

        /// <summary>The snippet the manager of the guid builds over the range; null when no manager handles the guid.</summary>
        private EasyBuilderSnippet CreateSnippet(SolmetorCellRange range, Guid guid)
        {
            IEasyBuilderSystemSnippetMgr snippetMgr = SnippetMgrs.FirstOrDefault(m => m.IsSupported(guid));
            if (snippetMgr != null)
            {
                return snippetMgr.CreateSnippet(this, range);
            }
            EasyBuilderProtocolMgr protocolMgr = UnfilteredProtocolMgrs.FirstOrDefault(m => m.IsSupportedProtocol(guid));
            if (protocolMgr != null)
            {
                return protocolMgr.CreateProtocol(range, guid);
            }
            EasyBuilderCalibrationMgr calibrationMgr = CalibrationMgrs.FirstOrDefault(m => m.IsSupportedCalibration(guid));
            if (calibrationMgr != null)
            {
                return calibrationMgr.CreateCalibration(range, guid);
            }
            if (ToolManagers.Any(m => m.IsSupportedTool(guid)))
            {
                return new EasyBuilderTool(this, range, guid);
            }
            return null;
        }

        /// <summary>Called before the sheet is changed under the snippets (undo, paste): the analysis is read again afterwards.</summary>
        public void PrepareForSpreadsheetChanges()
        {
            mAnalyzer.Reset();
        }

        /// <summary>
        /// While the returned object is not disposed, the cell tags the snippets send (<see cref="SendCellTag"/>)
        /// are held back; disposing it sends them together and takes the results that follow once.
        /// </summary>
        public IDisposable SuspendCellTagUpdate()
        {
            mCellTagUpdateSuspended++;
            return new CellTagUpdateSuspension(this);
        }

        /// <summary>Holds the tag back while updates are suspended; false when it is to be sent now.</summary>
        private bool HoldCellTag(SolmetorCellTag tag)
        {
            if (mCellTagUpdateSuspended == 0)
            {
                return false;
            }
            if (mHeldCellTags == null)
            {
                mHeldCellTags = new SolmetorCellTagCollection();
            }
            mHeldCellTags.Add(tag);
            return true;
        }

        private void ResumeCellTagUpdate()
        {
            if (--mCellTagUpdateSuspended == 0 && mHeldCellTags != null)
            {
                SolmetorCellTagCollection tags = mHeldCellTags;
                mHeldCellTags = null;
                mInSight.GetInternalIsp().TagHandler.SendTagsAndGetNewResults(tags);
            }
        }

        private sealed class CellTagUpdateSuspension : IDisposable
        {
            private EasyBuilderSystem mSystem;

            public CellTagUpdateSuspension(EasyBuilderSystem system)
            {
                mSystem = system;
            }

            public void Dispose()
            {
                if (mSystem != null)
                {
                    EasyBuilderSystem system = mSystem;
                    mSystem = null;
                    system.ResumeCellTagUpdate();
                }
            }
        }

        #region Inserting and removing snippets

        /// <summary>The first cell of the row below every cell the job uses: where a new snippet goes.</summary>
        private SolmetorCellLocation GetInsertLocation()
        {
            int row = 0;
            SolmetorResultSet results = mInSight.Results;
            if (results != null)
            {
                foreach (SolmetorCell cell in results.Cells)
                {
                    if (cell != null && !(cell is SolmetorCellEmpty) && cell.Location.Row >= row)
                    {
                        row = cell.Location.Row + 1;
                    }
                }
            }
            foreach (EasyBuilderSnippet snippet in mSnippets)
            {
                row = Math.Max(row, snippet.CellRange.LastRow + 1);
            }
            return new SolmetorCellLocation(row, 0);
        }

        /// <summary>Writes the snippet below the job's cells, takes the results that follow and parses the job again; returns the snippet's range.</summary>
        private SolmetorCellRange InsertSnippetTool(SnippetTool snippetTool)
        {
            SolmetorCellLocation location = GetInsertLocation();
            SolmetorCellRange range;
            using (var stream = new MemoryStream())
            {
                snippetTool.Write(stream, mInSight);
                stream.Position = 0;
                range = Snippet.GetCellRange(stream, false);
                stream.Position = 0;
                Snippet.InsertSnippet(mInSight, location, stream);
            }
            UpdateResults();
            Parse(false);
            return new SolmetorCellRange(location.Row, location.Column, range.Rows, range.Columns);
        }

        private string GetSnippetFile(string snippetFile)
        {
            return Path.IsPathRooted(snippetFile) || mDisplay == null ? snippetFile : Path.Combine(mDisplay.SnippetPath, snippetFile);
        }

        /// <summary>
        /// Inserts a snippet file (a path under the display's snippet folder, or a full path) into the job
        /// and returns the snippet it holds, or null. notify raises <see cref="ToolsChanged"/>.
        /// </summary>
        public EasyBuilderSnippet InsertSnippet(string snippetFile, bool notify = true, ResourceManager resourceManager = null)
        {
            SolmetorCellRange range = InsertSnippetTool(new SnippetTool(GetSnippetFile(snippetFile), resourceManager));
            EasyBuilderSnippet snippet = mSnippets.FirstOrDefault(s => s.CellRange.Contains(range.Location));
            if (notify)
            {
                FireToolsChanged(ToolsChangedCauses.Add);
            }
            return snippet;
        }

        /// <summary>A snippet name made of the base name and the first number no named snippet of the job uses.</summary>
        private string GetUniqueName(string baseName)
        {
            string valid = EasyBuilderNamedSnippet.GetValidName(baseName ?? string.Empty);
            var used = new HashSet<string>(GetNamedSnippets().Select(s => s.Name), StringComparer.OrdinalIgnoreCase);
            int number = 1;
            while (used.Contains(valid + number))
            {
                number++;
            }
            return valid + number;
        }

        /// <summary>
        /// Whether a colour tool of the manager needs the job's shared colour library brought in: the manager is
        /// enabled, the job holds no colour library yet and the library's snippet manager is enabled on the sensor.
        /// </summary>
        public bool UseSharedColorLibrary(IEasyBuilderToolMgr mgr)
        {
            return mgr != null && mgr.Enabled && ColorLibraries == null && SnippetMgrs.OfType<ColorLibrarySnippetMgr>().Any(m => m.Enabled);
        }

        /// <summary>Inserts the shared resources snippet that holds the colour library, and reads the results again.</summary>
        public void LoadSharedColorResources()
        {
            InsertSnippet("EasyBuilder\\SharedResources.cxd");
            UpdateResults();
        }

        /// <summary>Inserts a named snippet file and names the snippet after the base name.</summary>
        public EasyBuilderNamedSnippet InsertNamedSnippet(string snippetFile, string baseName)
        {
            var snippet = InsertSnippet(snippetFile, false) as EasyBuilderNamedSnippet;
            if (snippet != null)
            {
                snippet.Name = GetUniqueName(baseName);
                FireToolsChanged(ToolsChangedCauses.Add);
            }
            return snippet;
        }

        /// <summary>Inserts a tool's snippet and names the tool after the base name; returns the tool, or null.</summary>
        public EasyBuilderTool InsertTool(SnippetTool snippetTool, string baseName, ResourceManager resourceManager)
        {
            SolmetorCellRange range = InsertSnippetTool(snippetTool);
            EasyBuilderTool tool = FindTool(range.Location);
            if (tool != null)
            {
                tool.Name = GetUniqueName(baseName);
                FireToolsChanged(ToolsChangedCauses.Add);
            }
            return tool;
        }

        public EasyBuilderTool InsertTool(string snippetFile, string baseName, ResourceManager resourceManager)
        {
            return InsertTool(new SnippetTool(GetSnippetFile(snippetFile), resourceManager), baseName, resourceManager);
        }

        /// <summary>Inserts the manager's protocol snippet for the device and lets the manager set it up; null when the manager has no snippet for it.</summary>
        public EasyBuilderProtocol InsertProtocol(EasyBuilderDevice device, EasyBuilderProtocolMgr protocolMgr)
        {
            string snippetFile = protocolMgr.GetSnippet(device);
            if (snippetFile == null)
            {
                return null;
            }
            SolmetorCellRange range = InsertSnippetTool(new SnippetTool(GetSnippetFile(snippetFile), null));
            protocolMgr.InitializeSnippet(range, device);
            UpdateResults();
            Parse(false);
            FireToolsChanged(ToolsChangedCauses.Add);
            return Protocols.FirstOrDefault(p => p.CellRange.Contains(range.Location));
        }

        /// <summary>Inserts the protocol as <see cref="InsertProtocol(EasyBuilderDevice, EasyBuilderProtocolMgr)"/> does and gives it its place in the protocol list.</summary>
        public EasyBuilderProtocol InsertProtocol(EasyBuilderDevice device, EasyBuilderProtocolMgr protocolMgr, int? displayOrder)
        {
            EasyBuilderProtocol protocol = InsertProtocol(device, protocolMgr);
            if (protocol != null && displayOrder.HasValue)
            {
                protocol.DisplayOrder = displayOrder.Value;
            }
            return protocol;
        }

        /// <summary>
        /// Replaces the job's calibration method: the current method's snippet is removed, then the manager's
        /// snippet is inserted (none when the manager is null).
        /// </summary>
        public void SetCalibrationMethod(EasyBuilderCalibrationMgr calibrationMgr)
        {
            RemoveSnippet(CalibrationMethod, ToolsChangedCauses.Remove);
            string snippetFile = calibrationMgr != null ? calibrationMgr.GetSnippet() : null;
            if (snippetFile != null)
            {
                InsertSnippet(snippetFile);
            }
        }

        #region Pasting tools

        /// <summary>Whether tools are being pasted (between <see cref="BeginToolPaste"/> and <see cref="EndToolPaste"/>).</summary>
        public bool IsPastingTools { get; private set; }

        public void BeginToolPaste()
        {
            IsPastingTools = true;
        }

        public void EndToolPaste()
        {
            IsPastingTools = false;
        }

        /// <summary>Whether the sheet has rows enough below the job's cells for rows more rows.</summary>
        private bool HasRowsFor(int rows)
        {
            int lastRow = mInSight.Sensor.ProcessorConstants.SpreadsheetRange.LastRow;
            return GetInsertLocation().Row + rows - 1 <= lastRow;
        }

        /// <summary>Whether a copy of the tool (a group with its tools) fits below the job's cells.</summary>
        public bool CheckForAvailableRows(EasyBuilderTool tool)
        {
            int rows = tool.CellRange.Rows;
            var group = tool as EasyBuilderToolGroup;
            if (group != null)
            {
                rows += group.GetChildTools().Sum(child => child.CellRange.Rows);
            }
            return HasRowsFor(rows);
        }

        /// <summary>Whether the copied cells of the stream fit below the job's cells; the stream is left where it was.</summary>
        public bool CanPasteTool(Stream stream)
        {
            long position = stream.Position;
            try
            {
                return HasRowsFor(Snippet.GetCellRange(stream, false).Rows);
            }
            finally
            {
                stream.Position = position;
            }
        }

        /// <summary>
        /// Pastes copied tool cells below the job's cells, parses the job again and gives the new tool a name
        /// of its own; returns the tool, or null when the cells hold none.
        /// </summary>
        public EasyBuilderTool PasteTool(Stream stream)
        {
            SolmetorCellLocation location = GetInsertLocation();
            Snippet.InsertSnippet(mInSight, location, stream);
            UpdateResults();
            Parse(false);
            EasyBuilderTool tool = FindTool(location);
            if (tool != null)
            {
                tool.Name = GetUniqueName(tool.Name.TrimEnd("0123456789".ToCharArray()));
            }
            return tool;
        }

        /// <summary>Tells the user the job has no room for more tools and offers to enlarge it (the sensor then restarts).</summary>
        public void ShowJobSizePrompt()
        {
            if (EasyBuilderJobSizePrompt.Show(this) == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    mDisplay.Edit.PromptForInSightRestart();
                }
                catch (SolmetorException exception)
                {
                    SolmetorMessageBox.Show(exception.Message, Resources.InSightDisplay.InSightDisplayUnableToCompleteActionCaption,
                        SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                }
            }
        }

        #endregion

        #region Results order and tool properties

        /// <summary>Whether every tool has its results order cell.</summary>
        public bool DoAllToolsHaveResultOrderingInitialized()
        {
            return mTools.All(t => t.ResultsOrder.HasValue);
        }

        /// <summary>
        /// Moves the source tool next to the destination tool in the results order (after it or before it)
        /// and numbers the tools again from 0 in that order.
        /// </summary>
        public void MoveToolInResultsOrder(EasyBuilderTool source, EasyBuilderTool destination, bool afterDestination)
        {
            if (source == null || destination == null || source == destination)
            {
                return;
            }
            List<EasyBuilderTool> ordered = mTools.OrderBy(t => t.ResultsOrder ?? int.MaxValue).ToList();
            ordered.Remove(source);
            int index = ordered.IndexOf(destination);
            ordered.Insert(afterDestination ? index + 1 : index, source);
            for (int order = 0; order < ordered.Count; order++)
            {
                if (ordered[order].ResultsOrder != order)
                {
                    ordered[order].SetResultsOrder(order, false);
                }
            }
            UpdateResults();
            FireToolsChanged(ToolsChangedCauses.OrderingChanged);
        }

        /// <summary>
        /// Before a tool's property cells are cleared: <see cref="PreToolPropertyDelete"/> lets the users of the
        /// properties let go of them, and the tool property links from them are removed.
        /// </summary>
        public void RemoveToolProperties(EasyBuilderTool tool, List<SolmetorCellLocation> propertyLocations)
        {
            PreToolPropertyDelete?.Invoke(this, new PreToolPropertyDeleteEventArgs(tool, propertyLocations));
            ToolPropertyReferencesSnippet references = ToolPropertyReferences;
            if (references != null)
            {
                references.RemoveLinks(propertyLocations.SelectMany(location => references.LinksFrom(new SolmetorCellRange(location))).ToList());
            }
        }

        /// <summary>Has each tool write its enable expression again for the 2000 series' inputs.</summary>
        public void UpdateEnableExpressionForIS2000()
        {
            foreach (EasyBuilderTool tool in mTools)
            {
                tool.UpdateEnableExpressionForIS2000();
            }
        }

        /// <summary>Has each tool write its event input expression again for the 2000 series' inputs.</summary>
        public void UpdateEventInputExpressionForIS2000()
        {
            foreach (EasyBuilderTool tool in mTools)
            {
                tool.UpdateEventInputExpressionForIS2000();
            }
        }

        #endregion

        /// <summary>The fixture new tools take: the fixture output of the last tool of the job that has one.</summary>
        public SolmetorCellRange DefaultFixtureCellRange
        {
            get
            {
                EasyBuilderTool tool = mTools.LastOrDefault(t => t.FixtureOutputs.Count > 0);
                return tool != null ? tool.FixtureOutputs[0].CellRange : SolmetorCellRange.Empty;
            }
        }

        /// <summary>
        /// The images a tool may take: the acquired image (A0), then the image outputs of the tools above the
        /// tool in the job (of every tool when tool is null).
        /// </summary>
        public ImageItem[] GetAvailableImages(EasyBuilderTool tool = null)
        {
            var items = new List<ImageItem> { new ImageItem(null, Resources.InSightDisplay.Image, new SolmetorCellLocation(0, 0)) };
            items.AddRange(GetToolOutputs(tool, t => t.ImageOutputs));
            return items.ToArray();
        }

        /// <summary>The mask images a tool may take: none, then the mask image outputs of the tools above it.</summary>
        public ImageItem[] GetAvailableMaskImages(EasyBuilderTool tool)
        {
            var items = new List<ImageItem> { new ImageItem(null, Resources.InSightDisplay.None, SolmetorCellLocation.Invalid) };
            items.AddRange(GetToolOutputs(tool, t => t.MaskImageOutputs));
            return items.ToArray();
        }

        private IEnumerable<ImageItem> GetToolOutputs(EasyBuilderTool tool, System.Func<EasyBuilderTool, List<SolmetorCellLocation>> outputs)
        {
            foreach (EasyBuilderTool other in mTools.TakeWhile(t => t != tool))
            {
                foreach (SolmetorCellLocation location in outputs(other))
                {
                    yield return new ImageItem(other, GetSignalName(other.Name, GetEditCellLabel(location, false)), location);
                }
            }
        }

        /// <summary>The fixtures of the job: each fixture output of each tool.</summary>
        public FixtureItem[] GetAvailableFixtures()
        {
            return (from tool in mTools
                    from fixture in tool.FixtureOutputs
                    select new FixtureItem(tool, GetSignalName(tool.Name, GetEditCellLabel(fixture.CellRange.Location, false)), fixture.CellRange)).ToArray();
        }

        /// <summary>
        /// The fixtures a tool can be fixtured to: with includeNone, no fixture first; then the fixture outputs of the
        /// job's other tools (a tool is never fixtured to its own output).
        /// </summary>
        public FixtureItem[] GetAvailableFixtures(bool includeNone, EasyBuilderTool tool)
        {
            var items = includeNone ? GetDisplayFixtures() : GetAvailableFixtures();
            return items.Where(f => f.Tool == null || f.Tool != tool).ToArray();
        }

        /// <summary>The fixtures a display offers: no fixture first, then <see cref="GetAvailableFixtures"/>.</summary>
        public FixtureItem[] GetDisplayFixtures()
        {
            var items = new List<FixtureItem> { new FixtureItem(null, Resources.InSightDisplay.NoneFixture, SolmetorCellRange.Empty) };
            items.AddRange(GetAvailableFixtures());
            return items.ToArray();
        }

        /// <summary>The boolean outputs (pass/fail and the like) of the job's named snippets, for outputs and triggers.</summary>
        public EasyBuilderSignals GetBooleanSignals()
        {
            var signals = new EasyBuilderSignals(this);
            foreach (EasyBuilderNamedSnippet snippet in GetNamedSnippets())
            {
                signals = snippet.GetSignals(signals, SignalOptions.BooleanOutputs);
            }
            return signals;
        }

        #endregion

        #region Sensor and display helpers

        /// <summary>The EasyBuilder family of the sensor, from its feature family; None without a sensor.</summary>
        public EasyBuilderFamily Family
        {
            get
            {
                if (mInSight == null || mInSight.Sensor == null || mInSight.State == SolmetorInSightState.NotConnected)
                {
                    return EasyBuilderFamily.None;
                }
                switch (mInSight.GetInternalIsp().Settings.GetFeatureFamily())
                {
                    case SolmetorInSightFeatureFamily.LR: return EasyBuilderFamily.ism1000LR;
                    case SolmetorInSightFeatureFamily.OcrOnly: return EasyBuilderFamily.OcrOnly;
                    case SolmetorInSightFeatureFamily.Is2000_110: return EasyBuilderFamily.Is2000_110;
                    case SolmetorInSightFeatureFamily.Is2000_120: return EasyBuilderFamily.Is2000_120;
                    case SolmetorInSightFeatureFamily.Is2000_130: return EasyBuilderFamily.Is2000_130;
                    case SolmetorInSightFeatureFamily.Is2000_130PlusBlob: return EasyBuilderFamily.Is2000_130PlusBlob;
                }
                return mInSight.Sensor.SupportsTool(SolmetorSupportedTools.EasyBuilderOnly) ? EasyBuilderFamily.ez : EasyBuilderFamily.None;
            }
        }

        /// <summary>Whether the sensor has the tune button (the 2000 series' 100 models), which the event input lists.</summary>
        public bool IsTuneButtonSupported
        {
            get { return Family.IsIs2000_100Series(); }
        }

        /// <summary>Whether the sensor runs firmware 4.x.</summary>
        public bool Is4xFirmware
        {
            get
            {
                SolmetorSensor sensor = Sensor;
                return sensor != null && sensor.Version.CompareTo(4, 0, 0) >= 0 && sensor.Version.CompareTo(5, 0, 0) < 0;
            }
        }

        /// <summary>The exposure new acquisition snippets start with; null keeps the snippet's own.</summary>
        public float? DefaultExposure { get; set; }

        /// <summary>Opens the display's property sheet of the cell, with the options the sheet's function takes.</summary>
        public void OpenPropertySheet(SolmetorCellLocation location, Hashtable options)
        {
            mDisplay.Controller.OpenPropertySheet(location, null, options);
        }

        /// <summary>Has the sensor take the job's checksums again (after the job's snippets were changed on purpose).</summary>
        public void UpdateCrcs()
        {
            if (mInSight != null && mInSight.State != SolmetorInSightState.NotConnected)
            {
                mInSight.GetInternalIsp().SendCrcMsg(CrcMsgType.UPDATE);
            }
        }

        /// <summary>
        /// The cell ranges of graphics picked on the display, in their order: a tool output's graphic gives its edit
        /// range's cells (its <see cref="SolmetorEditableDisplayGraphic.Tag"/>). A graphic that no tool output holds
        /// (one a feature extractor found in the source image) gives none, so callers that want one range a graphic
        /// add no tool; the source image and addPerimeter are for those graphics.
        /// </summary>
        public SolmetorCellRange[] ConvertGraphicsToCellRanges(SolmetorCellLocation sourceImage, IEnumerable<SolmetorEditableDisplayGraphic> graphics, bool addPerimeter)
        {
            return graphics.Select(g => g.Tag as EasyEditRange).Where(r => r != null).Select(r => r.CellRange).ToArray();
        }

        /// <summary>Lines the job's feature extractors find in the current image.</summary>
        public List<SolmetorEditableDisplayGraphic> FindLines()
        {
            return FindLines(CurrentImage);
        }

        /// <summary>Circles the job's feature extractors find in the current image.</summary>
        public List<SolmetorEditableDisplayGraphic> FindCircles()
        {
            return FindCircles(CurrentImage);
        }

        /// <summary>Lines the job's feature extractors (<see cref="IFeatureExtractor"/> snippets) find in the image.</summary>
        public List<SolmetorEditableDisplayGraphic> FindLines(SolmetorImage image)
        {
            var found = new List<SolmetorEditableDisplayGraphic>();
            if (image != null)
            {
                foreach (IFeatureExtractor extractor in mSnippets.OfType<IFeatureExtractor>())
                {
                    found.AddRange(extractor.FindLines(image));
                }
            }
            return found;
        }

        /// <summary>Circles the job's feature extractors (<see cref="IFeatureExtractor"/> snippets) find in the image.</summary>
        public List<SolmetorEditableDisplayGraphic> FindCircles(SolmetorImage image)
        {
            var found = new List<SolmetorEditableDisplayGraphic>();
            if (image != null)
            {
                foreach (IFeatureExtractor extractor in mSnippets.OfType<IFeatureExtractor>())
                {
                    found.AddRange(extractor.FindCircles(image));
                }
            }
            return found;
        }

        private SolmetorImage CurrentImage
        {
            get { return mInSight != null && mInSight.Results != null ? mInSight.Results.Image : null; }
        }

        #endregion

        #region Expressions

        /// <summary>
        /// The expression with each reference to a single named cell written as the cell's symbolic tag, so that
        /// a saved expression still finds its cells after they moved (<see cref="ConvertExpressionToCells"/>).
        /// </summary>
        public string ConvertExpressionToTags(string expression)
        {
            return ConvertReferences(expression, false);
        }

        /// <summary>The expression with each symbolic tag it names written as an absolute reference to the tag's cell.</summary>
        public string ConvertExpressionToCells(string expression)
        {
            return ConvertReferences(expression, true);
        }

        private string ConvertReferences(string expression, bool tagsToCells)
        {
            if (string.IsNullOrEmpty(expression) || mInSight == null || mInSight.State == SolmetorInSightState.NotConnected)
            {
                return expression;
            }
            mAnalyzer.Validate();
            SolmetorSymbolicTagCollection tags = mAnalyzer.NameList;
            if (tags == null)
            {
                return expression;
            }
            SolmetorParse parse = SolmetorParse.Parse(mInSight.GetInternalIsp().FunctionTable, mInSight.Sensor.ProcessorConstants, expression,
                expression.Length, 0, SolmetorCellLocation.Invalid, null, -1, tagsToCells ? tags : null, SolmetorSheetContext.SingleSheetContext);
            var text = new System.Text.StringBuilder(expression);
            foreach (CellRefRange reference in parse.CellReferences.OrderByDescending(r => r.TextStart))
            {
                string written = expression.Substring(reference.TextStart, reference.TextEnd - reference.TextStart);
                SolmetorSymbolicTag tag = reference.Range.Rows == 1 && reference.Range.Columns == 1 ? tags[reference.Range.Location] : null;
                string replacement = null;
                if (tagsToCells && tags[written] != null)
                {
                    replacement = reference.Range.Location.ToString(true, true);
                }
                else if (!tagsToCells && tag != null)
                {
                    replacement = tag.Name;
                }
                if (replacement != null)
                {
                    text.Remove(reference.TextStart, written.Length).Insert(reference.TextStart, replacement);
                }
            }
            return text.ToString();
        }

        #endregion

        #region Cells by row and column

        /// <summary>The number the cell at the row and column shows; NaN when it holds none.</summary>
        public float GetCellFloat(int row, int column)
        {
            return GetCellFloat(new SolmetorCellLocation(row, column));
        }

        /// <summary>Writes a cell's expression without waiting for the sensor to take it.</summary>
        public void SetExpression(SolmetorCellLocation location, string expression)
        {
            SetExpression(location, expression, false);
        }

        /// <summary>The bounds graphics may be edited in on the image: the whole image; empty without one.</summary>
        public System.Drawing.RectangleF GetEditBounds(SolmetorImage image)
        {
            return image != null ? new System.Drawing.RectangleF(0f, 0f, image.Width, image.Height) : System.Drawing.RectangleF.Empty;
        }

        #endregion

        #region Labels

        public string GetEditCellLabel(SolmetorCell cell)
        {
            return GetEditCellLabel(cell.Location, false);
        }

        public string GetEditCellLabel(SolmetorCellLocation location, bool withSubName)
        {
            return GetEditCellLabel(location, withSubName, false);
        }

        /// <summary>
        /// The label of an edit cell: the text of the nearest text cell to its left on its row, without a
        /// trailing colon. withSubName adds the heading above the cell (a column heading such as X or Y inside
        /// a snippet) after a dot; forName makes the label fit for a name (<see cref="ConvertLabelForComm"/>).
        /// </summary>
        public string GetEditCellLabel(SolmetorCellLocation location, bool withSubName, bool forName)
        {
            string label = string.Empty;
            for (int column = location.Column - 1; column >= 0 && label.Length == 0; column--)
            {
                label = GetLabelText(new SolmetorCellLocation(location.Row, column));
            }
            if (withSubName && location.Row > 0)
            {
                string heading = GetLabelText(new SolmetorCellLocation(location.Row - 1, location.Column));
                if (heading.Length > 0)
                {
                    label = label.Length > 0 ? label + "." + heading : heading;
                }
            }
            return forName ? ConvertLabelForComm(label) : label;
        }

        /// <summary>The text of a plain text cell (no edit control, no number), trimmed and without a trailing colon; empty otherwise.</summary>
        private string GetLabelText(SolmetorCellLocation location)
        {
            SolmetorCell cell = GetCell(location);
            if (cell == null || cell is SolmetorCellEmpty || cell.GetType().Name.StartsWith("SolmetorCellEdit", StringComparison.Ordinal) ||
                cell is SolmetorCellFloat || cell is SolmetorCellInt || cell is SolmetorCellCheckBox || cell is SolmetorCellListBox)
            {
                return string.Empty;
            }
            string text = cell.Text ?? string.Empty;
            return text.Trim().TrimEnd(':').Trim();
        }

        #endregion
    }
}
