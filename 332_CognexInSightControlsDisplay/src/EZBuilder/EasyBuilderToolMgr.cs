using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.Text;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
	/// <summary>
	/// This class is a data structure used to store the information needed to edit the content of
	/// a cell inside an InSight Explorer since we have to know whether the content can be edited and
	/// whether it is a string or not, so that an edit box can be opened accordingly.
	/// </summary>
    public class EditCellLocation
    {
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="loc">The cell location</param>
		/// <param name="edit">True, edit is available</param>
		/// <param name="editString">True, the content is a string</param>
		public EditCellLocation(Cognex.InSight.SolmetorCellLocation loc, bool edit, bool editString)
        {
            mCellLocation = loc;
            mEdit = edit;
            mEditString = editString; 
        }

		
		internal bool Edit
        { get { return mEdit; } }
        

        internal bool EditString
        { get { return mEditString; } }
        

        internal Cognex.InSight.SolmetorCellLocation CellLocation
        { get { return mCellLocation; } }
        

        private readonly Cognex.InSight.SolmetorCellLocation mCellLocation;
        private readonly bool mEdit;
        private readonly bool mEditString;
    }
    
    
    public class EasyBuilderToolGroup : EasyBuilderTool, IEasyBuilderToolGroup
    {
        internal EasyBuilderToolGroup(EasyBuilderSystem ezSystem, Cognex.InSight.SolmetorCellRange cellRange, Guid guid)
            : base(ezSystem, cellRange, guid)
        {
            mEnableExpressionLocation = FindTaggedLocation("EnableExpression");
        }

		/// <summary>
		/// The tool execution.
		/// </summary>
        public override ToolExecution Execution
        {
            get
            {
                var execution = ToolExecution.True; //default value
                if (EnableLocation.IsValid)
                {
                    if (mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Results != null)
                    {
                        var cell = mEasyBuilderSystem.InSight.Results.Cells[EnableLocation] as Cognex.InSight.Cell.SolmetorCellListBox;
                        if (cell != null)
                            execution = ConvertIndexToToolExecution(cell.Value);
                    }
                }
                return execution;
            }

            set
            {
                if (EnableLocation.IsValid)
                {
                    var value2 = ConvertToolExecutionToIndex(value);
                    if (mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Results != null)
                        mEasyBuilderSystem.InSight.SetListBoxIndex(EnableLocation, value2);
                }
            }
        }

        private int ConvertToolExecutionToIndex(ToolExecution execution)
        {
            var index = 0;
            switch (execution)
            {
                case ToolExecution.False:
                    index = 0;
                    break;
                case ToolExecution.True:
                    index = 1;
                    break;
                case ToolExecution.Expression:
                    index = 2;
                    break;
                default:
                    // Enum values past Expression are treated as discrete-input choices: value 3
                    // maps to list index 3, value 4 to index 4, and so on. The "- 2 + 3" cancels
                    // to +1 only if Expression is 2, so this mapping depends on the enum's numeric
                    // layout.
                    index = (int)execution - 2 + 3;
                    break;
            }
            return index;
        }

        private ToolExecution ConvertIndexToToolExecution(int index)
        {
            var execution = ToolExecution.False;
            switch (index)
            {
                case 0:
                    execution = ToolExecution.False;
                    break;
                case 1:
                    execution = ToolExecution.True;
                    break;
                case 2:
                    execution = ToolExecution.Expression;
                    break;
                default:
                    // Inverse of ConvertToolExecutionToIndex: list index 3 becomes enum value 2,
                    // index 4 becomes 3. The two mappings must be changed together, or a stored
                    // list index will come back as a different execution.
                    execution = (ToolExecution)(2 + index - 3);
                    break;
            }
            return execution;
        }

        internal override void UpdateEnableExpressions(bool waitAndEnable)
        {
            if (mEnableExpressionLocation.IsValid)
            {
                //ListBox for tool is being combined with the EnabledStatus.EnableExpression
                if (EnabledStatusLocation.IsValid)
                {
                    //EnableLocation does not always exist (e.g. Groups)
                    if (EnableLocation.IsValid)
                    {
                        string enableExpr;
                        string enabledStatusExpr;
                        if (mEasyBuilderSystem.DiscreteInputs != null)
                        {
                            enableExpr = string.Format("ListBox(\"{0}\",\"{1}\",\"{2}\",{3})",
                            InSightDisplay.Off,
                            InSightDisplay.On,
                            InSightDisplay.Expression,
                            mEasyBuilderSystem.DiscreteInputs.SignalNamesRange.ToString(true, true, true, true));

                            // Switch maps list index 0 (Off) to 0, index 1 (On) to 1, index 2
                            // (Expression) to the value of the enable-expression cell, and any
                            // higher index to a discrete-input value. Index 3 picks the first
                            // entry of the value range through choose(index-3, ...). The list box
                            // entries built above must keep this same order.
                            enabledStatusExpr = string.Format("Switch({0}," +
                                                "choose({0}-3,{1})," + // are we a di?
                                                "0,0,1,1,2,{2})", // two input items, Off, On
                                                EnableLocation.ToString(true, true),
                                                mEasyBuilderSystem.DiscreteInputs.ValueWithForceRange.ToString(true, true, true, true),
                                                mEnableExpressionLocation.ToString(true, true));
                        }
                        else
                        {
                            enableExpr = string.Format("ListBox(\"{0}\",\"{1}\",\"{2}\")",
                            InSightDisplay.Off,
                            InSightDisplay.On,
                            InSightDisplay.Expression);

                            // Without discrete inputs only three list entries exist, so index 0
                            // gives 0, index 1 gives 1, and index 2 gives the enable-expression
                            // cell.
                            enabledStatusExpr = string.Format("Switch({0},0,0,0,1,1,2,{1})",
                                                EnableLocation.ToString(true, true),
                                                mEnableExpressionLocation.ToString(true, true));
                        }
                        // The list box is written first with no wait, so that the status
                        // expression set next refers to a cell that already holds the new list.
                        mEasyBuilderSystem.InSight.SetExpression(EnableLocation, enableExpr, false, false);
                        mEasyBuilderSystem.InSight.SetExpression(EnabledStatusLocation, enabledStatusExpr, waitAndEnable, waitAndEnable);
						if (waitAndEnable)
						{
							// workaround for a bug where the list box index never gets set the first time
							try
							{
								// Forces the index to On (1) after the expressions are written. An
								// ArgumentException here is ignored, so a failed set leaves
								// whatever index the sensor chose.
								mEasyBuilderSystem.InSight.SetListBoxIndex(EnableLocation, 1);
							}
							catch (ArgumentException) { }
						}
                    }
                }
            }
            else
            {
                // A group with no EnableExpression tag uses the base tool behaviour.
                base.UpdateEnableExpressions(waitAndEnable);
            }
        }


        /// <summary>
        /// Returns a list of tools that are compatible with the current group.
        /// </summary>
        /// <returns></returns>
        public List<EasyBuilderTool> GetCompatibleTools()
        {
            // Results and the analyzer are refreshed first, because CanAddToolToGroup walks the
            // analyzer's reference graph and the tools' Parent links, and stale data could allow a
            // circular reference.
            mEasyBuilderSystem.UpdateResults();
            mEasyBuilderSystem.Analyzer.Validate();
            return mEasyBuilderSystem.Tools.Where(tool => CanAddToolToGroup(tool)).ToList();
        }


        /// <summary>
        /// A tool is rejected if it is a group, if it already has a parent, or if adding it would
        /// close a reference loop. For pass/fail and execution time the group's cell reads the
        /// tool's cell. For enable status the direction is reversed, because the tool's enable
        /// status reads the group's.
        /// </summary>
        private bool CanAddToolToGroup(EasyBuilderTool tool)
        {
            // No group nesting supported.
            if (tool is EasyBuilderToolGroup)
                return false;

            // Only if the tool doesn't already belong to another group.
            if (tool.Parent != null)
                return false;
            
            // Can't add the tool if its pass/fail status reference the group's pass/fail status (circular reference).
            var wouldBeCircularPassFailReference = IsPotentialCircularReference(ToolPassLocation, tool.PassFailLocation);

            // Can't add the tool if its exection time reference the group's execution time (circular reference).
            var wouldBeCircularExecutionReference = IsPotentialCircularReference(ExecutionTimeLocation, tool.ExecutionTimeLocation);

            // Can't add the tool if its enable status references the group's enable status (circular reference).
            var wouldBeCircularEnableReference = IsPotentialCircularReference(tool.EnabledStatusLocation, EnabledStatusLocation);

            return !wouldBeCircularPassFailReference && !wouldBeCircularExecutionReference && !wouldBeCircularEnableReference;
        }

		/// <summary>
		/// Determine if the given tool can be added. 
		/// </summary>
        public bool IsToolAllowedInGroup(EasyBuilderTool tool, bool checkForCircularReferences)
        {
            if (checkForCircularReferences)
            {
                return CanAddToolToGroup(tool);
            }
            else
            {
                // When the circular-reference check is skipped, only nesting of groups is refused.
                // Tools that already have a parent are let through.
                return !(tool is EasyBuilderToolGroup);
            }
        }

		/// <summary>
		/// Add tools to the group.
		/// </summary>
        public void AddTools(List<EasyBuilderTool> tools)
        {
            // Parents are set for every tool before the group expressions are rebuilt once, rather
            // than once per tool.
            foreach (var tool in tools)
                AddTool(tool, false);
            try
            {
                UpdateGroup();
                mEasyBuilderSystem.FireToolsChanged(ToolsChangedCauses.AddToGroup);
            }
            catch (SolmetorExpressionException)
            {
                // Listeners are told about the change even when the rebuilt expression is
                // rejected, because the tools' Parent links have already changed. The exception is
                // then rethrown to the caller.
                mEasyBuilderSystem.FireToolsChanged(ToolsChangedCauses.AddToGroup);
                throw;
            }

        }

        /// <summary>
        /// Add a tool to the group.
        /// </summary>
        public void AddTool(EasyBuilderTool tool)
        {
            AddTool(tool, true);
        }


		/// <summary>
		/// Add a tool to the group.
		/// </summary>
		private void AddTool(EasyBuilderTool tool, bool updateGroup)
		{
			// A tool belongs to at most one group, so it is first detached from its old parent.
			var parent = tool.Parent;
			if (parent != null)
				parent.RemoveTool(tool);
			tool.Parent = this;

			if (updateGroup)
				UpdateGroup();
		}

		/// <summary>
		/// Remove tools from the group.
		/// </summary>
        public void RemoveTools(List<EasyBuilderTool> tools)
        {
            foreach (var tool in tools)
                RemoveTool(tool, false);
            try
            {
                UpdateGroup();
                mEasyBuilderSystem.FireToolsChanged(ToolsChangedCauses.RemoveFromGroup);
            }
            catch (SolmetorExpressionException)
            {
                // As in AddTools, the notification goes out before the expression error is
                // rethrown.
                mEasyBuilderSystem.FireToolsChanged(ToolsChangedCauses.RemoveFromGroup);
                throw;
            }
            

        }

        /// <summary>
        /// Remove a tool from the group.
        /// </summary>
        public void RemoveTool(EasyBuilderTool tool)
        {
            RemoveTool(tool, true);
		}


		/// <summary>
		/// Remove a tool from the group.
		/// </summary>
        private void RemoveTool(EasyBuilderTool tool, bool updateGroup)
        {
            tool.Parent = null;

            if (updateGroup)
                UpdateGroup();
		}

		/// <summary>
		/// Packs addresses into strings shorter than maxLength, joined by the separator. An address
		/// that would overflow starts a new string. A single address longer than maxLength still
		/// becomes its own string. Invalid locations are skipped, and empty input gives an empty
		/// array.
		/// </summary>
		static private string[] AddressesToStrings(IEnumerable<SolmetorCellLocation> locations, string separator, int maxLength)
        {
            var strings = new List<string>();
            StringBuilder builder = new StringBuilder();
			foreach (var location in locations)
			{
				if (location.IsValid)
				{
					var item = location.ToString(true, true);
					if (builder.Length == 0)
					{
						builder.Append(item);
					}
					else if (builder.Length + separator.Length + item.Length < maxLength)
					{
						builder.Append(separator);
						builder.Append(item);
					}
					else
					{
						strings.Add(builder.ToString());
						builder = new StringBuilder();
						builder.Append(item);
					}
				}
			}

			if (builder.Length != 0)
				strings.Add(builder.ToString());

			return strings.ToArray();
		}

		static private string AddressesToString(IEnumerable<SolmetorCellLocation> locations, string separator)
		{
			var builder = new StringBuilder();
			foreach (var location in locations)
			{
				if (location.IsValid)
				{
					var item = location.ToString(true, true);
					if (builder.Length > 0)
						builder.Append(separator);
					builder.Append(item);
				}
			}
			return builder.ToString();
        }

        private string GetChildrenExpression(IEnumerable<SolmetorCellLocation> childData, string separator, string defaultValue, string[] splitTags)
        {
            // When the group has split cells for every tag, the child addresses are spread over
            // those cells, and the top expression only joins the split cells. This keeps each
            // expression under the sensor's maximum length.
            SolmetorCellLocation[] splitLocations = System.Array.ConvertAll(splitTags, tag => FindTaggedLocation(tag));
            if (splitLocations.Length > 0)
            {
                if (splitLocations.All(loc => loc.IsValid))
                {
                    int maximumExpressionLength = mEasyBuilderSystem.InSight.Sensor.ProcessorConstants.MaxExpressionLength;
                    string[] splits = AddressesToStrings(childData, separator, maximumExpressionLength);
                    // Split cells beyond the number of strings get the default value (for example
                    // "1" for && or "0" for +), so they don't change the combined result. If there
                    // are more strings than split cells, the extra strings are never written
                    // anywhere.
                    for (int i = 0; i < splitLocations.Length; ++i)
                    {
                        if (i < splits.Length)
                            mEasyBuilderSystem.InSight.SetExpression(splitLocations[i], splits[i], false);
                        else
                            mEasyBuilderSystem.InSight.SetExpression(splitLocations[i], defaultValue, false);
                    }
                    // Returns, for example, "A1&&A2&&A3" built from the split cells, not from the
                    // children.
                    return AddressesToString(splitLocations, separator);
                }
            }
            // Used when any split tag is missing; all child addresses then go into a single
            // expression, which may exceed the length limit.
            return AddressesToString(childData, separator);
        }

		private string mSetExpressionError;
		private void InSight_InSightMessage(object sender, SolmetorInSightMessageEventArgs args)
		{
			// Catches the message so SetExpressionWithNoMessageBox can turn a load failure into an
			// exception instead of a message box.
			mSetExpressionError = args.Message;
		}

		private void SetExpressionWithNoMessageBox(SolmetorCellLocation location, string expression)
		{
			try
			{
				// Reset before the call, so an error from an earlier call is not reported again.
				mSetExpressionError = null;
				mEasyBuilderSystem.InSight.GetInternalIsp().TrapMessageID(SolmetorInSightMessageId.CELL_LOAD_FAILED);
				mEasyBuilderSystem.InSight.InSightMessage += new SolmetorInSightMessageEventHandler(InSight_InSightMessage);
				mEasyBuilderSystem.InSight.SetExpression(location, expression, true);
			}
			finally
			{
				// The handler and trap are removed in finally, so later cell-load failures show as
				// usual even if SetExpression throws.
				mEasyBuilderSystem.InSight.InSightMessage -= new SolmetorInSightMessageEventHandler(InSight_InSightMessage);
				mEasyBuilderSystem.InSight.GetInternalIsp().UntrapMessageID(SolmetorInSightMessageId.CELL_LOAD_FAILED);
			}

			if (!String.IsNullOrEmpty(mSetExpressionError))
				throw new SolmetorExpressionException(mSetExpressionError);
		}
        
		private void UpdateGroup()
        {
            var childTools = GetChildTools();

            if (ToolPassLocation.IsValid && EnabledStatusLocation.IsValid)
            {
                var childrenPassLocations = childTools.ConvertAll(child => child.PassFailLocation);
                string[] splits = { "ToolPass0", "ToolPass1", "ToolPass2" };
                var childrenExpression = GetChildrenExpression(childrenPassLocations, "&&", "1", splits);
                // The group passes only when its own enable-status cell has no errors and, when it
                // has children, every child's pass cell is true. With no children, the result
                // depends on the error count alone.
                StringBuilder passExpression = new StringBuilder(string.Format("(CountError({0})=0)", EnabledStatusLocation.ToString(true, true)));
                if (!string.IsNullOrEmpty(childrenExpression))
                {
                    passExpression.Append("&&");
                    passExpression.Append(childrenExpression);
                }
                SetExpressionWithNoMessageBox(ToolPassLocation, passExpression.ToString());
            }
            if (ExecutionTimeLocation.IsValid)
            {
                var childrenExecutionTimeLocations = childTools.ConvertAll(child => child.ExecutionTimeLocation);
                string[] splits = { "ExecutionTime0", "ExecutionTime1", "ExecutionTime2" };
                var childrenExpression = GetChildrenExpression(childrenExecutionTimeLocations, "+", "0", splits);
                SolmetorCellRange updatedCellRange = CellRange;
                // Shrinks the range by one row at the top and one at the bottom. For example, rows
                // 10–19 (10 rows) become rows 11–18 (8 rows), so GetTime leaves out those two
                // rows, one of which may hold this execution-time cell.
                updatedCellRange.Rows -= 2;
                updatedCellRange.Row += 1;
                StringBuilder executionExpression = new StringBuilder(string.Format("GetTime({0})", updatedCellRange.ToString(true, true, true, true)));
                if (!string.IsNullOrEmpty(childrenExpression))
                {
                    executionExpression.Append("+");
                    executionExpression.Append(childrenExpression);
                }
                SetExpressionWithNoMessageBox(ExecutionTimeLocation, executionExpression.ToString());
            }
        }

		/// <summary>
		/// Gets the child tools that are in the group by walking through the tools and for each one
		/// checking to see if it's enabled expression is the same as our tools and that it's entire
		/// cell range is contained by our cell range.
		/// </summary>
		/// <returns>All the tools that are in the group.</returns>
		public List<EasyBuilderTool> GetChildTools()
        {
            var children = new List<EasyBuilderTool>();
            foreach (var tool in mEasyBuilderSystem.Tools)
            {
                if (tool != this)
                {
                    if (tool.EnabledStatusLocation.IsValid)
                    {
                        var cell = mEasyBuilderSystem.InSight.Results.Cells[tool.EnabledStatusLocation];
                        if (cell != null)
                        {
                            var location = SolmetorCellLocation.TryParse(cell.GetExpression());
                            if (location.IsValid)
                            {
                                if (CellRange.Contains(location))
                                    children.Add(tool);
                            }
                        }
                    }
                }
            }
            return children;
		}
        /// <summary>
        /// Loops are searched for in both directions from refLoc: first through precedents, then
        /// through dependents. The visited list is shared between the two walks, so cells already
        /// seen as precedents are not walked again as dependents.
        /// </summary>
        private bool IsPotentialCircularReference(SolmetorCellLocation exprLoc, SolmetorCellLocation refLoc)
        {
            var referenceList = new List<SolmetorCellLocation>();
            var precedentList = new List<SolmetorCellLocation>();
            referenceList.Add(refLoc);
            var isCircular = GetPrecedentCells(exprLoc, precedentList, referenceList);

            if (!isCircular)
            {
                referenceList.Clear();
                referenceList.Add(refLoc);
                isCircular = GetDependentCells(exprLoc, precedentList, referenceList);
            }

            return isCircular;
        }

        private bool GetPrecedentCells(SolmetorCellLocation exprLoc, List<SolmetorCellLocation> finalList, IEnumerable<SolmetorCellLocation> searchList)
        {
            var isCircuitous = false;
            var continuedCheck = new List<SolmetorCellLocation>();
            foreach (var location in searchList)
            {
                var info = mEasyBuilderSystem.Analyzer.GetCellReferenceInfo(location);
                if (info != null)
                {
                    foreach (var p in info.Precedents)
                    {
                        //We need an individual cell location for each member of the p cell range.
                        SolmetorCellLocation tl = p.ReferencedRange.Location;
                        // A precedent range is expanded into single cells. The loops stop as soon
                        // as exprLoc is found, so the rest of the range is skipped.
                        for (var rr = p.ReferencedRange.Row; rr <= p.ReferencedRange.LastRow && !isCircuitous; ++rr)
                        {
                            tl.Row = rr;
                            for (var rc = p.ReferencedRange.Column; rc <= p.ReferencedRange.LastColumn && !isCircuitous; ++rc)
                            {
                                tl.Column = rc;
                                // The visited list stops cycles in the reference graph from
                                // causing endless recursion. Contains is a linear search, so the
                                // cost grows with the square of the number of cells visited.
                                if (!finalList.Contains(tl))
                                {
                                    finalList.Add(tl);
                                    continuedCheck.Add(tl);
                                    if (tl.Equals(exprLoc))
                                        isCircuitous = true;
                                }
                            }
                        }
                        
                    }
                    // Recurses one level per step, with all cells newly found under this location.
                    // Deep reference chains make the recursion deep too.
                    if (!isCircuitous && continuedCheck.Count > 0)
                        isCircuitous = GetPrecedentCells(exprLoc, finalList, continuedCheck);
                }
                if (isCircuitous)
                    break;
            }
            return isCircuitous;
        }

        private bool GetDependentCells(SolmetorCellLocation exprLoc, List<SolmetorCellLocation> finalList, IEnumerable<SolmetorCellLocation> searchList)
        {
            var isCircuitous = false;
            var continuedCheck = new List<SolmetorCellLocation>();
            foreach (var location in searchList)
            {
                var info = mEasyBuilderSystem.Analyzer.GetCellReferenceInfo(location);
                if (info != null)
                {
                    foreach (var d in info.Dependents)
                    {
                        if (!finalList.Contains(d.CellLocation))
                        {
                            finalList.Add(d.CellLocation);
                            continuedCheck.Add(d.CellLocation);
                            if (d.CellLocation.Equals(exprLoc))
                            {
                                isCircuitous = true;
                                break;
                            }
                        }
                    }
                    // As with precedents, the recursion goes only over newly found dependents,
                    // stopping at the first hit.
                    if (!isCircuitous && continuedCheck.Count > 0)
                        isCircuitous = GetDependentCells(exprLoc, finalList, continuedCheck);
                }
                if (isCircuitous)
                    break;
            }
            return isCircuitous;
        }

        private SolmetorCellLocation mEnableExpressionLocation = SolmetorCellLocation.Invalid;
    }
    
    
    public abstract class EasyBuilderToolMgr : EasyBuilderSnippetMgr, IEasyBuilderToolMgr, IEasyBuilderAddToolActions
    {
        protected EasyBuilderToolMgr()
        {
        }

        private static readonly string[] sOpcTagList = new [] { 
            "Tag:Description", 
            "EnabledStatus",
            "ExecutionTime", 
            "Tool Fail", 
            "Failures", 
            "Tag:Include In Job Pass", 
            "Tool Pass", 
            "Passes", 
            "Tag:Tool Enabled", 
            "Tool Status" 
        };

        private static readonly string[] sEasyViewTagList = new [] { 
            "Tag:Description", 
            "EnabledStatus",
            "ExecutionTime", 
            "Tool Fail", 
            "Failures", 
            "Tag:Include In Job Pass", 
            "Tool Pass", 
            "Passes", 
            "Tag:Tool Enabled", 
            "Tool Status" 
        };

        private static readonly string[] sFfpTagList = new[]
            {
                "Tool Fail",
                "Tool Pass"
            };

        private bool mAppConfigChecked;

        public event EventHandler EditComplete;
        public event EventHandler AcceptChanges;
        public event EventHandler InstructionsChanged;

        protected void FireEditComplete()
        {
            if (EditComplete != null)
                EditComplete(this, EventArgs.Empty);
        }

        protected void FireAcceptChanges()
        {
            if (AcceptChanges != null)
                AcceptChanges(this, EventArgs.Empty);
        }

        protected void FireInstructionsChanged()
        {
            // Clear any tool preview graphics when the instructions changed (i.e. to a new step).
            EZSystem.Display.DisplayPreApplicationGraphics(null);

            if (InstructionsChanged != null)
                InstructionsChanged(this, EventArgs.Empty);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual bool UpdateAvailable(EasyBuilderTool tool) { return true; }

        /// <summary>
        /// Override to specify the instructions for this tool.
        /// </summary>
        /// <remarks>
        /// These instructions will be displayed in inSight EasyBuilder when an instance
        /// of the tool is in edit mode. However if <see cref="ShowInstructions"/> is
        /// <c>False</c> they will be ignored.
        /// </remarks>
		public abstract string Instructions { get; }
        
        /// <summary>
        /// Override to specify the description for this tool.
        /// </summary>
        /// <remarks>
        /// This description will be displayed to the author in the tool installation
        /// window. It will also appear as the Description property in any global
        /// variables this tool stores in the job.
        /// </remarks>
        public abstract string Description { get; }
        

        public virtual bool ShowInstructions { get { return true; } }

        public virtual bool ShowOkButton { get { return true; } }

		public virtual bool Visible
		{ 
			get 
			{
				// The app setting "<BrowseName>.Visible" is read only once per instance. A value
				// that does not parse is ignored and leaves visibility true. The family and
				// support checks still run on every call.
				if (!mAppConfigChecked)
				{
					string appConfigName = String.Format("{0}.Visible", BrowseName); // not localized

					string appConfig = System.Configuration.ConfigurationManager.AppSettings[appConfigName];
					if (appConfig != null)
					{
						try
						{
							mAppConfigVisible = Convert.ToBoolean(appConfig);
						}
						catch (Exception)
						{
						}
					}
					mAppConfigChecked = true;
				}

                var family = EZSystem.Family;
                return mAppConfigVisible && IsSupportedFamily(family) && ShouldToolBeVisible;
			} 
        }

        protected virtual bool ShouldToolBeVisible
        {
            get
            {
                if (IsSupported)
                    return true;

                if (EZSystem == null || EZSystem.InSight == null || EZSystem.InSight.Sensor == null)
                    return true;

                // An unsupported tool is hidden only on a 2000 series sensor. With no system or
                // sensor yet, the tool stays visible.
                return !EZSystem.InSight.Sensor.Is2000Series;
            }
        }

        /// <summary>
        /// A tool is offered when the sensor enables one of its tool guids; tools that need more
        /// (a tool type, a function, a snippet file) override this.
        /// </summary>
        public override bool IsSupported
        {
            get { return AreAnyGuidsEnabled(Guids); }
        }

        public abstract void AddTool();
        public abstract string[] Groups { get; }
        public virtual List<Control> GetEditControls(EasyBuilderTool tool)
        {
            return null;
        }

        public virtual int SortId { get { return 100000; } }

        public abstract string Name { get; }
        public virtual bool IsLocateTool { get { return false; } }
        public virtual bool IsInspectTool { get { return true; } }
        public virtual bool HasLiteUI { get { return false; } }
        public virtual IEnumerable<string> GetOpcTagList() { return sOpcTagList; }
        public virtual IEnumerable<string> GetEasyViewTagList() { return sEasyViewTagList; }
        public virtual IEnumerable<string> GetFfpTagList() { return sFfpTagList; }

        /// <summary>
        /// Gets called before the inSight status bar gets updated with a new tool status.
        /// Can be overridden to prevent the text from being replaced
        /// </summary>
        public virtual bool OverrideDisplayLabel(string label) { return false; }


        protected System.Drawing.Color SelectedColor = Color.Magenta;

        protected System.Drawing.Color UnselectedColor = Cognex.InSight.Internal.SolmetorColorHelper.InSightToARGB(Cognex.InSight.Internal.InSightColors.DCYAN);

        protected bool mAppConfigVisible = true;

        public virtual bool SupportsImageInput { get { return false; } }

        public virtual SolmetorCellLocation SourceImageCellLocation
        {
            get { return mImageCellLocation; }
            set
            {
                mImageCellLocation = value;
                // The hook runs on every set, even when the value is unchanged.
                OnSourceImageChanged();
            }
        }
        private SolmetorCellLocation mImageCellLocation = SolmetorCellLocation.Invalid;

        public virtual IEasyBuilderToolSetupOption[] SetupOptions
        {
            get { return null; }
        }

        /// <summary>
        /// Called when the <see cref="SourceImageCellLocation"/> property is set.
        /// </summary>
        /// <remarks>
        /// Handles a change in source image for updating persistent display graphics.
        /// </remarks>
        protected virtual void OnSourceImageChanged()
        {
        }

        protected SolmetorImage SourceImage
        {
            get
            {
                Cognex.InSight.SolmetorImage retval = null;

                if (SourceImageCellLocation.IsValid)
                {
                    // The image graphic sitting at the source cell is used and pinned for display.
                    // If none is found, the result image is used and any pinned graphics are
                    // cleared. Reading this property therefore changes the display.
                    foreach (var graphic in EZSystem.InSight.Results.Graphics)
                    {
                        if (graphic is SolmetorGraphicImage)
                        {
                            if (graphic.CellLocation.Equals(SourceImageCellLocation))
                            {
                                retval = ((SolmetorGraphicImage)graphic).Image;

                                // Persist this image graphic so it shows in viewing mode following the tool edit.
                                // This has the side effect of prevent it in the ActiveX display control so
                                // that in the tool edit case, only one copy is being displayed - the one we
                                // have taken the time to scale to the display size of the ActiveX control.
                                List<SolmetorGraphic> graphics = new List<SolmetorGraphic>();
                                graphics.Add(graphic);
                                EZSystem.Display.DisplayPreApplicationGraphics(graphics.ToArray());

                                break;
                            }
                        }
                    }
                }
                if (retval == null)
                {
                    retval = EZSystem.InSight.Results.Image;

                    // We just use the result image for the source, clear any previously persisted graphics.
                    EZSystem.Display.DisplayPreApplicationGraphics(null);
                }
                return retval;
            }
        }

        /// <summary>
        /// Each read goes through SourceImage, so it has the same display side effects.
        /// </summary>
        protected RectangleF EditBounds { get { return EZSystem.GetEditBounds(SourceImage); } }

        /// <summary>
        /// Identify the possible versions of FindPatterns that may be available
        /// </summary>
        protected enum FindPatternTypes
        {
            FindPatterns,
            FindPatterns2,
            FindPatternsPlus
        }

        protected bool SupportsFindPatternsPlus()
        {
            // The null-conditional protects only InSight; a null Sensor would still throw. The
            // 2000-series check below has no null protection at all.
            return EZSystem.InSight?.Sensor.Is8000Series == true &&
                   FunctionExists("FindPatternsPlus") &&
                   AreToolsSupported(SolmetorSupportedTools.PatFind, SolmetorSupportedTools.PatFindPlus);
        }

        protected bool SupportsFindPatterns2()
        {
            return EZSystem.InSight.Sensor.Is2000Series &&
                   FunctionExists("FindPatterns2");
        }

        protected string GetFindPatternsSnippetNameAddition(FindPatternTypes[] types)
        {
            // Version 1 in the app config forces plain FindPatterns. Otherwise FindPatterns2 is
            // preferred over Plus when both are allowed.
            if (Cognex.Explorer.Framework.AppConfigSettings.FindPatternsVersion == 1)
                return ""; //find pattern always

            if (SupportsFindPatterns2() && types.Contains(FindPatternTypes.FindPatterns2))
                return "2";
            if (SupportsFindPatternsPlus() && types.Contains(FindPatternTypes.FindPatternsPlus))
                return "Plus";
            return "";
        }

        public virtual bool IsSupportedTool(Guid guid)
        {
            return IsSupportedGuid(guid);
        }

        public virtual bool IsSupportedFamily(EasyBuilderFamily family)
        {
            return true;
        }

        void IEasyBuilderAddToolActions.BeforeInsertSnippet(EasyBuilderSystem system)
        {
            OnBeforeInsertSnippet(system);
        }

        void IEasyBuilderAddToolActions.AfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            OnAfterInsertSnippet(system, tool);
        }

        protected virtual void OnBeforeInsertSnippet(EasyBuilderSystem system)
        {
        }

        protected virtual void OnAfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
        }



        /// <summary>
        /// Gets the small icon to be displayed for this tool.
        /// </summary>
        /// <remarks>
        /// By default retrieves the small tool icon from the standard Cognex resources.  Override to provide custom icons.
        /// </remarks>
        public virtual System.Drawing.Bitmap GetBitmap(bool large)
        {
            return Cognex.Explorer.ExplorerImageList.GetIcon(Cognex.Explorer.ExplorerIcons.Mini_Tool, large, true);
        }

        /// <summary>
        /// Gets the small icon to be displayed for this tool group.
        /// </summary>
        /// <remarks>
        /// By default retrieves the small tool group icon from the standard Cognex resources.  Override to provide custom icons.
        /// </remarks>
        public virtual System.Drawing.Bitmap GetGroupBitmap(bool large)
        {
            return Cognex.Explorer.ExplorerImageList.GetIcon(Cognex.Explorer.ExplorerIcons.Mini_ToolGroup, large, true);
        }

        public void InitializeDisplayableGraphic(SolmetorEditableDisplayGraphic graphic, SolmetorEditFlags editFlags)
        {
            graphic.EditFlags = editFlags;
            graphic.Color = UnselectedColor;
            graphic.SelectedColor = SelectedColor;
            graphic.EditBounds = EditBounds;
        }

        public SolmetorDisplayableRegion GetDisplayableRegion(SolmetorGraphicRegion region, SolmetorEditFlags editFlags)
        {
            SolmetorDisplayableRegion dispRegion = new SolmetorDisplayableRegion(region);
            InitializeDisplayableGraphic(dispRegion, editFlags);
            dispRegion.DisplayAxisLabels = SolmetorDisplayableRegion.AxisLabel.ArrowsOnly;

            return dispRegion;
        }

        /// <summary>
        /// Return the interface for the tool manager based graphics modifier.
        /// </summary>
        /// <returns>The interface.</returns>
        public virtual IModifyDisplayGraphics GraphicsModifier { get { return null; } }
    }

    public class EasyBuilderToolMgrSorter<T> : IComparer<IEasyBuilderToolMgr>
    {
        public EasyBuilderToolMgrSorter() { }
        public int Compare(IEasyBuilderToolMgr x, IEasyBuilderToolMgr y)
        {
            if (x.SortId < y.SortId)
                return -1;
            else if (x.SortId > y.SortId)
                return 1;
            else
                return 0; //do not sort with Name here because it is not stable
        }
    }

    public abstract class EasyBuilderToolCategory
    {
        public EasyBuilderToolCategory() {  }

        /// <summary>
        /// Override to specify the category name.
        /// </summary>
        public abstract string CategoryName { get; }

        /// <summary>
        /// Override to specify the category description.
        /// </summary>
        /// <remarks>
        /// This description will be displayed to the author in the tool installation
        /// window. It will also appear as the Description property in any global
        /// variables this tool stores in the job.
        /// </remarks>
        public abstract string Description { get; }
    }
    
}
