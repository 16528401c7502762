/*
 * Wraps an In-Sight spreadsheet as a component that serves cell tables and inserts function cells.
 * It holds the connected system and the latest result set. Update stores both and refreshes the
 * lazily built all-cells table, plus the tracked cell tables when the system is connected and not
 * live-acquiring. Tables from CreateCellTable use the all-cells table as their parent and stay
 * tracked until disposed. Inserting a function asks the device for the function's starting
 * expression, writes that text into the cell, then polls until the cell reports it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.DataModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.UserInterface;
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight
{
	
	internal class TelvarenInSightSpreadsheet : TelvarenComponentBase, ITelvarenServiceProvider, ITelvarenComponentFactoryService, ITelvarenToolResult
	{
		
		public TelvarenInSightSpreadsheet(TelvarenInSightSystem inSightSystem) : base("Spreadsheet", "Spreadsheet", "Spreadsheet")
		{
			if (inSightSystem != null)
			{
				// With a null system the spreadsheet starts disconnected and has no result set; a
				// later Update call can connect it.
				this.Update(inSightSystem, inSightSystem.SolmetorInSight.Results);
			}
		}

		
		public ITelvarenTable Cells
		{
			get
			{
				if (this._allCells == null)
				{
					TelvarenNamedItem info = new TelvarenNamedItem("AllCells", "All Cells", "Contains all cells in the entire spreadsheet");
					TelvarenTableLocation location = new TelvarenTableLocation(0, 0);
					// The range spans the whole sheet from (0, 0). For example, 26 columns and 400
					// total rows give a bottom-right corner of (25, 399).
					TelvarenTableLocation bottomRight = new TelvarenTableLocation(this._resultSet.ProcessorConstants.SpreadsheetColumns - 1, this._resultSet.ProcessorConstants.SpreadsheetTotalRows - 1);
					TelvarenTableRange range = new TelvarenTableRange(location, bottomRight);
					this._allCells = new TelvarenInSightCellTable(info, this, range, null, null);
					// The all-cells table is now non-null, so UpdateCells fills it from the
					// current result set before it is first returned.
					this.UpdateCells();
				}
				return this._allCells;
			}
		}

		
		public bool IsConnected
		{
			get
			{
				return this._inSightSystem != null;
			}
		}

		
		public ITelvarenTable CreateCellTable(TelvarenTableRange range, TelvarenTableConfiguration config)
		{
			// Reading Cells here forces the all-cells table to exist, and it becomes the new
			// table's parent.
			TelvarenInSightCellTable telvarenInSightCellTable = new TelvarenInSightCellTable(new TelvarenNamedItem("Cells", "Cells", null), this, range, (TelvarenInSightCellTable)this.Cells, config);
			telvarenInSightCellTable.Update(this._inSightSystem, this._resultSet);
			// The Disposed handler removes the table from the tracked list, so disposed tables
			// stop receiving refreshes from UpdateCells.
			telvarenInSightCellTable.Disposed += new EventHandler(this.Table_Disposed);
			this._cellTables.Add(telvarenInSightCellTable);
			return telvarenInSightCellTable;
		}

		
		public ITelvarenTable CreateCellTable(TelvarenTableRange range, TelvarenTableConfiguration config, AuthorizationType authType)
		{
			TelvarenInSightCellTable telvarenInSightCellTable = new TelvarenInSightCellTable(new TelvarenNamedItem("Cells", "Cells", null), this, range, (TelvarenInSightCellTable)this.Cells, config);
			// With AuthorizationType.None the table is given a null system and only the result
			// set.
			telvarenInSightCellTable.Update((authType != AuthorizationType.None) ? this._inSightSystem : null, this._resultSet);
			telvarenInSightCellTable.Disposed += new EventHandler(this.Table_Disposed);
			this._cellTables.Add(telvarenInSightCellTable);
			return telvarenInSightCellTable;
		}

		
		/// <summary>
		/// Returns Empty when there is no result set or job, or when the custom view covers the
		/// full spreadsheet range; otherwise the active range is converted.
		/// </summary>
		public TelvarenTableRange GetCustomViewRange()
		{
			if (this._resultSet == null || this._resultSet.JobInfo == null)
			{
				return TelvarenTableRange.Empty;
			}
			SolmetorCellRange activeRange = this._resultSet.JobInfo.CustomView.ActiveRange;
			if (activeRange == this._resultSet.ProcessorConstants.SpreadsheetRange)
			{
				return TelvarenTableRange.Empty;
			}
			return TelvarenInSightConvert.ToTelvarenTableRange(activeRange);
		}

		
		/// <summary>
		/// While disconnected, each call returns a new empty list that is not cached. Once
		/// connected, one group is built per device function group, marked read-only and cached for
		/// later calls.
		/// </summary>
		ITelvarenComponentList ITelvarenComponentFactoryService.CreatableComponentClasses
		{
			get
			{
				if (!this.IsConnected)
				{
					return new TelvarenComponentList();
				}
				if (this._creatableComponentClasses == null)
				{
					SolmetorFunctionGroup[] groups = this._inSightSystem.SolmetorInSight.GetInternalIsp().FunctionTable.Groups;
					this._creatableComponentClasses = new TelvarenComponentList();
					for (int i = 0; i < groups.Length; i++)
					{
						this._creatableComponentClasses.Add(new TelvarenInSightSpreadsheet.TelvarenInSightFunctionClassGroup(groups[i]));
					}
					this._creatableComponentClasses.IsReadOnly = true;
				}
				return this._creatableComponentClasses;
			}
		}

		
		/// <summary>
		/// Both accessors discard the handler, so subscribers are never notified.
		/// </summary>
		event EventHandler ITelvarenComponentFactoryService.CreatableComponentClassesChanged
		{
			add
			{
			}
			remove
			{
			}
		}

		
		object ITelvarenComponentFactoryService.CreateComponent(ITelvarenComponentClassInfo classInfo, object[] arguments)
		{
			this.ThrowIfDisconnected();
			TelvarenInSightSpreadsheet.TelvarenInSightFunctionClassInfo telvarenInSightFunctionClassInfo = classInfo as TelvarenInSightSpreadsheet.TelvarenInSightFunctionClassInfo;
			if (telvarenInSightFunctionClassInfo == null)
			{
				throw new ArgumentException("Unable to create an instance of the specified component class.");
			}
			SolmetorFunction function = telvarenInSightFunctionClassInfo.Function;
			// The first argument must be a TelvarenTableLocation, matching the single creation
			// argument declared by the class info.
			if (arguments.Length < 1 || !(arguments[0] is TelvarenTableLocation))
			{
		  		throw new ArgumentException("Missing required argument 'Location'");
			}
			TelvarenTableLocation telvarenTableLocation = (TelvarenTableLocation) arguments[0];
			ITelvarenComponentList components = this.Components;
			// The location must fall inside the all-cells range.
			if (!((TelvarenInSightCellTable)this.Cells).TableRange.Contains(telvarenTableLocation))
			{
				throw new ArgumentException("Invalid table location", "location");
			}
			// The field is cleared before subscribing, so the wait loop below only ends on a fresh
			// reply.
			this._expressionArgs = null;
			var isp = this._inSightSystem.SolmetorInSight.GetInternalIsp();
			isp.Expression += new ExpressionEventHandler(this.Insert_Expression);
			// The device answers this run-single request through the Expression event, which
			// Insert_Expression captures.
			this._inSightSystem.SolmetorInSight.GetInternalIsp().SendRunSingleInit(TelvarenInSightConvert.ToSolmetorCellLocation(telvarenTableLocation), function.Name);
			// Runs up to 999 times at 10 ms each, about ten seconds. DoEvents pumps the message
			// loop so the reply event can be handled while this method waits.
			int num = 1000;
			while (this._expressionArgs == null && --num > 0)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			// The handler may already have removed itself; removing it again covers the timeout
			// path.
			isp.Expression -= new ExpressionEventHandler(this.Insert_Expression);
			if (this._expressionArgs == null)
			{
				// On timeout the pending run-single request is cancelled before the exception is
				// thrown.
				isp.SendRunSingleCancel();
				throw new TimeoutException("The In-Sight system did not return the function expression.");
			}
			string expressionText = this._expressionArgs.Expression.Expression;
			this._inSightSystem.SolmetorInSight.SetExpression(TelvarenInSightConvert.ToSolmetorCellLocation(telvarenTableLocation), expressionText, true);
			// Runs up to 1000 times. Each pass accepts a device update and rereads the cell until
			// its expression text equals what was written.
			num = 1000;
			ITelvarenSpreadsheetCell telvarenSpreadsheetCell = null;
			while (num-- > 0)
			{
				this.InSight.AcceptUpdate();
				telvarenSpreadsheetCell = this._allCells[telvarenTableLocation];
				if (telvarenSpreadsheetCell != null && ((ITelvarenExpression)telvarenSpreadsheetCell).ExpressionText == expressionText)
				{
					break;
				}
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			// If the text never matched, this returns the last cell read, which may be null or
			// hold other text; no exception is thrown.
			return telvarenSpreadsheetCell;
		}

		
		/// <summary>
		/// Once the expression arrives, the handler cancels the run-single request, unsubscribes
		/// and stores the arguments, which ends the wait in CreateComponent. Nothing happens while
		/// disconnected.
		/// </summary>
		private void Insert_Expression(object sender, ExpressionEventArgs e)
		{
			if (this.IsConnected)
			{
				this._inSightSystem.SolmetorInSight.GetInternalIsp().SendRunSingleCancel();
				this._inSightSystem.SolmetorInSight.GetInternalIsp().Expression -= new ExpressionEventHandler(this.Insert_Expression);
				this._expressionArgs = e;
			}
		}

		
		/// <summary>
		/// Reports Green until a result set exists.
		/// </summary>
		public TelvarenStatusLevel StatusLevel
		{
			get
			{
				if (this._resultSet != null)
				{
					return this._resultSet.StatusLevel;
				}
				return TelvarenStatusLevel.Green;
			}
		}

		
		/// <summary>
		/// The message is null once results exist and reports waiting before the first result set.
		/// </summary>
		public string StatusMessage
		{
			get
			{
				if (this._resultSet != null)
				{
					return null;
				}
				return Strings.WaitingForNewResults;
			}
		}

		
		internal TelvarenInSightSystem InSight
		{
			get
			{
				return this._inSightSystem;
			}
		}

		
		internal SolmetorResultSet SolmetorResultSet
		{
			get
			{
				return this._resultSet;
			}
		}

		
		/// <summary>
		/// The getter returns (0, 0) when disconnected or when any exception occurs, tracing the
		/// error. The setter traces failures instead of rethrowing them.
		/// </summary>
		internal TelvarenTableLocation CurrentLocation
		{
			get
			{
				try
				{
					if (this.InSight != null && this.InSight.SolmetorInSight != null)
					{
						SolmetorCellLocation currentLocation = this.InSight.SolmetorInSight.GetInternalIsp().JobInfo.CurrentView.CurrentLocation;
						return new TelvarenTableLocation(currentLocation.Column, currentLocation.Row);
					}
				}
				catch (Exception ex)
				{
					TelvarenTrace.TraceError("@Get of property CurrentLocation failed: " + ex.Message);
				}
				return new TelvarenTableLocation(0, 0);
			}
			set
			{
				try
				{
					// SolmetorCellLocation is built with the row first and the column second.
					this.InSight.SolmetorInSight.GetInternalIsp().JobInfo.CurrentView.CurrentLocation = new SolmetorCellLocation(value.Row, value.Column);
				}
				catch (Exception ex)
				{
					TelvarenTrace.TraceError("@Set of property CurrentLocation failed: " + ex.Message);
				}
			}
		}

		
		/// <summary>
		/// Returns the tracked list itself, so changes made by callers affect which tables
		/// UpdateCells refreshes.
		/// </summary>
		internal List<TelvarenInSightCellTable> GetCellTables()
		{
			return this._cellTables;
		}

		
		private void Table_Disposed(object sender, EventArgs e)
		{
			this._cellTables.Remove((TelvarenInSightCellTable)sender);
		}

		
		internal void ThrowIfDisconnected()
		{
			if (!this.IsConnected)
			{
				throw new InvalidOperationException("This operation is not valid because the spreadsheet is not connected to an In-Sight system.");
			}
		}

		
		/// <summary>
		/// Both fields are assigned before UpdateCells runs, because the refresh reads them.
		/// </summary>
		internal void Update(TelvarenInSightSystem insightSystem, SolmetorResultSet results)
		{
			this._inSightSystem = insightSystem;
			this._resultSet = results;
			this.UpdateCells();
		}

		
		/// <summary>
		/// Does nothing until the Cells property has created the all-cells table.
		/// </summary>
		private void UpdateCells()
		{
			if (this._allCells != null)
			{
				int count = this._resultSet.Cells.Count;
				bool traceVerbose = TelvarenTrace.Switch.TraceVerbose;
				if (traceVerbose)
				{
					TelvarenTrace.TraceWithTimestamp(">TelvarenInSightSpreadsheet.UpdateCells - {0} cells", new object[] { count});
				}
				this._allCells.Update(this._inSightSystem, this._resultSet);
				// During live acquisition, and while disconnected, only the all-cells table is
				// refreshed; the tracked tables keep their previous data.
				if (this.IsConnected && this._inSightSystem.LiveAcquisition != TelvarenCondition.On)
				{
					foreach (TelvarenInSightCellTable current in this._cellTables)
					{
						current.Update(this._inSightSystem, this._resultSet);
					}
				}
				if (traceVerbose)
				{
					TelvarenTrace.TraceWithTimestamp("<TelvarenInSightSpreadsheet.UpdateCells");
				}
			}
		}

		
		private readonly List<TelvarenInSightCellTable> _cellTables = new List<TelvarenInSightCellTable>();

		
		private TelvarenComponentList _creatableComponentClasses;

		
		private TelvarenInSightSystem _inSightSystem;

		
		private SolmetorResultSet _resultSet;

		
		private TelvarenInSightCellTable _allCells;

		
		/// <summary>
		/// Set by Insert_Expression and polled by CreateComponent to detect the device's reply.
		/// </summary>
		private ExpressionEventArgs _expressionArgs;

		/// <summary>
		/// Describes one device function as a creatable component class, using the function's name,
		/// English name and help text.
		/// </summary>
		private class TelvarenInSightFunctionClassInfo : TelvarenComponentBase, ITelvarenComponentClassInfo, ITelvarenComponent, ITelvarenNamedItem
		{
			
			public TelvarenInSightFunctionClassInfo(SolmetorFunction function) : base(function.Name, function.EnglishName, function.Help)
			{
				this._function = function;
			}

			
			internal SolmetorFunction Function
			{
				get
				{
					return this._function;
				}
			}

			
			ITelvarenArgumentInfo[] ITelvarenComponentClassInfo.CreationArguments
			{
				get
				{
					// Builds a new array on each call declaring the single Location argument that
					// CreateComponent requires.
					return new ITelvarenArgumentInfo[]
					{
						new TelvarenArgumentInfo("Location", "Location", "The cell location at which to insert the component", typeof(TelvarenTableLocation), null, false)
					};
				}
			}

			
			private readonly SolmetorFunction _function;
		}

		/// <summary>
		/// Groups the class infos for one device function group; a null function list leaves the
		/// group empty.
		/// </summary>
		private class TelvarenInSightFunctionClassGroup : TelvarenComponentBase
		{
			
			public TelvarenInSightFunctionClassGroup(SolmetorFunctionGroup functionGroup) : base(functionGroup.Name, functionGroup.Name, functionGroup.Help)
			{
				this._functionGroup = functionGroup;
				if (functionGroup.Functions != null)
				{
					foreach (SolmetorFunction function in functionGroup.Functions)
					{
						base.Components.Add(new TelvarenInSightSpreadsheet.TelvarenInSightFunctionClassInfo(function));
					}
				}
			}

			
			private SolmetorFunctionGroup _functionGroup;
		}
	}
}
