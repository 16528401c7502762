namespace Cognex.Designer.Database.IDE.Windows
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Data.Common;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.ObjectModel.Internal;
  using Cognex.Designer.Database.IDE.Internal;
  using Cognex.Designer.Database.Internal;
  using Cognex.Designer.Database.Services.Internal;
  using Cognex.Designer.IDE.Controls.Internal;
  using Cognex.Designer.Themes.Controls;
  using Cognex.Designer.UI.Utils;
  using Internal;

  /// <summary>
  /// Interaction logic for QueryBuilder.xaml
  /// </summary>
  internal partial class QueryBuilderWindow : DesignerDialogWindow, INotifyPropertyChanged
  {
    private readonly IDatabaseTypesProvider _typesProvider;
    private bool _allowNameChange;
    private Dictionary<string, QueryParameter> _queryParameters;
    private bool _viewInitialized;
    private ITableProxy _selectedTable;
    private PropertyChangedEventHandler _changedEventHandler;

    /// <summary>
    /// Initializes a new instance of the <see cref="QueryBuilderWindow"/> class.
    /// </summary>
    internal QueryBuilderWindow()
    {
      InitializeComponent();
      _queryParameters = new Dictionary<string, QueryParameter>();

      this.InitializeView();
    }

    /// <summary>
    /// The event raised when a property changes
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        PropertyChangedEventHandler changedEventHandler = _changedEventHandler;
        PropertyChangedEventHandler comparand;
        do
        {
          comparand = changedEventHandler;
          // Lock-free add: the combined delegate is stored only if the field still holds the
          // handler that was read; if another thread changed it in between, the loop retries with
          // the newer value, so no subscription is lost.
          changedEventHandler = System.Threading.Interlocked.CompareExchange(
            ref _changedEventHandler,
            (PropertyChangedEventHandler)Delegate.Combine(comparand, value),
            comparand);
        }
        while (changedEventHandler != comparand);
      }

      remove
      {
        PropertyChangedEventHandler changedEventHandler = _changedEventHandler;
        PropertyChangedEventHandler comparand;
        do
        {
          comparand = changedEventHandler;
          // Same compare-and-swap retry as the add accessor, so a concurrent add or remove is
          // never overwritten by a stale delegate.
          changedEventHandler = System.Threading.Interlocked.CompareExchange(
            ref _changedEventHandler,
            (PropertyChangedEventHandler)Delegate.Remove(comparand, value),
            comparand);
        }
        while (changedEventHandler != comparand);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether auto publish rows is enabled.
    /// </summary>
    public bool AutoPublishRows { get; set; }

    /// <summary>
    /// Gets the types that can be used for parameters.
    /// </summary>
    public IEnumerable<Type> AvailableTypes => _typesProvider.Types;

    /// <summary>
    /// Gets or sets a value indicating whether query will be updated on parameter value change.
    /// </summary>
    public bool IsUpdateOnParameterValueChangedEnabled { get; set; }

    /// <summary>
    /// Gets or sets the number of rows to publish.
    /// </summary>
    public int NumberRowsToPublish { get; set; }

    /// <summary>
    /// Gets or sets the query parameter changed wait period.
    /// </summary>
    public int ParameterValueChangedWaitPeriod { get; set; }

    /// <summary>
    /// Gets or sets the name for the query.
    /// </summary>
    public string QueryName
    {
      get => this.GetNameViewModel().ShortName;
      set => this.GetNameViewModel().ShortName = value;
    }

    /// <summary>
    /// Gets or sets the query parameters.
    /// </summary>
    public QueryParameter[] QueryParameters
    {
      get => _queryParameters.Values.ToArray();

      set
      {
        _queryParameters.Clear();
        if (value == null)
        {
          return;
        }

        foreach (QueryParameter parameter in value)
        {
          // Dictionary.Add throws when two parameters share a name, so the array given here must
          // not repeat a name.
          _queryParameters.Add(parameter.Name, parameter);
        }
      }
    }

    /// <summary>
    /// Gets or sets the query text to test.
    /// </summary>
    public string QueryText
    {
      get => this.txtQuery.Text;
      set => this.txtQuery.Text = value;
    }

    /// <summary>
    /// Gets or sets a value indicating whether to reverse when setting the row index.
    /// </summary>
    public bool ReverseRowIndex { get; set; }

    /// <summary>
    /// Gets or sets the table for this query.
    /// </summary>
    public ITableProxy Table
    {
      get => _selectedTable;

      set
      {
        _selectedTable = value;

        // Table must not be null: its parent and name build the path the name entry uses, for
        // example "Db1.Tables.Parts".
        this.GetNameViewModel().ParentPath = ((IProjectComponent)value.Parent).Name + ".Tables." + value.Name;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to allow name change.
    /// </summary>
    protected bool AllowNameChange
    {
      get => _allowNameChange;

      set
      {
        _allowNameChange = value;

        this.OnPropertyChanged("AllowNameChange");
      }
    }

    /// <summary>
    /// Gets a query object from the information in the query builder dialog.
    /// </summary>
    /// <returns>A new query object.</returns>
    public Query GetQuery()
    {
      Query query = new Query((IPublisher)null);
      query.Name = QueryName;
      {
        query.QueryText = QueryText;
      }

      query.QueryParameters = QueryParameters;
      query.ReverseIndex = ReverseRowIndex;
      query.NumberRowsToPublish = NumberRowsToPublish;
      query.IsUpdateOnParameterValueChangedEnabled = IsUpdateOnParameterValueChangedEnabled;
      query.ParameterValueChangedWaitPeriod = ParameterValueChangedWaitPeriod;

      query.SelectedTable = Table.Name;

      return query;
    }

    /// <summary>
    /// Populates the fields with the passed query.
    /// </summary>
    /// <param name="query">The query object to populate from.</param>
    public void SetQuery(IQuery query)
    {
      this.GetNameViewModel().SetModel(Handle.Create(query.QueryName, ((IApplicationComponent)query.Table).Handle));
      AllowNameChange = false;
      this.QueryText = query.QueryText;
      this.QueryParameters = query.QueryParameters;
      // There is no separate flag stored on the query; auto publishing counts as on whenever more
      // than zero rows are published.
      AutoPublishRows = query.NumberRowsToPublish > 0;
      this.ReverseRowIndex = query.ReverseIndex;
      NumberRowsToPublish = query.NumberRowsToPublish;
      IsUpdateOnParameterValueChangedEnabled = query.IsUpdateOnParameterValueChangedEnabled;
      ParameterValueChangedWaitPeriod = query.ParameterValueChangedWaitPeriod;
    }

    /// <summary>
    /// Accept this event
    /// </summary>
    /// <param name="sender">The sender</param>
    /// <param name="e">The event args</param>
    private void Accept(object sender, RoutedEventArgs e)
    {
      // The dialog closes only when the name validates; parameters are re-read from the text first
      // so the stored set matches the final query.
      if (!((ViewModelBase)this.GetNameViewModel()).HasError)
      {
        this.SetQueryParameters();
        base.DialogResult = true;
      }
      else
      {
        MessageBoxHelper.ShowError(((ViewModelBase)this.GetNameViewModel()).Error, Properties.Resources.ValidationFailed);
      }
    }

    private void BtnAddParameter_Click(object sender, RoutedEventArgs e)
    {
      int insertPos;

      var paramWindow = new NewQueryParameterWindow(_typesProvider);
      paramWindow.ObjectName = "Parameter";
      paramWindow.ObjectType = typeof(string);
      paramWindow.CurrentParameters = _queryParameters;
      paramWindow.Owner = this;
      var showDialogResult = paramWindow.ShowDialog();

      if (showDialogResult != true)
      {
        return;
      }

      // The parameter is inserted at the caret; when SelectionStart is negative it goes one
      // character before the end.
      insertPos = this.txtQuery.SelectionStart;
      if (insertPos < 0)
      {
        insertPos = this.txtQuery.Text.Length - 1;
      }

      this.txtQuery.Text = this.txtQuery.Text.Insert(insertPos, "@" + paramWindow.ObjectName + " ");

      var parameter = new QueryParameter { Name = paramWindow.ObjectName, DataType = paramWindow.ObjectType };
      // A name that already exists is still inserted into the text but is not added a second time,
      // because Dictionary.Add would throw on a duplicate key.
      if (_queryParameters.ContainsKey(parameter.Name))
      {
        return;
      }

      _queryParameters.Add(parameter.Name, parameter);

      this.lstParameters.ItemsSource = _queryParameters.Values.ToArray();
    }

    private void OnAdvancedClick(object sender, RoutedEventArgs e)
    {
      var propertiesWindow = new QueryPropertiesWindow
      {
        AutoPublishRows = this.AutoPublishRows,
        RowsToPublish = this.NumberRowsToPublish,
        ReverseRowIndex = this.ReverseRowIndex,
        UseParameterChanged = this.IsUpdateOnParameterValueChangedEnabled,
        ParameterChangedPeriod = this.ParameterValueChangedWaitPeriod,
        Owner = this
      };
      bool? dialogResult = propertiesWindow.ShowDialog();
      if (dialogResult == true)
      {
        this.AutoPublishRows = propertiesWindow.AutoPublishRows;
        // Turning auto publish off stores zero rows, which SetQuery later reads back as auto
        // publish off.
        if (propertiesWindow.AutoPublishRows)
        {
          this.NumberRowsToPublish = propertiesWindow.RowsToPublish;
        }
        else
        {
          this.NumberRowsToPublish = 0;
        }

        this.ReverseRowIndex = propertiesWindow.ReverseRowIndex;
        this.IsUpdateOnParameterValueChangedEnabled = propertiesWindow.UseParameterChanged;
        if (propertiesWindow.UseParameterChanged)
        {
          this.ParameterValueChangedWaitPeriod = propertiesWindow.ParameterChangedPeriod;
        }
        else
        {
          // With update-on-change off, the wait period is reset to 50 instead of keeping the
          // dialog's value.
          this.ParameterValueChangedWaitPeriod = 50;
        }
      }
    }

    private void TestQuery(object sender, RoutedEventArgs e)
    {
      this.SetQueryParameters();
      this.TestQuery();
    }

    private void UpdateQueryParameters(DbDataReader reader)
    {
      this.data.Columns.Clear();
      for (int i = 0; i < reader.FieldCount; i++)
      {
        var column = new DataGridTextColumn();
        column.Header = reader.GetName(i);
        // Each column binds by position, "[0]", "[1]" and so on, so the result columns must line
        // up with the order of the row's item array.
        column.Binding = new System.Windows.Data.Binding(string.Format("[{0}]", i));
        column.IsReadOnly = true;
        this.data.Columns.Add(column);
      }

      // With no fields and no rows, a single star-width Summary column bound to the whole item is
      // added so the one string in the message row can be shown.
      if (reader.FieldCount == 0 && !reader.HasRows)
      {
        var columnSummary = new DataGridTextColumn() { Header = Properties.Resources.Summary, IsReadOnly = true };
        columnSummary.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
        columnSummary.Binding = new System.Windows.Data.Binding();
        var summaryTextColumn = columnSummary;
        this.data.Columns.Add(summaryTextColumn);
      }
    }

    private static Parameter CreateParameter(int i, QueryParameter queryParameter)
    {
      var parameter = new Parameter();
      parameter.DataType = queryParameter.DataType;
      parameter.DisplayName = queryParameter.Name;
      parameter.Id = queryParameter.Name;
      parameter.Index = i;

      return parameter;
    }

    /// <summary>
    /// Creates a sql parameter from the query parameter
    /// </summary>
    /// <param name="cmd">Referenced command</param>
    /// <param name="queryParameter">Source query to create parameter from</param>
    /// <returns>Database parameter</returns>
    private static DbParameter AddParameter(DbCommand cmd, QueryParameter queryParameter)
    {
      var param = cmd.CreateParameter();
      param.ParameterName = queryParameter.Name;
      param.DbType = SqlTypeConversions.GetDbType(queryParameter.DataType);

      return param;
    }

    /// <summary>
    /// Sets columns from query.
    /// </summary>
    private void SetColumns()
    {
      this.lstColumns.Items.Clear();

      foreach (DataColumn column in this.Table.DataColumns)
      {
        this.lstColumns.Items.Add(column.Name + " " + column.TypeName);
      }
    }

    /// <summary>
    /// Sets the query parameters.
    /// </summary>
    private void SetQueryParameters()
    {
      var queryParameterCollection = new Dictionary<string, QueryParameter>();

      // Parameter names are taken from the query text each time, so a name typed by hand without
      // using Add Parameter is still picked up.
      string[] parameterNames = QueryUtilities.FindParameters(this.txtQuery.Text);

      for (int parameterIndex = 0; parameterIndex < parameterNames.Length; parameterIndex++)
      {
        // Names are found with their leading '@', which is removed so they match the keys stored
        // by Add Parameter.
        string parameterName = parameterNames[parameterIndex].TrimStart(new char[] { '@' });

        QueryParameter queryParameter = null;
        // An existing entry keeps the user's chosen type; otherwise the type comes from a table
        // column of the same name, and int is used when there is none.
        if (_queryParameters.ContainsKey(parameterName))
        {
          queryParameter = _queryParameters[parameterName];
        }
        else
        {
          DataColumn column = this.Table.DataColumns[parameterName];
          if (column != null)
          {
            queryParameter = new QueryParameter(parameterName, column.DataType)
            {
              IsNullable = column.IsNullable
            };
          }
          else
          {
            queryParameter = new QueryParameter(parameterName, typeof(int));
          }
        }

        if (!queryParameterCollection.ContainsKey(queryParameter.Name))
        {
          queryParameterCollection.Add(queryParameter.Name, queryParameter);
        }

        if (queryParameterCollection.ContainsKey(queryParameter.Name))
        {
          queryParameterCollection[queryParameter.Name] = queryParameter;
        }
      }

      this._queryParameters = queryParameterCollection;
      this.lstParameters.ItemsSource = _queryParameters.Values.ToArray();
    }

    private bool TestQuery()
    {
      DbCommand cmd = ((DatabaseBase)Table.Parent).Connection.CreateCommand();

      // The table is referred to inside the query through its database name, and that reference is
      // rewritten to the bare table name before the command runs.
      cmd.CommandText = this.txtQuery.Text.Replace(@"""" + ((IProjectComponent)Table.Parent).Name + @"."" ", Table.Name);

      List<Parameter> cmdParameters = new List<Parameter>();
      int parameterIndex = 0;
      // Parameters come from the list box items, which SetQueryParameters has just refreshed, so
      // the order here is the order of the dictionary values; that position becomes each
      // Parameter's Index.
      foreach (QueryParameter qParam in this.lstParameters.Items)
      {
        cmdParameters.Add(CreateParameter(parameterIndex, qParam));
        // The parameter is created through the command, so its type matches the provider of the
        // table's connection.
        cmd.Parameters.Add(AddParameter(cmd, qParam));
        parameterIndex++;
      }

      // The value dialog is shown only when there is at least one parameter; a parameterless query
      // runs at once.
      if (cmdParameters.Count > 0)
      {
        if (!PromptUserForParameters(cmd, cmdParameters))
        {
          cmd.Dispose();
          return false;
        }
      }

      // Timing starts after the value dialog closes, so the time the user spends typing values is
      // not counted.
      var sw = System.Diagnostics.Stopwatch.StartNew();
      try
      {
        using (var reader = cmd.ExecuteReader())
        {
          UpdateQueryParameters(reader);
          // A query that returns columns is shown as rows; a statement that returns none, such as
          // an update, is shown as a single line with the affected-row count.
          if (reader.FieldCount > 0)
          {
            IEnumerable<DataRow> rows = LoadRows(reader);
            this.data.ItemsSource = rows;
          }
          else if (!reader.IsClosed && !reader.HasRows)
          {
            this.data.ItemsSource = new string[] { string.Format(Properties.Resources.QueryReturned0Lines0LinesAffected, reader.RecordsAffected) };
            reader.Close();
          }
        }
      }
      catch (Exception ex)
      {
        MessageBoxHelper.ShowError(ex.Message, Properties.Resources.ErrorTestingTheQuery);
        return false;
      }
      finally
      {
        // Runs on success, on failure and on the parameter-less path alike, so the label always
        // shows the time of the last attempt, even for a query that threw.
        this.lblExecutionTime.Content = string.Format(Properties.Resources.ExecutionTime0F1ms, sw.Elapsed.TotalMilliseconds);
        cmd.Dispose();
      }

      return true;
    }

    /// <summary>
    /// Loads the rows from the database into an enumerable for our data structure.
    /// </summary>
    /// <param name="reader">The reader to retrieve rows from.</param>
    /// <returns>An enumerable of rows.</returns>
    private IEnumerable<DataRow> LoadRows(DbDataReader reader)
    {
      var rows = new List<DataRow>();
      while (reader.Read())
      {
        var row = Table.CreateNewRow();
        // GetValues fills the array the row already owns, so the query's columns are written over
        // the table's columns in order; a result with a different column layout lands in the wrong
        // fields.
        reader.GetValues(row.ItemArray);
        rows.Add(row);
      }

      reader.Close();
      return rows;
    }

    private void OnPropertyChanged(string propertyName)
    {
      // The handler is copied to a local first so a concurrent unsubscribe cannot turn it null
      // between the check and the call.
      PropertyChangedEventHandler handler = _changedEventHandler;
      if (handler == null)
      {
        return;
      }

      handler(this, new PropertyChangedEventArgs(propertyName));
    }

    private void OnLoad(object sender, RoutedEventArgs e)
    {
      this.SetColumns();

      if (this.QueryParameters != null)
      {
        this.lstParameters.ItemsSource = _queryParameters.Values.ToArray();
      }

      this.txtQueryName.Focus();
    }

    private void TxtQueryTextChanged(object sender, RoutedEventArgs e)
    {
    }

    /// <summary>
    /// Gets the view model of the name entry, creating it when it is missing.
    /// </summary>
    /// <returns>The name entry view model.</returns>
    private NameEntryViewModel GetNameViewModel()
    {
      // The view model is created on first use, so QueryName, Table and SetQuery work even before
      // the window has loaded.
      if (this.txtQueryName.ViewModel == null)
      {
        this.txtQueryName.ViewModel = new NameEntryViewModel();
      }

      return this.txtQueryName.ViewModel;
    }

    /// <summary>
    /// Hooks up the event handlers of the window once.
    /// </summary>
    private void InitializeView()
    {
      // Guards against subscribing the handlers twice, which would run each click handler twice.
      if (_viewInitialized)
      {
        return;
      }

      _viewInitialized = true;

      Loaded += this.OnLoad;

      OkButtonClicked += this.Accept;
      btnTest.Click += this.TestQuery;
      btnAddParameter.Click += this.BtnAddParameter_Click;
      btnAdvanced.Click += this.OnAdvancedClick;
      txtQuery.LostFocus += this.TxtQueryTextChanged;
    }

    /// <summary>
    /// Prompts the user for the parameter values.
    /// </summary>
    /// <param name="cmd">THe cmd to get parameter values for.</param>
    /// <param name="cmdParameters">The parameters to ask values for.</param>
    /// <returns>True if the user set all the parameters, false if the user cancelled.</returns>
    private bool PromptUserForParameters(DbCommand cmd, List<Parameter> cmdParameters)
    {
      ParameterConfigurationDialog paramDlg = new ParameterConfigurationDialog();
      paramDlg.SetParameters(cmdParameters.ToArray(), null);
      paramDlg.Owner = this;
      // Convert.ToBoolean treats a null dialog result as false, so closing the dialog counts as
      // cancelling.
      bool paramResult = Convert.ToBoolean(paramDlg.ShowDialog());
      if (!paramResult)
      {
        return false;
      }

      foreach (var item in paramDlg.Values)
      {
        // Each value is matched to a command parameter by its key, which is the parameter name set
        // in AddParameter.
        cmd.Parameters[item.Key].Value = item.Value;
      }

      return true;
    }
  }
}
