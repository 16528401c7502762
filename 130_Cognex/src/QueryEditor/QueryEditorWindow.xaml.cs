/*
 * Runs a WPF dialog for editing a database query against one table. The query name is kept in a
 * name-entry view model on the name box; the query text is in the text box; parameters are held in
 * a dictionary keyed by name, and the publish and update options sit in plain fields. LoadQuery
 * fills the dialog from an existing query, and BuildQuery turns the current state back into a
 * Query. SetSelectedTable must be called before the window loads, because loading lists the
 * table's columns, and BuildQuery, parameter gathering and row reading all read the table. The OK
 * and Test buttons both rebuild the parameter set from the query text before they go on, and the
 * Advanced button passes the option fields through a second dialog and back.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Database;
using Cognex.Designer.Database.IDE.Internal;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using eZgD0Uaox8v1NqXoQT;
using QueryParameterDialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace QueryEditor
{
  /// <summary>
  /// Interaction logic for QueryEditorWindow.xaml
  /// </summary>

  internal partial class QueryEditorDialog : DesignerDialogWindow, INotifyPropertyChanged
  {
    readonly IDatabaseTypesProvider allowedTypesProvider;
    bool allowNameChange;
    /// <summary>
    /// Parameters keyed by name. GatherParameterInformation replaces this whole instance, so never
    /// keep a reference to it.
    /// </summary>
    Dictionary<string, QueryParameter> parameters = new Dictionary<string, QueryParameter>();

    /// <summary>
    /// Guards HookUpEvents so the handlers are subscribed only once.
    /// </summary>
    bool _observing;
    ITableProxy _table;
    bool publishRows;
    bool isUpdateOnParameterValueChangedEnabled;
    /// <summary>
    /// Zero means no rows are published. LoadQuery derives publishRows from this count being above
    /// zero.
    /// </summary>
    int numberRowsToPublish;
    /// <summary>
    /// Set to 0 whenever update on parameter change is turned off in the advanced dialog.
    /// </summary>
    int parameterValueChangedWaitPeriod;
    bool reverseIndex;

    public event PropertyChangedEventHandler PropertyChanged;

    public bool GetPublishRows()
    {
      return publishRows;
    }

    public void SetPublishRows(bool value)
    {
      publishRows = value;
    }

    public IEnumerable<Type> AvailableTypes { get { return allowedTypesProvider.Types; } }

    public bool GetIsUpdateOnParameterValueChangedEnabled()
    {
      return isUpdateOnParameterValueChangedEnabled;
    }

    public void SetIsUpdateOnParameterValueChangedEnabled(bool value)
    {
      isUpdateOnParameterValueChangedEnabled = value;
    }

    public int GetNumberRowsToPublish()
    {
      return numberRowsToPublish;
    }

    public void SetNumberRowsToPublish(int value)
    {
      numberRowsToPublish = value;
    }

    public int GetParameterValueChangedWaitPeriod()
    {
      return parameterValueChangedWaitPeriod;
    }

    public void SetParameterValueChangedWaitPeriod(int value)
    {
      parameterValueChangedWaitPeriod = value;
    }

    public string GetQueryName()
    {
      return Model.ShortName;
    }

    public void SetQueryName(string value)
    {
      Model.ShortName = value;
    }

    public QueryParameter[] GetQueryParameters()
    {
      return parameters.Values.ToArray();
    }

    /// <summary>
    /// Clears the dictionary first, so a null argument leaves it empty. Two entries with the same
    /// Name make Dictionary.Add throw an ArgumentException.
    /// </summary>
    public void SetQueryParameters(QueryParameter[] value)
    {
      parameters.Clear();

      if (value == null)
      {
        return;
      }

      foreach (var parameter in value)
      {
        parameters.Add(parameter.Name, parameter);
      }
    }

    public string GetQueryText()
    {
      return txtQuery.Text;
    }

    public void SetQueryText(string value)
    {
      txtQuery.Text = value;
    }

    public bool GetReverseIndex()
    {
      return reverseIndex;
    }

    public void SetReverseIndex(bool value)
    {
      reverseIndex = value;
    }

    public ITableProxy GetSelectedTable()
    {
      return _table;
    }

    public void SetSelectedTable(ITableProxy value)
    {
      _table = value;
      // The table and its Parent must be non-null. For example, table "Orders" under parent "Main"
      // gives the ParentPath "Main.Orders".
      Model.ParentPath = _table.Parent.Name + "." + _table.Name;
    }

    protected bool AllowNameChange
    {
      get { return allowNameChange; }
      // Raises a change for CanSave so that bindings depending on the name lock are re-evaluated.
      set { allowNameChange = value; Notify("CanSave"); }
    }

    /// <summary>
    /// The publish flag itself is not copied. NumberRowsToPublish carries it instead, with zero
    /// meaning off, and LoadQuery reads it back as count &gt; 0.
    /// </summary>
    public Query BuildQuery()
    {
      var parameters = new Query(null)
      {
        Name = GetQueryName(),
        QueryText = GetQueryText(),
        QueryParameters = GetQueryParameters(),
        ReverseIndex = GetReverseIndex()
      };

      parameters.NumberRowsToPublish = GetNumberRowsToPublish();
      parameters.IsUpdateOnParameterValueChangedEnabled = GetIsUpdateOnParameterValueChangedEnabled();
      parameters.ParameterValueChangedWaitPeriod = GetParameterValueChangedWaitPeriod();      
      // Needs _table to be set, or this throws a NullReferenceException.
      parameters.SelectedTable = _table.Name;

      return parameters;
    }

    public void LoadQuery(IQuery query)
    {
      // The model is built from the query name and the table handle. AllowNameChange is then set
      // to false, which keeps the existing name fixed.
      var handle = Handle.Create(query.QueryName, query.Table.Handle);
      Model.SetModel(handle);
      AllowNameChange = false;
      SetQueryText(query.QueryText);
      SetQueryParameters(query.QueryParameters);
      // For example, a query with 10 rows gives publish on, and one with 0 rows gives publish off.
      SetPublishRows(query.NumberRowsToPublish > 0);
      SetNumberRowsToPublish(query.NumberRowsToPublish);
      SetReverseIndex(query.ReverseIndex);
      SetIsUpdateOnParameterValueChangedEnabled(query.IsUpdateOnParameterValueChangedEnabled);
      SetParameterValueChangedWaitPeriod(query.ParameterValueChangedWaitPeriod);
    }

    public QueryEditorDialog(IDatabaseTypesProvider allowedTypesProvider) : base()
    {
      this.allowedTypesProvider = allowedTypesProvider;
      // InitializeComponent must run before HookUpEvents, because it creates the named controls
      // that get subscribed. DataContext = this lets the XAML bind to the dialog's own properties,
      // such as AvailableTypes.
      InitializeComponent();
      DataContext = this;
      HookUpEvents();
    }

    void HookUpEvents()
    {
      if (_observing)
      {
        return;
      }

      _observing = true;
      Loaded += QueryEditorWindow_Loaded;
      OkButtonClicked += new RoutedEventHandler(ButtonOk_Click);
      btnAdvanced.Click += new RoutedEventHandler(BtnAdvanced_Click);
      btnTest.Click += new RoutedEventHandler(BtnTest_Click);
      txtQuery.LostFocus += QueryText_LostFocus;
      btnAddParameter.Click += new RoutedEventHandler(AddParameter_Click);
    }

    void QueryText_LostFocus(object sender, RoutedEventArgs e)
    {
    }

    void QueryEditorWindow_Loaded(object sender, RoutedEventArgs e)
    {
      // UpdateColumns reads _table, so the table must already be selected.
      UpdateColumns();

      // GetQueryParameters returns an array built by ToArray, so this check is never false.
      if (GetQueryParameters() != null)
      {
        lstParameters.ItemsSource = parameters.Values.ToArray();
      }

      txtQueryName.Focus();
    }

    void ButtonOk_Click(object sender, RoutedEventArgs e)
    {
      // When validation fails, an error message is shown and the dialog stays open.
      if (Model.HasError)
      {
        MessageBoxHelper.ShowError(Model.Error, Cognex.Designer.Database.IDE.Properties.Resources.ValidationFailed);
        return;
      }

      // The parameters are synced with the final query text before DialogResult closes the dialog.
      GatherParameterInformation();
      DialogResult = true;
    }

    void AddParameter_Click(object sender, RoutedEventArgs e)
    {
      var dialog = new ParameterEditorDialog(allowedTypesProvider)
      {
        ObjectName = "Parameter",
        ObjectType = typeof(string)
      };

      dialog.SetQueryParameters(parameters);
      dialog.Owner = this;

      var result = dialog.ShowDialog();

      if (result != true)
      {
        return;
      }

      // With nothing selected, SelectionStart is the caret position.
      int index = txtQuery.SelectionStart;

      if (index < 0)
      {
        // For a negative index, the text is inserted before the last character. For example, with
        // "abc" the insertion lands before "c".
        index = txtQuery.Text.Length - 1;
      }

      txtQuery.Text = txtQuery.Text.Insert(index, "@" + dialog.ObjectName + " ");

      var parameter = new QueryParameter
      {
        Name = dialog.ObjectName,
        DataType = dialog.ObjectType
      };

      // The "@name " text has already been inserted by this point, so a name that already exists
      // adds text but no second dictionary entry.
      if (parameters.ContainsKey(parameter.Name))
      {
        return;
      }

      parameters.Add(parameter.Name, parameter);
      lstParameters.ItemsSource = parameters.Values.ToArray();
    }

    void BtnAdvanced_Click(object sender, RoutedEventArgs e)
    {
      // Loads the current values into the dialog. Cancelling leaves every field unchanged.
      var window = new AdvancedOptionsDialog();
      window.SetPublishRows(GetPublishRows());
      window.SetNumberRowsToPublish(GetNumberRowsToPublish());
      window.SetReverseIndex(GetReverseIndex());
      window.SetIsUpdateOnParameterValueChangedEnabled(GetIsUpdateOnParameterValueChangedEnabled());
      window.SetParameterValueChangedWaitPeriod(GetParameterValueChangedWaitPeriod());
      window.Owner = this;

      var result = window.ShowDialog();

      if (result != true)
      {
        return;
      }

      SetPublishRows(window.GetPublishRows());
      SetReverseIndex(window.GetReverseIndex());

      // The count is stored as zero while publishing is off. For example, with publish unchecked
      // and 25 entered, 0 is stored.
      if (!window.GetPublishRows())
      {
        SetNumberRowsToPublish(0);
      }
      else
      {
        SetNumberRowsToPublish(window.GetNumberRowsToPublish());
      }

      SetIsUpdateOnParameterValueChangedEnabled(window.GetIsUpdateOnParameterValueChangedEnabled());

      if (!window.GetIsUpdateOnParameterValueChangedEnabled())
      {
        SetParameterValueChangedWaitPeriod(0);
      }
      else
      {
        SetParameterValueChangedWaitPeriod(window.GetParameterValueChangedWaitPeriod());
      }
    }

    void BtnTest_Click(object sender, RoutedEventArgs e)
    {
      GatherParameterInformation();
      ExecuteTestQuery();
    }

    /// <summary>
    /// Adds one read-only text column per field, bound to ItemArray[i] of each row. When the reader
    /// has neither fields nor rows, a single star-width Summary column bound to the whole item is
    /// added instead.
    /// </summary>
    void UpdateResultColumns(DbDataReader reader)
    {
      data.Columns.Clear();
      for (int i = 0; i < reader.FieldCount; i++)
      {
        var column = new DataGridTextColumn
        {
          Header = reader.GetName(i),
          Binding = new System.Windows.Data.Binding(string.Format("ItemArray[{0}]", i)),
          IsReadOnly = true
        };
        data.Columns.Add(column);
      }
      if (!reader.HasRows && reader.FieldCount == 0)
      {
        var column = new DataGridTextColumn
        {
          Header = Cognex.Designer.Database.IDE.Properties.Resources.Summary,
          IsReadOnly = true,
          Width = new DataGridLength(1, DataGridLengthUnitType.Star),
          Binding = new System.Windows.Data.Binding()
        };
        data.Columns.Add(column);
      }
    }

    /// <summary>
    /// The parameter name is used as both Id and DisplayName. Index is the position the caller
    /// passes in.
    /// </summary>
    static Parameter ToCoreParameter(int index, QueryParameter queryParameter)
    {
      return new Parameter
      {
        DataType = queryParameter.DataType,
        DisplayName = queryParameter.Name,
        Id = queryParameter.Name,
        Index = index
      };
    }

    /// <summary>
    /// DbType is mapped from the parameter's CLR type. No value is set here;
    /// PromptForParameterValues supplies it later.
    /// </summary>
    static DbParameter CreateDbParameter(DbCommand command, QueryParameter queryParameter)
    {
      var newParam = command.CreateParameter();
      newParam.ParameterName = queryParameter.Name;
      newParam.DbType = SqlTypeConversions.GetDbType(queryParameter.DataType);
      return newParam;
    }

    bool PromptForParameterValues(DbCommand command, List<Parameter> parameters)
    {
      var dialog = new ParameterConfigurationDialog();

      dialog.SetParameters(parameters.ToArray(), null);

      dialog.Owner = this;
      // Convert.ToBoolean(null) is false, so closing the dialog without a result counts as a
      // cancel.
      if (!Convert.ToBoolean(dialog.ShowDialog()))
      {
        return false;
      }

      foreach (KeyValuePair<string, object> pair in dialog.Values)
      {
        // Each key is looked up by name in command.Parameters, so the command must already hold a
        // parameter with that name.
        command.Parameters[pair.Key].Value = pair.Value;
      }

      return true;
    }

    /// <summary>
    /// Creates the view model on the name box when it is first accessed. All reads and writes of
    /// the name go through it.
    /// </summary>
    NameEntryViewModel Model
    {
      get
      {
        if (txtQueryName.ViewModel == null)
        {
          txtQueryName.ViewModel = new NameEntryViewModel();
        }

        return txtQueryName.ViewModel;
      }
    }

    IEnumerable<Cognex.Designer.Database.DataRow> GetValues(DbDataReader reader)
    {
      var rows = new List<Cognex.Designer.Database.DataRow>();

      // Each row comes from the table's CreateNewRow, and DbDataReader.GetValues fills its
      // ItemArray in place, copying as many values as fit.
      while (reader.Read())
      {
        var row = _table.CreateNewRow();
        reader.GetValues(row.ItemArray);
        rows.Add(row);
      }
      // The reader is closed after the last row. The list is built eagerly rather than lazily.
      reader.Close();

      return rows;
    }

    /// <summary>
    /// Populates the column list
    /// </summary>
    void UpdateColumns()
    {
      // Clearing first stops repeated calls from duplicating entries. Each entry reads "Name:
      // TypeName", for example "Id: Int32".
      this.lstColumns.Items.Clear();

      foreach (var column in this._table.DataColumns)
      {
        this.lstColumns.Items.Add(column.Name + ": " + column.TypeName);
      }
    }

    void GatherParameterInformation()
    {
      // The list is rebuilt from the query text, keeping the stored entry of each name still found;
      // parameters that are no longer in the query text are dropped.
      var dictionary = new Dictionary<string, QueryParameter>();

      var split = QueryUtilities.FindParameters(this.txtQuery.Text);

      for (int i = 0; i < split.Length; i++)
      {
        var item = split[i].TrimStart(new char[] { '@' });        
        // A null result means the table has no column of that name.
        var dataColumn = this._table.DataColumns[item];
        QueryParameter parameter;

        if (dataColumn != null)
        {
          // A name that matches a column takes the column's type and nullability, and any other
          // name defaults to int. For example, in "WHERE Id = @Id AND Total > @Limit", Id gets the
          // column's type and Limit gets int, unless either is already stored.
          parameter = new QueryParameter(item, dataColumn.DataType) { IsNullable = dataColumn.IsNullable};
        }
        else
        {
          parameter = new QueryParameter(item, typeof(int));
        }

        //Populate with the previous found parameters or create new
        if (this.parameters.ContainsKey(parameter.Name))
        {
          dictionary[parameter.Name] = this.parameters[parameter.Name];
        }
        else 
        {
          dictionary.Add(parameter.Name, parameter);
        }
      }

      this.parameters = dictionary;
      // Refreshes the list box with the rebuilt set of parameters.
      this.lstParameters.ItemsSource = this.parameters.Values.ToArray();
    }

    void Notify(string propertyName)
    {
      // Copying the handler to a local keeps it from becoming null between the check and the call.
      PropertyChangedEventHandler propertyChanged = PropertyChanged;

      if (propertyChanged != null)
      {
        propertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

  }
}
