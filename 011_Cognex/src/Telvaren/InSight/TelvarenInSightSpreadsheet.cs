using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.InSight;
using Cognex.Telvaren.Properties;
using Cognex.Telvaren.UserInterface;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.Telvaren.InSight
{
    /// <summary>
    /// Represents a spreadsheet on an InSight device.
    /// </summary>
    class TelvarenInSightSpreadsheet : TelvarenComponentBase, ITelvarenServiceProvider, ITelvarenComponentFactoryService, ITelvarenToolResult
    {
        #region Private Members

        /// <summary>
        /// Instance of subclassed TelvarenComponentClassInfo implement ITelvarenComponentClassInfo for InSight function
        /// </summary>
        class TelvarenInSightFunctionClassInfo : TelvarenComponentBase, ITelvarenComponentClassInfo
        {
            private readonly SolmetorFunction _function; 

            /// <summary>
            /// Constructor required to set the creation arguments for the function.
            /// </summary>
            /// <param name="function"></param>
            public TelvarenInSightFunctionClassInfo(SolmetorFunction function): base(function.Name, function.EnglishName, function.Help)
            {
                _function = function;
            }

            internal SolmetorFunction Function
            {
                get
                {
                    return _function;
                }
            }

            #region ITelvarenComponentClassInfo Members

            /// <summary>
            /// Insertion takes exactly one argument, an TelvarenTableLocation. CreateComponent
            /// checks for it at index 0.
            /// </summary>
            ITelvarenArgumentInfo[] ITelvarenComponentClassInfo.CreationArguments
            {
                get {
                    return new ITelvarenArgumentInfo[] 
                    {
                        new TelvarenArgumentInfo("Location"
                                       , "Location"
                                       , "The cell location at which to insert the component"
                                       , typeof(TelvarenTableLocation)
                                       , null
                                       , false)
                    };
                }
            }

            #endregion

        }

        // class to represent function class groups, will have many class infos (functions within)
        class TelvarenInSightFunctionClassGroup : TelvarenComponentBase
        {
            public TelvarenInSightFunctionClassGroup(SolmetorFunctionGroup functionGroup)
                : base(functionGroup.Name, functionGroup.Name, functionGroup.Help)
            {
                _functionGroup = functionGroup;
                
                // need to load function class info within the list of function
                if (functionGroup.Functions != null)
                {
                    foreach (SolmetorFunction function in functionGroup.Functions)
                    {
                        base.Components.Add(new TelvarenInSightFunctionClassInfo(function));
                    }

                }
            }

            private SolmetorFunctionGroup _functionGroup;
        }

        private readonly List<TelvarenInSightCellTable> _cellTables = new List<TelvarenInSightCellTable>();
        private TelvarenComponentList _creatableComponentClasses;
        private TelvarenInSightSystem _inSightSystem;
        private SolmetorResultSet _resultSet;
        private TelvarenInSightCellTable _allCells;
        private ExpressionEventArgs _expressionArgs;

        #endregion

        #region Constructors, Destructors, and Factory Methods...

        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        /// <param name="inSightSystem">A pointer to the <see cref="TelvarenInSightSystem"/> that is creating this instance.</param>
        public TelvarenInSightSpreadsheet(TelvarenInSightSystem inSightSystem)
            : base("Spreadsheet", "Spreadsheet", "Spreadsheet")
        {
            if (inSightSystem != null)
            {
                // Without a system, _resultSet stays null, and the Cells getter would throw
                // because it reads _resultSet when it builds the table.
                Update(inSightSystem, inSightSystem.SolmetorInSight.Results);
            }
        }

        /// <summary>
        /// Get a reference to a cell table.
        /// </summary>
        public ITelvarenTable Cells
        {
            get
            {
                if (_allCells == null)
                {
                    // The anchor is the last valid sheet, column and row, so the range spans every
                    // cell. For example 2 sheets, 26 columns and 400 rows give the anchor (1, 25,
                    // 399).
                    TelvarenTableLocation archorLocation = new TelvarenTableLocation(
                        _resultSet.JobInfo.SheetInfo.Length - 1,
                        _resultSet.ProcessorConstants.SpreadsheetColumns - 1,
                        _resultSet.ProcessorConstants.SpreadsheetTotalRows - 1);
                    TelvarenTableRange range = new TelvarenTableRange(new TelvarenTableLocation(0, 0, 0), archorLocation);
                    _allCells = new TelvarenInSightCellTable(new TelvarenNamedItem("AllCells", "All Cells", "Contains all cells in the entire spreadsheet"), this,
                                                        range, null, null);
                    // UpdateCells returns early while _allCells is null, so it must run after the
                    // assignment above for the new table to receive data.
                    UpdateCells();
                }

                return _allCells;
            }
        }

        #endregion

        #region Properties...

        /// <summary>
        /// Is this spreadsheet connected to an In-Sight device?
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return _inSightSystem != null;
            }
        }

        #endregion

        #region ITelvarenSpreadsheet Members
 
        /// <summary>
        /// Create a cell table within this spreadsheet.
        /// </summary>
        public ITelvarenTable CreateCellTable(TelvarenTableRange range, TelvarenTableConfiguration config)
        {
            // Each table is tracked until it is disposed, so UpdateCells can refresh it.
            // Table_Disposed removes it from the list.
            var table = new TelvarenInSightCellTable(new TelvarenNamedItem("Cells", "Cells", null), this, range, (TelvarenInSightCellTable)Cells, config);
            table.Update(_inSightSystem, _resultSet);
            table.Disposed += Table_Disposed;
            _cellTables.Add(table);
            return table;
        }

        public ITelvarenTable CreateCellTable(TelvarenTableRange range, TelvarenTableConfiguration config, AuthorizationType authType)
        {
            var table = new TelvarenInSightCellTable(new TelvarenNamedItem("Cells", "Cells", null), this, range, (TelvarenInSightCellTable)Cells, config);
            // With ReadOnDeviceSelection the table is updated with no system, so it gets result
            // values but no live device link.
            table.Update(authType == AuthorizationType.ReadOnDeviceSelection ? null : _inSightSystem, _resultSet);
            table.Disposed += Table_Disposed;
            _cellTables.Add(table);
            return table;
        }

        public TelvarenTableRange GetCustomViewRange()
        {
            if (_resultSet == null || _resultSet.JobInfo == null)
            {
                return TelvarenTableRange.Empty;
            }

            SolmetorCellRange solmetorRange = ((ISolmetorSheet)_resultSet.JobInfo).CustomView.ActiveRange;
            // When the active custom view covers the whole processor spreadsheet, it counts as no
            // custom view and Empty is returned.
            if (solmetorRange == _resultSet.ProcessorConstants.SpreadsheetRange)
            {
                return TelvarenTableRange.Empty;
            }
            return  TelvarenInSightConvert.ToTelvarenTableRange(solmetorRange);
        }

        public TelvarenTableRange GetCustomViewRangeFor(int sheetIndex)
        {
            var range = TelvarenTableRange.Empty;
            // For Sheet 0 Updated to check that custom view is defined.
            if ((_resultSet == null || _resultSet.JobInfo == null))
            {
                return range;                
            }

            ISolmetorSheet sheet = _resultSet.JobInfo.GetSheet(sheetIndex);
            // An undefined custom view or a missing sheet yields Empty instead of a range.
            if (sheet != null && sheet.CustomView.IsDefined)
            {
                range = TelvarenInSightConvert.ToTelvarenTableRange(sheet.CustomView.ActiveRange);
            }
            return range;
        }
        #endregion

        #region ITelvarenInsightSpreadsheetFactory Members

        /// <summary>
        /// Gets a list of the component classes that can be created within the spreadsheet.
        /// </summary>
        ITelvarenComponentList ITelvarenComponentFactoryService.CreatableComponentClasses
        {
            get
            {
                if (!IsConnected)
                {
                    return new TelvarenComponentList();
                }

                // The function list is built once per instance and cached. The cached list stays
                // in use even if the system is later replaced through Update.
                if (_creatableComponentClasses == null)
                {
                    SolmetorFunctionGroup[] functionGroups = _inSightSystem.SolmetorInSight
                                .GetInternalIsp().FunctionTable.Groups;

                    _creatableComponentClasses = new TelvarenComponentList();
                    for (int index = 0; index < functionGroups.Length; index++)
                    {
                        _creatableComponentClasses.Add(new TelvarenInSightFunctionClassGroup(functionGroups[index]));
                    }

                    _creatableComponentClasses.IsReadOnly = true;
                }

                return _creatableComponentClasses; 
            }
        }

        event EventHandler ITelvarenComponentFactoryService.CreatableComponentClassesChanged
        {
            // The creatable classes never change while connected, so subscriptions are ignored and
            // the event is never raised.
            add { }
            remove { }
        }

        /// <summary>
        /// Create an instance of the specified class.
        /// </summary>
        /// <param name="classInfo">Class info object defining the component that should be created.</param>
        /// <param name="arguments">Additional arguments required by the component at creation time.</param>
        object ITelvarenComponentFactoryService.CreateComponent(ITelvarenComponentClassInfo classInfo, object[] arguments)
        {
            // Insert expression into spreadsheet.
            ThrowIfDisconnected();

            // Retrieve the function from the instance of the TelvarenComponentClassInfo
            TelvarenInSightFunctionClassInfo functionClassInfo = classInfo as TelvarenInSightFunctionClassInfo;
            // The type test uses classInfo itself, so a null or foreign class info is rejected
            // before functionClassInfo is dereferenced.
            if (!(classInfo is TelvarenInSightFunctionClassInfo)) 
                throw new ArgumentException("Unable to create an instance of the specified component class.");
            SolmetorFunction function = functionClassInfo.Function;

            if (arguments.Length < 1 || !(arguments[0] is TelvarenTableLocation))
            {
                throw new ArgumentException("Missing required argument 'Location'");
            }
            
                TelvarenTableLocation location = (TelvarenTableLocation)arguments[0];
            // Reading Cells here is done only for its side effect of creating _allCells; the value is discarded.
            _ = Cells;

            if (!_allCells.TableRange.Contains(location))
            {
                throw new ArgumentException("Invalid table location", "location");
            }

            _expressionArgs = null;
            // The handler is attached before the request is sent, so a reply that arrives at once
            // is not missed. The handler detaches itself.
            _inSightSystem.SolmetorInSight.GetInternalIsp().Expression += Insert_Expression;
            _inSightSystem.SolmetorInSight.GetInternalIsp()
                    .SendRunSingleInit(TelvarenInSightConvert.ToSolmetorCellLocation(location), function.Name);

            int maxAttempts = 1000;
            // The loop waits up to about 10 s, pumping messages so the Expression event can arrive
            // on the UI thread. If it never arrives, the handler is detached, the single-run mode
            // is cancelled and a timeout is reported.
            while (_expressionArgs == null && --maxAttempts > 0)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            if (_expressionArgs == null)
            {
                _inSightSystem.SolmetorInSight.GetInternalIsp().Expression -= Insert_Expression;
                _inSightSystem.SolmetorInSight.GetInternalIsp().SendRunSingleCancel();
                throw new TimeoutException("No expression was received from the In-Sight system.");
            }
            string expression = _expressionArgs.Expression.Expression;

            _inSightSystem.SolmetorInSight.SetExpression(TelvarenInSightConvert.ToSolmetorCellLocation(location), expression, true);

            maxAttempts = 1000;
            ITelvarenSpreadsheetCell element = null;
            // The loop polls for up to about 10 s until the cell shows the new expression. On
            // timeout it returns whatever the last read gave, possibly null or stale.
            while (maxAttempts-- > 0)
            {
                InSight.AcceptUpdate();
                element = _allCells[location];
                if (element != null && element.ExpressionText == expression)
                {
                    break;
                }

                Application.DoEvents();
                Thread.Sleep(10);
            }
            return element;
        }

        #endregion                                  


        /// <summary>
        /// Handles Cognex.InSight.Internal.SolmetorInternalIsp.Expression event of target Cognex.InSight.Internal.SolmetorInternalIsp
        /// </summary>
        private void Insert_Expression(object sender, ExpressionEventArgs e)
        {
            if (IsConnected)
            {
                // The single-run init is cancelled once its expression is received, so the device
                // does not stay in that mode.
                _inSightSystem.SolmetorInSight.GetInternalIsp().SendRunSingleCancel();
                _inSightSystem.SolmetorInSight.GetInternalIsp().Expression -= Insert_Expression;
                _expressionArgs = e;
            }
        }

        /// <summary>
        /// Returns a flag indicating whether or not a component has been successfully validated.
        /// </summary>
        public TelvarenStatusLevel StatusLevel
        {
            // With no results yet, the status reports Verified, while StatusMessage reports that
            // results are awaited.
            get { return _resultSet != null ? (TelvarenStatusLevel)_resultSet.StatusLevel : TelvarenStatusLevel.Verified; }
        }

        /// <summary>
        /// Returns a string containing run-time status information about the component.
        /// </summary>
        /// <value></value>
        public string StatusMessage
        {
            get
            {
                if (_resultSet == null)
                {
                    return Strings.WaitingForNewResults;
                }
                return null;
            }
        }

        #region Internal Operations...

        /// <summary>
        /// Gets the cell tables created within this spreadsheet.
        /// </summary>
        internal List<TelvarenInSightCellTable> GetCellTables()
        {
            return _cellTables;
        }

        /// <summary>
        /// Gets the live InSight device that this instance is connected to (or null if this instance is
        /// not attached to a live device).
        /// </summary>
        internal TelvarenInSightSystem InSight
        {
            get
            {
                return _inSightSystem;
            }
        }

        internal SolmetorResultSet SolmetorResultSet
        {
            get
            {
                return _resultSet;
            }
        }

        internal TelvarenTableLocation CurrentLocation
        {
            get
            {
                try
                {
                    if (InSight != null && InSight.SolmetorInSight != null)
                    {
                        SolmetorCellLocation cell
                            = ((ISolmetorSheet)InSight.SolmetorInSight.GetInternalIsp().JobInfo).CurrentView.CurrentLocation;
                        // The location is built from column and row, and the setter passes row and
                        // column to SolmetorCellLocation. The two constructors take their arguments in
                        // opposite order.
                        return new TelvarenTableLocation(cell.Column, cell.Row);
                    }
                }
                catch (Exception ex)
                {
                    TelvarenTrace.TraceError("@Get of property CurrentLocation failed: " + ex.Message);
                }
                // Any failure, or no system, gives (0, 0) instead of throwing.
                return new TelvarenTableLocation(0, 0);
            }
            set
            {
                try
                {
                    ((ISolmetorSheet)InSight.SolmetorInSight.GetInternalIsp().JobInfo).CurrentView.CurrentLocation
                        = new SolmetorCellLocation(value.Row, value.Column);
                }
                catch (Exception ex)
                {
                    TelvarenTrace.TraceError("@Set of property CurrentLocation failed: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Event handler for the Disposed event of the SpreadsheetTable class
        /// </summary>
        /// <param name="sender">Sender causing this event</param>
        /// <param name="e">Event data</param>
        private void Table_Disposed(object sender, EventArgs e)
        {
            _cellTables.Remove((TelvarenInSightCellTable)sender);
        }


        /// <summary>
        /// Ensures that this spreadsheet is still connected to live data,
        /// throwing an exception if not.
        /// </summary>
        internal void ThrowIfDisconnected()
        {
            if (!IsConnected)
            {
                const string msg = "This operation is not valid because the spreadsheet is not connected to an In-Sight system.";
                throw new InvalidOperationException(msg);
            }
        }

        /// <summary>
        /// Update the state of this spreadsheet.
        /// </summary>
        /// <param name="insightSystem">The insight system the values are for</param>
        /// <param name="results">Results of vision tools.</param>
        internal void Update(TelvarenInSightSystem insightSystem, SolmetorResultSet results)
        {
            _inSightSystem = insightSystem;
            _resultSet = results;
            UpdateCells();
        }

        #region Private Operations...
        private void UpdateCells()
        {
            if (_allCells != null)
            {
                // This needs _resultSet to be non-null whenever _allCells exists.
                int iCount = _resultSet.Cells.Count;
                bool traceVerbose = TelvarenTrace.Switch.TraceVerbose;
                if (traceVerbose)
                {
                    TelvarenTrace.TraceWithTimestamp(">TelvarenInSightSpreadsheet.UpdateCells - {0} cells", iCount);
                }

                _allCells.Update(_inSightSystem, _resultSet);
                // The derived tables are refreshed only while live acquisition is not operational.
                // During live acquisition only the all-cells table is updated here.
                if (IsConnected && _inSightSystem.LiveAcquisition != TelvarenCondition.Operational)
                {
                    foreach (TelvarenInSightCellTable table in _cellTables)
                    {
                        table.Update(_inSightSystem, _resultSet);
                    }
                }

                if (traceVerbose)
                {
                    TelvarenTrace.TraceWithTimestamp("<TelvarenInSightSpreadsheet.UpdateCells");
                }

            }
        }
        #endregion
        #endregion
    }
}
