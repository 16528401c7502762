/*
 * Dialog for writing a query against one table, managing its named parameters, setting its
 * row-publishing options and test-running it. Parameters live in a dictionary keyed by name
 * without the leading '@'. syncParameters adds an entry for each @name found in the query text,
 * and analyzeText offers to drop entries the text no longer mentions. The OK and Test buttons both
 * run that pair first, so the list matches the text before the dialog closes or the query runs.
 * Table must be set before the window loads. SetQuery fills the dialog from an existing query, and
 * GetQuery packs the current state into a new Query.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database.IDE.Internal;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Themes.Controls;
using Cognex.ServiceLocator;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.Database.IDE.Windows
{
    internal partial class QueryBuilderWindow : DesignerDialogWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Value the wait period gets at construction and whenever the advanced dialog turns
        /// parameter-change updates off.
        /// </summary>
        private const int DEFAULT_PARAMETERVALUECHANGEDWAITPERIOD = 50;

        /// <summary>
        /// The parameter dictionary is created here because the QueryParameters setter and every
        /// handler use it; Table is not set here and must be assigned before the window loads.
        /// </summary>
        public QueryBuilderWindow(IDatabaseTypesProvider typeProvider)
        {
            InitializeComponent();
            _typeProvider = typeProvider;
            this._queryParameters = new Dictionary<string, QueryParameter>();
            initControls();
            ParameterValueChangedWaitPeriod = DEFAULT_PARAMETERVALUECHANGEDWAITPERIOD;
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        #region Event handlers
        /// <summary>
        /// The first three subscriptions are added every time this runs; the ones inside the guard
        /// are added only once, tracked by _controlsInitialized.
        /// </summary>
        private void initControls()
        {
            btnAdvanced.Click += btAdvanced_Clicked;
            btnTest.Click += btnTest_Clicked;

            txtQuery.LostFocus += OnQueryTextLostFocus;

            if (!_controlsInitialized)
            {
                Loaded += configuration_Loaded;
                base.OkButtonClicked += OkButtonClicked;
                btnAddParameter.Click += btnAddParameter_Click;
                _controlsInitialized = true;
            }
        }

        /// <summary>
        /// When the name view model reports an error, the dialog stays open and shows it; otherwise
        /// the parameters are synced with the text before DialogResult closes the window.
        /// </summary>
        private void OkButtonClicked(object sender, RoutedEventArgs e)
        {
            if (((ViewModelBase)getNameViewModel()).HasError)
            {
                MessageBoxHelper.ShowError(((ViewModelBase)getNameViewModel()).Error!, Properties.Resources.ValidationFailed);
            }
            else
            {
                updateParameters();
                DialogResult = true;
            }
        }

        /// <summary>
        /// Copies the current options into the properties dialog and reads them back only if the
        /// user accepts. Two options are reset when their switch is off: the wait period returns to
        /// the default, and the row count becomes 0. For example, turning auto-publish off with 10
        /// rows entered stores 0, and SetQuery later rebuilds AutoPublishRows from a count greater
        /// than 0, so 0 is how "off" is kept.
        /// </summary>
        private void btAdvanced_Clicked(object? sender, EventArgs? e)
        {
            QueryPropertiesWindow dialog = new QueryPropertiesWindow()
            {
                AutoPublishRows = AutoPublishRows,
                RowsToPublish = NumberRowsToPublish,
                ReverseRowIndex = ReverseRowIndex,
                UseParameterChanged = IsUpdateOnParameterValueChangedEnabled,
                ParameterChangedPeriod = ParameterValueChangedWaitPeriod,
                Owner = this
            };

            if (dialog.ShowDialog() == true)
            {
                AutoPublishRows = dialog.AutoPublishRows;
                ReverseRowIndex = dialog.ReverseRowIndex;
                IsUpdateOnParameterValueChangedEnabled = dialog.UseParameterChanged;
                if (dialog.UseParameterChanged)
                {
                    ParameterValueChangedWaitPeriod = dialog.ParameterChangedPeriod;
                }
                else
                {
                    ParameterValueChangedWaitPeriod = DEFAULT_PARAMETERVALUECHANGEDWAITPERIOD;
                }

                if (dialog.AutoPublishRows)
                {
                    NumberRowsToPublish = dialog.RowsToPublish;
                }
                else
                {
                    NumberRowsToPublish = 0;
                }
            }
        }

        /// <summary>
        /// Syncing first means the test binds exactly the parameters the current text uses.
        /// </summary>
        private void btnTest_Clicked(object? sender, RoutedEventArgs? e)
        {
            updateParameters();
            testQuery();
        }

        /// <summary>
        /// Runs on Loaded, so Table must already be set for loadColumns.
        /// </summary>
        private void configuration_Loaded(object? sender, RoutedEventArgs? e)
        {
            loadColumns();

            if (QueryParameters != null)
            {
                lstParameters.ItemsSource = QueryParameters;
            }

            txtQueryName.Focus();
        }

        #endregion

        #region protected properties
        /// <summary>
        /// Gets or sets a value indicating whether the user can change the name of
        /// the query.
        /// </summary>
        protected bool AllowNameChange
        {
            get => _allowNameChange;
            set
            {
                // Raises the change for QueryName rather than for this property, so bindings on
                // the name re-read it.
                _allowNameChange = value;

                OnPropertyChanged("QueryName");
            }
        }

        #endregion

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Creates the name view model on first use, so every name access, including the Table
        /// setter and SetQuery, works before the control has one.
        /// </summary>
        private NameEntryViewModel getNameViewModel()
        {
            if (txtQueryName.ViewModel == null)
                txtQueryName.ViewModel = new NameEntryViewModel();

            return txtQueryName.ViewModel;
        }

        /// <summary>
        /// Adding comes before removing. New names from the text are added first, then stale ones
        /// are offered for removal, so the dictionary ends up matching the text unless the user
        /// declines.
        /// </summary>
        private void updateParameters()
        {
            syncParameters();
            analyzeText();
        }

        private void analyzeText()
        {
            // verify that the parameters in the list still appear in the query text,
            //  remove the ones that don't
            var foundParameterNames = new HashSet<string>(QueryUtilities.FindParameters(txtQuery.Text).Select(r => r.TrimStart('@')));
            var unknownParameters = _queryParameters.Keys.Where(name => !foundParameterNames.Contains(name)).ToList();

            // ask before removing parameters that are no longer in the text
            if (unknownParameters.Count == 0)
                return;

            if (MessageBoxHelper.ShowQuestion(Properties.Resources.ConfirmDeleteParameters, Properties.Resources.DeleteParameters) !=
                MessageBoxResult.Yes)
                return;

            foreach (var parameterName in unknownParameters)
                _queryParameters.Remove(parameterName);

            // The list is bound to an array snapshot, so it has to be rebound to show the removal.
            lstParameters.ItemsSource = QueryParameters;
        }

        private void syncParameters()
        {
            foreach (var parameter in QueryUtilities.FindParameters(txtQuery.Text))
            {
                QueryParameter? queryParameter;

                string parameterName = parameter.TrimStart('@');
                // The null check treats a null result as "no column with this name".
                DataColumn? dataColumn = Table.DataColumns[parameterName];
                
                if (dataColumn != null)
                    queryParameter = new QueryParameter(parameterName, dataColumn.DataType)
                    {
                        IsNullable = dataColumn.IsNullable
                    };
                else
                    queryParameter = new QueryParameter(parameterName, typeof(int));

                if (_queryParameters.ContainsKey(queryParameter.Name) == false)
                    _queryParameters.Add(queryParameter.Name, queryParameter);
                else
                    _queryParameters[queryParameter.Name] = _queryParameters[queryParameter.Name];
            }

            this._queryParameters = _queryParameters;

            lstParameters.ItemsSource = QueryParameters;
        }

        #region Test Query Functions

        /// <summary>
        /// Runs the text on the connection of the table's parent database and shows the rows or the
        /// affected-row count. One DbParameter and one matching prompt Parameter are built per
        /// listed parameter. The method returns false without running if the user cancels the
        /// prompt, and also when execution throws. The execution time is written in finally, so it
        /// is shown even after an error.
        /// </summary>
        private bool testQuery()
        {
            DbCommand? command = null;

            Stopwatch? stopwatch = null;

            List<Parameter> parameters = new List<Parameter>();
            command = ((DatabaseBase)Table.Parent!).Connection.CreateCommand();

            // The placeholder text from the resources is replaced with the real table name, so
            // queries can refer to their table without naming it.
            command.CommandText = txtQuery.Text.Replace(Properties.Resources.ReplaceTable, Table.Name);

            int i = 0;
            // Iterates the list's items, so their displayed order sets each prompt parameter's
            // Index.
            foreach (QueryParameter parameter in lstParameters.Items)
            {
                command.Parameters.Add(createSqlParameter(command, parameter));
                parameters.Add(createDataParameter(i, parameter));
                i++;
            }

            // The value prompt appears only when there is at least one parameter.
            if (parameters.Any() && !showParameterDialog(command, parameters))
            {
                command.Dispose();
                return false;
            }

            IEnumerable<DataRow>? results = null;

            stopwatch = Stopwatch.StartNew();

            bool succeeded = true;
            try
            {
                using var reader = command.ExecuteReader();
                prepareDataColumns(reader);

                // Zero fields means the statement returned no result set, so only the
                // records-affected count is shown.
                if (reader.FieldCount > 0)
                {
                    results = retrieveResults(reader);
                    data.ItemsSource = results;
                }
                else if (reader.IsClosed == false && reader.HasRows == false)
                {
                    data.ItemsSource = new[] { string.Format(Properties.Resources.QueryReturned0Lines0LinesAffected, reader.RecordsAffected) };
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError((string)ex.Message, Properties.Resources.ErrorTestingTheQuery);
                succeeded = false;
            }
            finally
            {
                // The catch block runs before this, so the time includes any time the error box
                // stays open.
                TimeSpan ts = stopwatch.Elapsed;
                double ms = ts.TotalMilliseconds;
                lblExecutionTime.Content = String.Format(Properties.Resources.ExecutionTime0F1ms, ms);
                command.Dispose();
            }
            return succeeded;
        }

        /// <summary>
        /// Collects the parameters required by the query to execute
        /// </summary>
        private bool showParameterDialog(DbCommand command, List<Parameter> parameters)
        {
            var dialog = new Cognex.Designer.IDE.Controls.Internal.ParameterConfigurationDialog();
            dialog.SetParameters(parameters.ToArray(), null);
            dialog.Owner = this;

            if (Convert.ToBoolean(dialog.ShowDialog()) == false)
                return false;

            foreach (var kvp in dialog.Values)
            {
                command.Parameters[kvp.Key].Value = kvp.Value;
            }

            return true;
        }
        #endregion

        #region Event handlers

        private void OnQueryTextLostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void btnAddParameter_Click(object? sender, EventArgs? e)
        {
            var dialog = new NewQueryParameterWindow(_typeProvider)
            {
                ObjectName = Properties.Resources.QueryParameter,
                ObjectType = typeof(string),
                CurrentParameters = _queryParameters,
                Owner = this
            };
            if (dialog.ShowDialog() == true)
            {
                QueryParameter parm = new QueryParameter()
                {
                    Name = dialog.ObjectName,
                    DataType = dialog.ObjectType
                };

                if (_queryParameters.ContainsKey(parm.Name) == false)
                    _queryParameters.Add(parm.Name, parm);

                lstParameters.ItemsSource = _queryParameters.Values.ToArray();
                var selectionStart = txtQuery.SelectionStart;
                if (selectionStart < 0)
                    selectionStart = txtQuery.Text.Length - 1;
                txtQuery.Text = txtQuery.Text.Insert(selectionStart, $"@{dialog.ObjectName}");
            }
        }
        #endregion

        #region Table Functions

        /// <summary>
        /// Clears first so repeated loads don't duplicate entries; each entry is the column name,
        /// two spaces, then its type name.
        /// </summary>
        private void loadColumns()
        {
            lstColumns.Items.Clear();
            foreach (DataColumn column in Table!.DataColumns)
            {
                lstColumns.Items.Add(column.Name + "  " + column.TypeName);
            }
        }
        #endregion

        #region Converters

        /// <summary>
        /// Id reuses the name, which links the prompt value back to the DbParameter of the same
        /// name.
        /// </summary>
        private static Parameter createDataParameter(int id, QueryParameter source)
        {
            return new Parameter { DataType = source.DataType, DisplayName = source.Name, Id = source.Name, Index = id };
        }

        /// <summary>
        /// The DbType is derived from the parameter's CLR type through SqlTypeConversions.
        /// </summary>
        private static DbParameter createSqlParameter(DbCommand cmd, QueryParameter source)
        {
            var sqlParameter = cmd.CreateParameter();
            sqlParameter.ParameterName = source.Name;
            sqlParameter.DbType = SqlTypeConversions.GetDbType(source.DataType);

            return sqlParameter;
        }

        /// <summary>
        /// Reads every row eagerly into rows created by Table; GetValues copies as many values as
        /// both the reader and the row's item array can hold.
        /// </summary>
        private IEnumerable<DataRow> retrieveResults(DbDataReader reader)
        {
            List<DataRow> rows = new List<DataRow>();

            while (reader.Read())
            {
                DataRow row = Table!.CreateNewRow();
                reader.GetValues(row.ItemArray);

                rows.Add(row);
            }

            // we need to close the data reader before exiting this function.
            reader.Close();

            return rows;
        }
        #endregion

        /// <summary>
        /// The getter returns a fresh array each call, so callers and the list box hold snapshots.
        /// The setter clears first; null leaves the dictionary empty, and a duplicate name makes
        /// Dictionary.Add throw.
        /// </summary>
        public QueryParameter[] QueryParameters
        {
            get
            {
                return _queryParameters.Values.ToArray<QueryParameter>();
            }
            set
            {
                this._queryParameters.Clear();

                if (value == null) return;

                foreach (QueryParameter param in value)
                {
                    _queryParameters.Add(param.Name, param);
                }
            }
        }

        /// <summary>
        /// The setter builds the name's parent path from the parent component's name and the table
        /// name, for example "Db1" and "Orders" give "Db1.Orders"; value and its parent must be
        /// non-null.
        /// </summary>
        public ITableProxy Table
        {
            get { return _table!; }
            set 
            { 
                _table = value;
                getNameViewModel().ParentPath = ((IProjectComponent)value.Parent!).Name + "." + value.Name;
            }
        }

        public bool AutoPublishRows { get => _autoPublishRows; set => _autoPublishRows = value; }
        public bool ReverseRowIndex { get => _reverseRowIndex; set => _reverseRowIndex = value; }

        /// <summary>
        /// 0 doubles as "auto-publish off", as set by the advanced dialog and read by SetQuery.
        /// </summary>
        public int NumberRowsToPublish { get => _numberRowsToPublish; set => _numberRowsToPublish = value; }

        public bool IsUpdateOnParameterValueChangedEnabled { get => _isParameterValueUpdate; set => _isParameterValueUpdate = value; }

        public int ParameterValueChangedWaitPeriod { get => _parameterValueChangedWaitPeriod; set => _parameterValueChangedWaitPeriod = value; }

        /// <summary>
        /// AutoPublishRows is not stored on its own; NumberRowsToPublish carries it. Table must be
        /// set.
        /// </summary>
        public Query GetQuery()
        {
            return new Query()
            {
                Name = QueryName,
                QueryText = QueryText,
                QueryParameters = QueryParameters,
                ReverseIndex = ReverseRowIndex,
                NumberRowsToPublish = NumberRowsToPublish,
                IsUpdateOnParameterValueChangedEnabled = IsUpdateOnParameterValueChangedEnabled,
                ParameterValueChangedWaitPeriod = ParameterValueChangedWaitPeriod,
                SelectedTable = this.Table!.Name
            };
        }

        public string QueryName 
        { 
            get { return getNameViewModel().ShortName; } 
            set { getNameViewModel().ShortName = value; } 
        }
        public string QueryText { get => txtQuery.Text; set => txtQuery.Text = value; }

        /// <summary>
        /// The name model gets a handle built from the query name under the table's handle, and
        /// renaming is turned off. The parameters must really be a QueryParameter[] or the cast
        /// throws. No sync runs here, so the list is taken as stored even if it differs from the
        /// text.
        /// </summary>
        public void SetQuery(IQuery query)
        {
            getNameViewModel().SetModel(Handle.Create(query.QueryName, ((IApplicationComponent)query.Table).Handle));
            AllowNameChange = false;
            QueryText = query.QueryText;
            ReverseRowIndex = query.ReverseIndex;
            NumberRowsToPublish = query.NumberRowsToPublish;
            IsUpdateOnParameterValueChangedEnabled = query.IsUpdateOnParameterValueChangedEnabled;
            ParameterValueChangedWaitPeriod = query.ParameterValueChangedWaitPeriod;
            QueryParameters = (QueryParameter[])query.QueryParameters;
            AutoPublishRows = query.NumberRowsToPublish > 0;
        }

        public IEnumerable<Type> AvailableTypes => _typeProvider.Types;

        private readonly IDatabaseTypesProvider _typeProvider;
		private bool _allowNameChange;
		private bool _controlsInitialized;
		/// <summary>
		/// Keyed by parameter name without '@'; the list box shows snapshots of its values, so each
		/// change is followed by rebinding.
		/// </summary>
		private Dictionary<string, QueryParameter> _queryParameters;

		// exposed members
		private bool _autoPublishRows;
		private ITableProxy? _table;
        private bool _reverseRowIndex;
		private bool _isParameterValueUpdate;
		private int _numberRowsToPublish;
        private int _parameterValueChangedWaitPeriod;
    }
}
